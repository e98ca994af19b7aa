/*
 * Forwards throttle and direction values to the shared input manager.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InputCor: MonoBehaviour {
	public float gas;
	public float dir;
	
	public void SetGas(float value) {
		gas = value;
		SendVertical();
	}
	
	public void SetDir(float value) {
		// Maps 0 to -1 and 1 to 1; 0.5 gives 0, which rounds to gear 0.
		dir = 2 * value - 1;
		Singleton<MnInput>.ins.SetGear(Mathf.RoundToInt(dir));
	}
	
	void SendVertical() {
		Singleton<MnInput>.ins.SetVertical(gas);
	}
}
