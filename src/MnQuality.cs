using UnityEngine;
using System;

public class MnQuality : Singleton<MnQuality> {
	// One quality level for each GB of memory, ready before any Awake asks for it.
	public int autoLevel = Math.Min(SystemInfo.systemMemorySize / 1024, QualitySettings.names.Length - 1);

	public int GetQualityLevel(string qualityName) {
		return Math.Max(0, Array.IndexOf(QualitySettings.names, qualityName));
	}

	public void SetQualityLevelNow(int level) {
		QualitySettings.SetQualityLevel(level, true);
		MnDebug.Log("Quality: " + QualitySettings.names[level]);
	}
}
