/*
 * Drives a pedestrian's animation from traffic AI output. At Start it hooks the AI's callbacks.
 * The throttle and brake become a 0 to 1 speed, and the steering becomes a direction. Each frame
 * both go to Locomotion while the rigidbody's rotation stays frozen.
 */
using UnityEngine;

public class PedestrianController : MonoBehaviour {

    protected Animator animator;

    private float speed;
    public float direction;

    private Locomotion locomotion;

    private Rigidbody body;

    void Start () {
        body = GetComponent<Rigidbody>();
        animator = GetComponent<Animator>();
        locomotion = new Locomotion(animator);

        TSTrafficAI ai = GetComponent<TSTrafficAI>();
        ai.OnUpdateAI = OnAIUpdate;
        ai.UpdateCarSpeed = UpdateSpeed;
    }

    void UpdateSpeed (out float carSpeed) {
        // Speed reported to the AI is the walker's speed, whichever way it faces.
        carSpeed = body.velocity.magnitude;
    }

    void OnAIUpdate (float steering, float brake, float throttle, bool isUpSideDown) {
        // Throttle 0.8 with brake 0.3 gives speed 0.5; braking harder than the throttle gives 0.
        speed = Mathf.Clamp01(throttle - brake);
        direction = steering;
    }


    void Update() {
        if (!animator) return;

        const RigidbodyConstraints constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        if (body.constraints != constraints) {
            body.constraints = constraints;
        }

        // Full steering of 1 reaches Locomotion as 45.
        locomotion.Do(speed, 45f * direction);
    }
}
