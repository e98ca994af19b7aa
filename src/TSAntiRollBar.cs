/*
 * Each physics step it pushes a pair of wheels with opposite forces in proportion to the
 * difference in their compression.
 */
using UnityEngine;

public class TSAntiRollBar : MonoBehaviour {

	public TSSimpleCar_Wheel wheel1, wheel2;
	public float coefficient = 6000;

	void FixedUpdate(){
		float forceX = (wheel1.compression - wheel2.compression) * coefficient;

		wheel1.AntiRollBarForce = forceX;
		wheel2.AntiRollBarForce = -forceX;
	}

}
