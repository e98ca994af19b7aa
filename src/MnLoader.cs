using UnityEngine;
using UnityEngine.SceneManagement;

public class MnLoader : Singleton<MnLoader> {
	public void LoadLevel(string levelName, bool showLoading) {
		// Logs the name before loading, so every requested scene shows in the log.
		MnDebug.Log("LoadLevel: " + levelName);
		SceneManager.LoadScene(levelName);
	}
}
