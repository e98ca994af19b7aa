/*
 * Eases a horizontal steering value toward a target each frame and hands the eased value to the
 * shared input manager, so steering ramps in gradually instead of jumping.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonDir: MonoBehaviour {
	public float targetHorizontal;
	public float curHorizontal;
	public float speed = 1;
	
	void Update() {
		// Returning to zero, or closing a gap wider than 1 such as -1 to 1, moves three times
		// faster than small adjustments.
		if (targetHorizontal == 0) {
			curHorizontal = Mathf.MoveTowards(curHorizontal, targetHorizontal, speed * Time.deltaTime * 3);
		}
		else if (Mathf.Abs(targetHorizontal - curHorizontal) > 1) {
			curHorizontal = Mathf.MoveTowards(curHorizontal, targetHorizontal, speed * Time.deltaTime * 3);
		}
		else {
			curHorizontal = Mathf.MoveTowards(curHorizontal, targetHorizontal, speed * Time.deltaTime);
		}
		
		Singleton<MnInput>.ins.SetHorizontal(curHorizontal);
	}
	
	public void SetHorizontal(float value) {
		targetHorizontal = value;
	}
}
