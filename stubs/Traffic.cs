// Stand-in for the traffic system asset's parts: TSTrafficAI asks its driver's speed each FixedUpdate and
// answers throttle below its target speed and brake above it; the others hold the values the scripts set.
using UnityEngine;

public class TSTrafficAI : MonoBehaviour {
	public delegate void UpdateAIDelegate(float steering, float brake, float throttle, bool isUpSideDown);
	public delegate void UpdateCarSpeedDelegate(out float carSpeed);

	public UpdateAIDelegate OnUpdateAI;
	public UpdateCarSpeedDelegate UpdateCarSpeed;
	public float targetSpeed = 1;
	public float steering;

	void FixedUpdate() {
		if (OnUpdateAI == null || UpdateCarSpeed == null) return;
		UpdateCarSpeed(out float speed);
		OnUpdateAI(steering, speed > targetSpeed ? 1 : 0, speed < targetSpeed ? 1 : 0, false);
	}
}

public class TSTrafficSpawner : MonoBehaviour {
	public int Amount;
	public float refreshTime;
}

public class TSSimpleCar_Wheel : MonoBehaviour {
	public float compression;
	public float AntiRollBarForce;
}

public class TrafficOptimizer : MonoBehaviour { }
