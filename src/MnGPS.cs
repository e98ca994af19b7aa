/*
 * Shows a list of waypoint transforms one at a time: all start hidden, the first is shown, and
 * each advance hides the current one and shows the next.
 */
using UnityEngine;

public class MnGPS : Singleton<MnGPS>
{
	public Transform[] points;
	[System.NonSerialized] public Transform curPoint;
	[System.NonSerialized] public Transform gpsArrow;

	int pointNo;
	
	void Start ()
	{
		for (int i = 0; i < points.Length; i++) {
			points[i].gameObject.SetActive(false);
		}

		UpdateCurPoint();
	}

	public void NextPoint ()
	{
		// On the last point the call does nothing, so the final point stays shown.
		if (points.Length > pointNo + 1) {
			points[pointNo].gameObject.SetActive(false);
			pointNo++;
			UpdateCurPoint ();
		}
	}

	void UpdateCurPoint ()
	{
		curPoint = points [pointNo];
		curPoint.gameObject.SetActive(true);
	}

}
