using UnityEngine;

public class MnInput : Singleton<MnInput> {
	public float horizontal;
	public float vertical;
	/// <summary>
	/// Gear starts at 1; the pedals set -1 for direction 0.
	/// </summary>
	public int gear = 1;

	public void SetHorizontal(float value) {
		horizontal = value;
	}

	public void SetVertical(float value) {
		vertical = value;
	}

	public void SetGear(int value) {
		gear = value;
	}
}
