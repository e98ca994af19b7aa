using UnityEngine;
using UnityEngine.Audio;

public class MnMixer : Singleton<MnMixer> {
	public AudioMixer mixer;

	public void SetMixer(string parameter, bool value) {
		// On maps to 0 dB and off to -80 dB, the mixer's lowest level.
		mixer.SetFloat(parameter, value ? 0f : -80f);
	}
}
