using UnityEngine;
using UnityEngine.EventSystems;

public class InputCor: MonoBehaviour {
	public float gas;
	public float dir;
	
	public void SetGas(float var) {
		gas = var;
		SendVertical();
	}
	
	public void SetDir(float var) {
		dir = 2 * var - 1;
		Singleton<MnInput>.ins.SetGear(Mathf.RoundToInt(dir));
	}
	
	void SendVertical() {
		Singleton<MnInput>.ins.SetVertical(gas);
	}
}
