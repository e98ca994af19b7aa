/*
 * Tags analytics with the app version and platform at startup and enables the analytics object,
 * then logs a screen hit named after the active scene each time a level loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MnAnalytics : Singleton<MnAnalytics> {
	string version;
	public GoogleAnalyticsV3 googleAnalytics;
	
	internal void Awake() {
		base.Awake();
		SetVersion(Application.version + " " + Application.platform.ToString());
		googleAnalytics.gameObject.SetActive(true);
	}
	
	void OnLevelWasLoaded() {
		SendScreenHit(SceneManager.GetActiveScene().name);
	}
	
	void SetVersion(string value) {
		version = value;
		MnDebug.Log(version);
		googleAnalytics.bundleVersion = version;
	}
	
	public void SendScreenHit(string value) {
		googleAnalytics.LogScreen(value);
	}
}
