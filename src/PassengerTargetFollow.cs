/*
 * Turns a passenger each frame to face PassengerTarget on the flat, and hides it once it touches
 * the target's collider.
 */
using UnityEngine;

public class PassengerTargetFollow : MonoBehaviour
{

	Vector3 pos;

	void Update ()
	{
		pos = PassengerTarget.target.position;
		// Keeping its own height stops the LookAt from tilting it.
		pos.y = transform.position.y;

		transform.LookAt(pos);
	}

	void OnTriggerEnter ( Collider other )
	{
		if (other.name == "PassengerTarget") {
			Disable();
		}
	}
	
	public void Disable ()
	{
		gameObject.SetActive(false);
		enabled = false;
	}

	public void Walk ()
	{
		Debug.Log ("Walk");
		enabled = true;
		GetComponent<Animator>().SetFloat("Speed", Random.Range(.75f, 1f));
	}
}
