using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene, with no saves, and reads what the game logged.
public abstract class SceneTest {
	readonly StringWriter output = new StringWriter();

	protected SceneTest() {
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		StPlayerPrefs.DeleteAll();
		StandInStore.pays = false;
		Console.SetOut(output);
	}

	protected string log => output.ToString();

	protected static void Frames(float seconds) {
		for (int i = 0; i < Math.Round(seconds / 0.1f); i++) Engine.Frame(0.1f);
	}

	protected static T Add<T>(string name = "Object") where T : Component, new() => new GameObject(name).AddComponent<T>();

	// Quits (which saves), then starts the first scene again over the same storage.
	protected static void Restart() {
		Application.Quit();
		Engine.Clear();
		FirstScene.Build();
	}
}
