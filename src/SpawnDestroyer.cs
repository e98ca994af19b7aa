/*
 * Deactivates the TrafficOptimizer object above any collider tagged TrafficCar that enters this
 * trigger.
 */
using UnityEngine;

public class SpawnDestroyer : MonoBehaviour {
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "TrafficCar") {
			var trafficOptimizer = other.transform.GetComponentInParent<TrafficOptimizer>();
			trafficOptimizer.gameObject.SetActive(false);
			MnDebug.Log("SpawnDestroyer!!!");
		}
	}
}
