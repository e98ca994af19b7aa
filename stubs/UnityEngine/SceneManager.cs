// Stand-in for UnityEngine.SceneManagement: the active scene's name; a load sends OnLevelWasLoaded.
namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		static Scene active = new Scene { name = "Main" };

		public static Scene GetActiveScene() => active;

		public static void LoadScene(string sceneName) {
			active.name = sceneName;
			foreach (var b in Engine.Behaviours()) Engine.Send(b, "OnLevelWasLoaded", 0);
		}
	}
}
