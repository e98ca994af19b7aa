/*
 * Puts this object's transform in a static field during Awake.
 */
using UnityEngine;

public class PassengerTarget : MonoBehaviour
{
	public static Transform target;

	void Awake ()
	{
		target = transform;
	}

}
