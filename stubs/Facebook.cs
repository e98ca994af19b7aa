// Stand-in for the Facebook SDK (Facebook.Unity), a sign-in service: init answers at once, log-in answers
// logged in, and the profile picture request answers a blank placeholder texture.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity {
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result);
	public enum HttpMethod { GET }

	public interface ILoginResult { }
	public interface IGraphResult { Texture2D Texture { get; } }

	class StandInResult : ILoginResult, IGraphResult {
		public Texture2D Texture { get; set; }
	}

	public static class FB {
		public static bool IsLoggedIn { get; private set; }

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity) => onInitComplete();

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) {
			IsLoggedIn = true;
			callback(new StandInResult());
		}

		public static void LogOut() => IsLoggedIn = false;

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback) =>
			callback(new StandInResult { Texture = new Texture2D(128, 128) });
	}
}
