using UnityEngine;
using System.IO;

public static class StPlayerPrefs {
	static string folder {
		get { return Path.Combine(Application.persistentDataPath, "StPlayerPrefs"); }
	}

	public static byte[] Get(string key) {
		string path = Path.Combine(folder, key);
		// A missing file gives null, which DeserializeObj passes on as null.
		return File.Exists(path) ? File.ReadAllBytes(path) : null;
	}

	public static void Set(string key, byte[] data) {
		// Creates the folder on the first write.
		Directory.CreateDirectory(folder);
		File.WriteAllBytes(Path.Combine(folder, key), data);
	}

	public static void DeleteAll() {
		if (Directory.Exists(folder)) {
			Directory.Delete(folder, true);
		}
	}
}
