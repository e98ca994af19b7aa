/*
 * Runs the driving components against fixed numbers: steering and pedal input, the GPS points,
 * camera views, the parking sensor, passengers, pedestrians, the chase camera, traffic despawning
 * and spawning, and the anti-roll bar. Tests either build the first scene or put a single
 * component on a new GameObject with Add. They then advance time with Engine.Frame or with Frames,
 * which runs one 0.1 s frame per tenth of a second asked for. Results are read straight from the
 * components' fields.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : SceneTest {
	[Fact]
	public void SteeringButtonEasesIntoInputAtThreeSpeeds() {
		var input = Add<MnInput>();
		var button = Add<ButtonDir>();
		button.SetHorizontal(1);
		Frames(0.5f);
		Assert.Equal(0.5f, input.horizontal, 3);
		button.SetHorizontal(-1);
		Frames(0.3f);
		Assert.Equal(-0.2f, input.horizontal, 3);
		button.SetHorizontal(0);
		Frames(0.1f);
		Assert.Equal(0f, input.horizontal, 3);
	}

	[Fact]
	public void PedalsSetVerticalAndGear() {
		var input = Add<MnInput>();
		var pedals = Add<InputCor>();
		pedals.SetGas(0.7f);
		// No frames run between the calls, so gas reaches vertical at once, and direction 0
		// selects gear -1 while 1 selects gear 1.
		pedals.SetDir(0);
		Assert.Equal(0.7f, input.vertical);
		Assert.Equal(-1, input.gear);
		pedals.SetDir(1);
		Assert.Equal(1, input.gear);
	}

	[Fact]
	public void GpsShowsOnlyTheCurrentPointAndStaysOnTheLast() {
		FirstScene.Build();
		Engine.Frame(0.1f);
		var gps = Singleton<MnGPS>.ins;
		Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(gps.points, p => p.gameObject.activeSelf));
		// Three calls from the first of three points would run past the last, yet curPoint must
		// stay on points[2], which is then the only one shown.
		gps.NextPoint();
		gps.NextPoint();
		gps.NextPoint();
		Assert.Same(gps.points[2], gps.curPoint);
		Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(gps.points, p => p.gameObject.activeSelf));
	}

	[Fact]
	public void CameraStartsAtSavedViewAndBlendsOverLerpTime() {
		FirstScene.Build();
		// Set before the first frame, so the camera starts on the saved Fly view, index 1 of the
		// five reference objects.
		Singleton<MnPlayer>.ins.savePlayer.cam = "Fly";
		Engine.Frame(0.1f);
		var cam = Singleton<MnMainCam>.ins;
		Assert.Equal(new[] { false, true, false, false, false }, System.Array.ConvertAll(cam.refGameObjects, g => g.activeSelf));
		// With lerpTime 0.5, after 0.2 s the camera must be between its start and point 4, and
		// after 0.5 s in all within 0.001 of it.
		cam.lerpTime = 0.5f;
		var start = cam.mainCamObject.position;
		cam.ChangeCam(4);
		Frames(0.2f);
		Assert.True((cam.mainCamObject.position - start).magnitude > 0.1f && (cam.mainCamObject.position - cam.points[4].position).magnitude > 0.1f);
		Frames(0.3f);
		Assert.True((cam.mainCamObject.position - cam.points[4].position).magnitude < 0.001f);
		Assert.True(cam.refGameObjects[4].activeSelf && !cam.refGameObjects[1].activeSelf);
		// Reaching view 4 saves its name Top, and NextCam from the last of the five views gives 0.
		Assert.Equal("Top", Singleton<MnPlayer>.ins.savePlayer.cam);
		Assert.Equal(0, cam.NextCam());
	}

	[Fact]
	public void ParkSensorAlarmsAtTheNearerSide() {
		var sensor = Add<ParkSensor>("Car");
		sensor.parkSensor = sensor.gameObject.AddComponent<AudioSource>();
		// Only layer 8 is in the mask, so the Unmasked collider on layer 0 is outside it (1 << 0 &
		// 1 << 8 is 0) and must not count, though it is nearer the front sensor than the wall.
		sensor.mask = 1 << 8;
		sensor.front = new[] { new GameObject("Front").transform };
		sensor.back = new[] { new GameObject("Back").transform };
		sensor.back[0].position = new Vector3(5, 0, 0);
		var wall = Add<Collider>("Wall");
		wall.gameObject.layer = 8;
		// The wall's centre is 4.25 along z from the front sensor at the origin; with radius 0.5
		// its near surface is 3.75 away, which the test expects as front ratio 0.5.
		wall.transform.position = new Vector3(0, 0, 4.25f);
		Add<Collider>("Unmasked").transform.position = new Vector3(0, 0, 1);
		var post = Add<Collider>("Post");
		post.gameObject.layer = 8;
		post.transform.position = new Vector3(5, 0, 3);
		Engine.Frame(0.1f);
		Assert.Equal(0.5f, sensor.ratioFront, 3);
		Assert.Equal(0f, sensor.ratioBack);
		Assert.Equal(sensor.pitchAlarm, sensor.parkSensor.pitch);
		post.transform.position = new Vector3(5, 0, 9);
		Engine.Frame(0.1f);
		Assert.Equal(sensor.pitchNormal, sensor.parkSensor.pitch);
	}

	[Fact]
	public void PassengerFacesTargetLevelVanishesOnItAndWalks() {
		var target = Add<Collider>("PassengerTarget");
		target.gameObject.AddComponent<PassengerTarget>();
		// The target is 10 along x and 5 up; an expected forward of (1, 0, 0) means the passenger
		// turns only in the horizontal plane.
		target.transform.position = new Vector3(10, 5, 0);
		var follow = Add<PassengerTargetFollow>("Passenger");
		var animator = follow.gameObject.AddComponent<Animator>();
		Engine.Frame(0.1f);
		Assert.True((follow.transform.forward - new Vector3(1, 0, 0)).magnitude < 0.001f);
		// A collider without PassengerTarget leaves the passenger active; the real target hides
		// its object and disables the component until Walk.
		follow.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Other"));
		Assert.True(follow.gameObject.activeSelf);
		follow.gameObject.SendMessage("OnTriggerEnter", target);
		Assert.False(follow.gameObject.activeSelf || follow.enabled);
		follow.Walk();
		Assert.True(follow.enabled);
		Assert.InRange(animator.GetFloat("Speed"), 0.75f, 1f);
	}

	[Fact]
	public void PedestrianIsDrivenByTrafficAi() {
		var body = Add<Rigidbody>("Walker");
		var animator = body.gameObject.AddComponent<Animator>();
		var ai = body.gameObject.AddComponent<TSTrafficAI>();
		body.gameObject.AddComponent<PedestrianController>();
		ai.steering = 0.5f;
		body.velocity = new Vector3(2, 0, 0);
		Engine.Frame(0.1f);
		Assert.Equal(0f, animator.GetFloat("Speed"));
		Assert.Equal(22.5f, animator.GetFloat("Direction"));
		// All three rotation axes must be frozen: 16 | 32 | 64, that is 112.
		Assert.Equal(RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ, body.constraints);
		body.velocity = Vector3.zero;
		Engine.Frame(0.1f);
		Assert.Equal(1f, animator.GetFloat("Speed"));
	}

	[Fact]
	public void ChaseCameraSetsDistanceBehind() {
		var cam = Add<SolidCam>();
		cam.transform.localPosition = new Vector3(1, 2, 3);
		cam.SetDistance(4);
		// SetDistance(4) places the camera 4 behind on local z and keeps x and y.
		Assert.Equal(new Vector3(1, 2, -4), cam.transform.localPosition);
	}

	[Fact]
	public void TrafficCarEnteringDespawnerDeactivatesItsRoot() {
		var root = Add<TrafficOptimizer>("Traffic");
		var body = Add<Collider>("Body");
		body.gameObject.tag = "TrafficCar";
		// The body is a child of the traffic root, and the despawner must deactivate that root,
		// not just the body that entered.
		body.transform.parent = root.transform;
		Add<SpawnDestroyer>().gameObject.SendMessage("OnTriggerEnter", body);
		Assert.False(root.gameObject.activeSelf);
	}

	[Fact]
	public void SpawnerHelperSetsTrafficAndResetsPose() {
		var helper = Add<SpawnerHelper>();
		helper.tsTrafficSpawner = Add<TSTrafficSpawner>();
		helper.transform.localPosition = new Vector3(1, 2, 3);
		helper.SetAmount(7);
		helper.SetRefreshTime(2.5f);
		helper.ResetPos();
		Assert.Equal(7, helper.tsTrafficSpawner.Amount);
		Assert.Equal(2.5f, helper.tsTrafficSpawner.refreshTime);
		Assert.Equal(Vector3.zero, helper.transform.localPosition);
	}

	[Fact]
	public void AntiRollBarGivesEqualAndOppositeForces() {
		var bar = Add<TSAntiRollBar>();
		bar.wheel1 = Add<TSSimpleCar_Wheel>();
		bar.wheel2 = Add<TSSimpleCar_Wheel>();
		bar.wheel1.compression = 0.3f;
		// Compressions 0.3 and 0.1 differ by 0.2, and the bar must push the first wheel with +1200
		// and the second with -1200.
		bar.wheel2.compression = 0.1f;
		Engine.Frame(0.1f);
		Assert.Equal(1200f, bar.wheel1.AntiRollBarForce, 2);
		Assert.Equal(-1200f, bar.wheel2.AntiRollBarForce, 2);
	}
}
