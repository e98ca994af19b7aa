/*
 * Keeps random background music playing: once a second, timed in unscaled time so a zero time
 * scale does not stall it, an enabled but idle music source gets a random clip and starts. With no
 * clips the loop never runs.
 */
using UnityEngine;
using System.Collections;

public class MnGeneralAudio : Singleton<MnGeneralAudio> {
	public AudioClip[] musics;
	
	public AudioSourceX musicSource;
	public AudioSourceX coinShot;
	public AudioSourceX coinLoop;
	
	void Start() {
		StartCoroutine(RandomMusic());
	}
	
	IEnumerator RandomMusic() {
		if (musics.Length > 0) {
			while (true) {
				if (musicSource.enabled && !musicSource.source.isPlaying) {
					musicSource.SetClip(musics[Random.Range(0, musics.Length)]);
					musicSource.Play();
				}
				yield return StartCoroutine(CoroutineUtils.WaitForUnscaledSeconds(1.0f));
			}
		}
		yield return null;
	}
}
