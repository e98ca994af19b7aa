/*
 * Each physics step it casts rays from the front and back sensor points and keeps the nearest hit
 * on each side. It turns that distance into a 0 to 1 ratio between distanceAlarm and
 * distanceNormal. The sound switches to the alarm pitch when either side is at or within
 * distanceAlarm.
 */
using UnityEngine;

public class ParkSensor : MonoBehaviour
{
	public LayerMask mask;

	public float distanceNormal = 5f;
	float distanceSensor;

	public float distanceAlarm = 2.5f;
	float distanceFront;
	float distanceBack;

	[HideInInspector]
	public float ratioFront;
	[HideInInspector]
	public float ratioBack;

	public Transform[] front;
	public Transform[] back;

	public AudioSource parkSensor;

	public float pitchNormal = 1f;
	public float pitchAlarm = 1.2f;
	
	void FixedUpdate ()
	{
		distanceFront = GetMinimum (front);
		// With the defaults, a hit at 3.75 gives a ratio of 0.5; any hit at or below 2.5 gives 0.
		ratioFront = Mathf.InverseLerp (distanceAlarm, distanceNormal, distanceFront);

		distanceBack = GetMinimum (back);
		ratioBack = Mathf.InverseLerp (distanceAlarm, distanceNormal, distanceBack);

		distanceSensor = distanceFront;
		
		if (distanceFront > distanceBack) {
			distanceSensor = distanceBack;	
		}

		if (distanceSensor > distanceAlarm) {
			parkSensor.pitch = pitchNormal;
		}
		else { 
			parkSensor.pitch = pitchAlarm;
		}
	}

	public float GetMinimum ( Transform[] points )
	{
		// Starting at distanceNormal means that with no hits, or an empty array, the full range is
		// reported.
		float value = distanceNormal;

		for (int i = 0; i < points.Length; i++) {
			float current = GetDistance (points[i]);

			if (value > current) {
				value = current;
			}
		}

		return value;
	}

	public float GetDistance ( Transform point )
	{
		RaycastHit hit;
		
		if ( Physics.Raycast (point.position, point.forward, out hit, distanceNormal, mask) )
		{
			return hit.distance;
		}
		else
		{
			return distanceNormal;
		}
	}

	
}
