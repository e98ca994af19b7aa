using UnityEngine;

public static class Helper {
	/// <summary>
	/// t is clamped to 0..1, so a t past either end stays there.
	/// </summary>
	public static void LerpBetween(Transform obj, Transform from, Transform to, float t) {
		obj.position = Vector3.Lerp(from.position, to.position, t);
		obj.rotation = Quaternion.Slerp(from.rotation, to.rotation, t);
	}

	public static void Reset(this Transform transform) {
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
	}
}
