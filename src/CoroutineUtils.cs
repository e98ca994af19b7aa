using UnityEngine;
using System.Collections;

public static class CoroutineUtils {
	// Waits in unscaled time, so it still ends while timeScale is 0.
	public static IEnumerator WaitForUnscaledSeconds(float time) {
		float end = Time.unscaledTime + time;
		while (Time.unscaledTime < end) {
			yield return null;
		}
	}
}
