// Stand-in for the Google Analytics SDK, an analytics service: a hit is logged, not sent.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public string bundleVersion;

	public void LogScreen(string title) => Debug.Log("GA screen: " + title + " (" + bundleVersion + ")");
}
