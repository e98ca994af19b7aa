using UnityEngine;

public static class MnDebug {
	/// <summary>
	/// Every game log goes through here and on to Debug.Log unchanged.
	/// </summary>
	public static void Log(string message) {
		Debug.Log(message);
	}
}
