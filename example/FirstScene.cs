// Does Unity's part for the game's scripts: builds the first scene in code, wired as its inspector wires it,
// runs about two seconds of frames, then quits (which saves).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// All objects stay inactive until the final loop, which activates them in Add order, so each Awake
/// finds the references set in between.
/// </summary>
public static class FirstScene {
	static List<GameObject> scene;

	// Each component on its own object, inactive until the scene is built, so Awake sees the wiring.
	static T Add<T>(string name = null) where T : Component, new() {
		var go = new GameObject(name ?? typeof(T).Name);
		go.SetActive(false);
		scene.Add(go);
		return go.AddComponent<T>();
	}

	static AudioSourceX Source(string name) {
		var x = Add<AudioSourceX>(name);
		// The AudioSource shares the still-inactive object, so it wakes together with its
		// AudioSourceX.
		x.source = x.gameObject.AddComponent<AudioSource>();
		return x;
	}

	static Transform[] Points(string name, int count) {
		var points = new Transform[count];
		for (int i = 0; i < count; i++) {
			points[i] = new GameObject(name + i).transform;
			// Point i sits at (i, 2, -4), so Points("View", 5) spans x from 0 to 4.
			points[i].localPosition = new Vector3(i, 2, -4);
		}
		return points;
	}

	public static void Build() {
		scene = new List<GameObject>();
		Add<MnInput>();
		var popup = Add<MnPopup>();
		popup.headerLabel = Add<UILabel>("Header");
		popup.infoLabel = Add<UILabel>("Info");
		Add<MnLoader>();
		Add<MnMixer>().mixer = new AudioMixer();
		Add<MnQuality>();
		// GA never enters the scene list, so the final loop never activates it.
		var ga = new GameObject("GA");
		ga.SetActive(false);
		Add<MnAnalytics>().googleAnalytics = ga.AddComponent<GoogleAnalyticsV3>();
		Add<MnAssets>().dbBody.assets = new[] { new AssetMain { id = 1 }, new AssetMain { id = 2 } };
		Add<MnPlayer>();
		Add<MnPurchase>();
		var audio = Add<MnGeneralAudio>();
		audio.musics = new[] { new AudioClip { length = 3 }, new AudioClip { length = 3 } };
		audio.musicSource = Source("Music");
		audio.coinShot = Source("CoinShot");
		audio.coinLoop = Source("CoinLoop");
		audio.coinLoop.source.clip = new AudioClip { length = 3 };
		var sceneAudio = Add<MnSceneAudio>();
		sceneAudio.music = sceneAudio.effects = true;
		Add<MnFacebook>();
		Add<MnOneSignal>();
		Add<MnGPS>().points = Points("Waypoint", 3);
		var cam = Add<MnMainCam>();
		cam.mainCamObject = new GameObject("Main Camera").transform;
		cam.points = Points("View", 5);
		cam.refGameObjects = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			cam.refGameObjects[i] = new GameObject("Ref" + i);
		}
		Add<MnClient>();
		Add<MnGameService>();
		Add<MnRoom>();
		Add<MnPhoton>();
		foreach (var go in scene) {
			go.SetActive(true);
		}
	}

	public static void Main() {
		Build();
		Debug.Log("Player: " + Singleton<MnPlayer>.ins.savePlayer.pName + ", language: " + Localization.language);
		// 120 frames of 1/60 s make two seconds of game time.
		for (int i = 0; i < 120; i++) {
			Engine.Frame(1f / 60);
		}
		Debug.Log("Music playing: " + Singleton<MnGeneralAudio>.ins.musicSource.source.isPlaying);
		Debug.Log("Quit: saving");
		// Quit sends OnApplicationQuit to every behaviour, which is where saving happens.
		Application.Quit();
	}
}
