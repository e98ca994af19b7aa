// Stand-in for Unity's runtime services: Time, Debug, Application, PlayerPrefs (kept in a file),
// QualitySettings, SystemInfo, Social (a plain game service that logs the score) and the enums used.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime, unscaledDeltaTime, time, unscaledTime, timeScale = 1;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
	}

	public static class Application {
		public static string version = "1.0";
		public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");
		public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer;

		public static SystemLanguage systemLanguage =>
			Enum.TryParse(new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;

		public static void Quit() {
			foreach (var b in Engine.Behaviours()) Engine.Send(b, "OnApplicationQuit");
		}
	}

	public static class PlayerPrefs {
		static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		static Dictionary<string, int> Read() => File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(a => a[0], a => int.Parse(a[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out int v) ? v : defaultValue;

		/// <summary>
		/// Writes the file on every call; Unity keeps prefs in memory and writes them on Save or
		/// quit.
		/// </summary>
		public static void SetInt(string key, int value) {
			var prefs = Read();
			prefs[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll() {
			if (File.Exists(file)) File.Delete(file);
		}
	}

	public static class QualitySettings {
		public static string[] names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
		static int level;
		public static int GetQualityLevel() => level;
		/// <summary>
		/// Ignores applyExpensiveChanges and changes no rendering; Unity applies the level's
		/// settings.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = index;
	}

	public static class SystemInfo {
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
	}

	public static class Social {
		/// <summary>
		/// Always succeeds at once for any board; Unity's result depends on the platform's service.
		/// </summary>
		public static void ReportScore(long score, string board, Action<bool> callback) {
			Debug.Log("ReportScore " + board + ": " + score);
			callback(true);
		}
	}

	public class HideInInspector : Attribute { }

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer, WSAPlayerX86, WSAPlayerX64, WSAPlayerARM, tvOS }

	public enum SystemLanguage { Arabic, Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Turkish, Unknown }
}

namespace UnityEngine.EventSystems { }
