/*
 * Moves the main camera between a fixed set of mount points and saves the chosen view by name in
 * the player's save data. A switch first snaps the camera to the target point so the matching
 * reference object is turned on. It then moves the camera under this object and blends it from the
 * recorded old pose to the target over lerpTime. It snaps again when the blend ends. Starting a
 * new switch stops any blend that is still running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MnMainCam : Singleton<MnMainCam>
{
	public Transform mainCamObject;
	public Transform mirrorCamObject;

	public Transform[] points;
	public Transform[] unparent;
	public GameObject[] refGameObjects;

	public float lerpTime = 1f;

	/// <summary>
	/// The order matches CamNo, so camNames[i] and CamNo convert back and forth for indices 0 to 4.
	/// </summary>
	string[] camNames = new string[] {"Outer","Fly","Inner","Front","Top"};
	int curCam;

	Coroutine lastCoroutine;

	GameObject temp;

	// Use this for initialization
	void Start ()
	{
		UnParent();
		StartDelay();
	}

	void StartDelay ()
	{
		// Holds the blend start pose; it must exist before ChangeCam records it.
		temp = new GameObject();
		temp.transform.parent = transform;

		ChangeCam(CamNo(Singleton<MnPlayer>.ins.savePlayer.cam));
	}

	public void SetTarget ( Transform target )
	{
		transform.SetParent( target );
		transform.Reset();

		gameObject.SetActive( true );
	}

	void UnParent ()
	{
		for (int i = 0; i < unparent.Length; i++) {
			unparent[i].SetParent(null);
		}
	}

	public void ChangeCam( int nextCam )
	{
		// The blend starts from where the camera is now, recorded before the snap moves it.
		temp.transform.position = mainCamObject.position;
		temp.transform.rotation = mainCamObject.rotation;

		SnapCam( nextCam );

		if (lastCoroutine != null) {
			StopCoroutine(lastCoroutine);
		}

		lastCoroutine = StartCoroutine( LerpCam( nextCam ) );

		curCam = nextCam;
		Singleton<MnPlayer>.ins.savePlayer.cam = camNames[curCam];
	}
	
	public int NextCam ()
	{
		int cur = curCam;

		cur++;

		// Wraps back to the first view; with 5 points, camera 4 is followed by camera 0.
		if (cur == points.Length) {
			cur = 0;
		}

		return cur;
	}

	void SnapCam(int nextCam) {
		mainCamObject.parent = points[nextCam];
		mainCamObject.Reset();

		for (int i = 0; i < refGameObjects.Length; i++) {
			if (refGameObjects[i] != null) {
				refGameObjects[i].SetActive(false);
			}	
		}

		// refGameObjects is indexed by camera number, so it needs one entry per point; a null
		// entry leaves no object active.
		if (refGameObjects[nextCam] != null) {
			refGameObjects[nextCam].SetActive(true);
		}
	}

	IEnumerator LerpCam ( int nextCam )
	{
		// Taking the camera off its point lets the blend move it freely between the stored start
		// pose and the target.
		mainCamObject.parent = transform;

		float timer = 0f;

		// The blend lasts lerpTime seconds of unscaled time, so it still runs while timeScale is 0.
		while ( timer < lerpTime ) {
			timer += Time.unscaledDeltaTime;

			if ( timer > lerpTime ) {
				timer = lerpTime;
			}

			Helper.LerpBetween(mainCamObject, temp.transform, points[nextCam], timer / lerpTime);
			
			yield return new WaitForEndOfFrame ();
		}

		SnapCam (nextCam);
		
		yield return null;
	}

	int CamNo ( string camName )
	{
		int no = 0;

		switch (camName) {
			case "Outer": {
				no = 0;
				break;
			}
			case "Fly": {
				no = 1;
				break;
			}
			case "Inner": {
				no = 2;
				break;
			}
			case "Front": {
				no = 3;
				break;
			}
			case "Top": {
				no = 4;
				break;
			}
			// An unknown or empty saved name falls back to camera 2.
			default: {
				no = 2;
				break;
			}
		}

		return no;
	}
}
