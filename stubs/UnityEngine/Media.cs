// Stand-in for Unity's textures, sprites and audio. A texture keeps only its size: EncodeToJPG writes
// no real JPEG, just the size that LoadImage reads back. Sound is not played, only timed by its clip's length.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum TextureFormat { RGB24 }

	public class Texture2D : Object {
		public int width, height;

		public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGB24, bool mipChain = true) {
			this.width = width;
			this.height = height;
		}

		public bool LoadImage(byte[] data) {
			if (data == null || data.Length < 8) return false;
			width = BitConverter.ToInt32(data, 0);
			height = BitConverter.ToInt32(data, 4);
			return true;
		}

		public void Apply() { }

		public byte[] EncodeToJPG() => [.. BitConverter.GetBytes(width), .. BitConverter.GetBytes(height)];
	}

	public class Sprite : Object {
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		float end = -1;

		public bool isPlaying => Time.unscaledTime < end;
		public void Play() => end = clip == null ? -1 : Time.unscaledTime + clip.length;
		public void Stop() => end = -1;
	}
}

namespace UnityEngine.Audio {
	public class AudioMixer : Object {
		readonly Dictionary<string, float> values = new Dictionary<string, float>();

		public bool SetFloat(string name, float value) {
			values[name] = value;
			return true;
		}

		public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
	}
}
