/*
 * Applies this scene's music and effects flags to the mixer on Start; each channel is on only when
 * both the player's saved setting and the scene's flag allow it, and music also enables or
 * disables the shared music source.
 */
using UnityEngine;

public class MnSceneAudio : Singleton<MnSceneAudio> {
	public bool music;
	public bool effects;
	
	public void Start() {
		SetNow();
	}
	
	public void SetNow() {
		if (Singleton<MnPlayer>.ins.savePlayer.music) {
			Singleton<MnMixer>.ins.SetMixer("music", music);
			Singleton<MnGeneralAudio>.ins.musicSource.Enable(music);
		}
		else {
			Singleton<MnMixer>.ins.SetMixer("music", false);
			Singleton<MnGeneralAudio>.ins.musicSource.Enable(false);
		}
		
		if (Singleton<MnPlayer>.ins.savePlayer.effects) {
			Singleton<MnMixer>.ins.SetMixer("effects", effects);
		}
		else {
			Singleton<MnMixer>.ins.SetMixer("effects", false);
		}
	}
}
