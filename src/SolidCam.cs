/*
 * Sets the local z to minus the given distance, pulling the camera back.
 */
using UnityEngine;

public class SolidCam : MonoBehaviour
{
	public void SetDistance ( float value )
	{
		Vector3 position = transform.localPosition;

		position.z = -value;

		transform.localPosition = position;
	}
}
