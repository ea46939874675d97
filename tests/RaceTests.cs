/*
 * Exercises the race-scene scripts: car activation, the start countdown, timer records, lap
 * sounds, the pause menu, player and AI driving, wheel visuals, anti-roll and cameras. Each test
 * builds only the objects it needs, sets static GameManager and CarActivator values or private
 * fields through reflection, advances Engine by frames or seconds, and asserts transforms, physics
 * values, prefs and enabled flags. The Racer, AICar, Path and Axle helpers share setups between
 * tests. Path puts a group at z 10 with three waypoint children at z 20, 30 and 40, which the AI
 * and gizmo tests count on.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RaceTests : Scene
{
	[Theory]
	[InlineData("Race")]
	[InlineData("TimeTrial")]
	public void CarActivatorShowsThePlayersCarAndTheEnemyOutsideTimeTrials (string gameType)
	{
		GameManager.GameType = gameType;
		CarActivator.PlayerIndex = 1;
		CarActivator.EnemyIndex = 0;
		var cars = new[] { Obj("car0", false), Obj("car1", false) };
		var enemies = new[] { Obj("enemy0", false) };
		Make<CarActivator>(c => c.Cars = cars);
		Make<CarActivator>(c => { c.Cars = enemies; c.isAI = true; });
		// The player activator shows the car at PlayerIndex 1. The AI activator shows its enemy
		// only when the game is not a time trial.
		Assert.Equal(new[] { false, true }, cars.Select(c => c.activeSelf));
		Assert.Equal(gameType != "TimeTrial", enemies[0].activeSelf);
	}

	[Theory]
	[InlineData("Race")]
	[InlineData("TimeTrial")]
	public void StarterCountsDownAfterTheIntroThenHandsOverControl (string gameType)
	{
		GameManager.GameType = gameType;
		var player = Obj("player", true, "Player");
		var control = player.AddComponent<CarUserControl>();
		var position = player.AddComponent<player_pos_gui>();
		// Position display starts disabled so the end of the test proves the starter enabled it.
		position.enabled = false;
		var enemyAI = Obj("enemy", true, "Enemy").AddComponent<CarAIControl>();
		var follow = Obj("follow").AddComponent<Camera>();
		follow.gameObject.AddComponent<AudioListener>();
		var intro = Obj("intro").AddComponent<Camera>();
		var labels = Enumerable.Range(0, 4).Select(i => Obj("label" + i, false)).ToArray();
		var ui = Obj("ui", false);
		var timer = Make<RaceTimer>(t => t.myTimerLabel = Label());
		var sound = new AudioClip();
		var starter = Make<Starter>(s => {
			var clips = s.gameObject.AddComponent<Animation>();
			// Both camera clips last one second, which sets the timeline: CamAnimation2 by about 1
			// s, then the follow camera by about 2 s.
			clips["CamAnimation1"].length = 1;
			clips["CamAnimation2"].length = 1;
			s.gameObject.AddComponent<AudioListener>();
			s.gameObject.AddComponent<AudioSource>();
			s.countMax = 3; s.LabelsObjs = labels; s.FollowCamera = follow.gameObject; s.myCam = intro;
			s.UITimer = timer; s.UIContents = new[] { ui }; s.StarterSound = sound;
		});
		Engine.Frame(0.1f);
		Assert.False(control.enabled);
		Assert.False(follow.enabled);
		// Enemy AI is switched off during the intro unless the game is a time trial.
		Assert.Equal(gameType == "TimeTrial", enemyAI.enabled);
		Engine.Run(1, 0.1f);
		Assert.Equal(new[] { "CamAnimation2" }, starter.animation.played);
		Engine.Run(1, 0.1f);
		Assert.True(follow.enabled);
		Assert.False(intro.enabled);
		// At handover to the follow camera the starter plays its sound, removes its own
		// AudioListener and shows label 3 (countMax 3).
		Assert.Equal(new[] { sound }, starter.audio.played);
		Assert.Null(starter.GetComponent<AudioListener>());
		Assert.True(labels[3].activeSelf);
		// Three more seconds count down to label 0 while control stays off. The following second
		// hides it, enables the AI, player control, position display and UI, starts the timer and
		// destroys the starter.
		Engine.Run(3, 0.1f);
		Assert.Equal(new[] { true, false, false, false }, labels.Select(l => l.activeSelf));
		Assert.False(control.enabled);
		Engine.Run(1, 0.1f);
		Assert.False(labels[0].activeSelf);
		Assert.True(enemyAI.enabled);
		Assert.True(control.enabled);
		Assert.True(position.enabled);
		Assert.True(ui.activeSelf);
		Assert.True(timer.start);
		Assert.False(starter);
	}

	[Fact]
	public void RaceTimerShowsMinutesSecondsAndTenthsAndKeepsTheRecord ()
	{
		GameManager.GameType = "Mission";
		var timer = Make<RaceTimer>(t => t.myTimerLabel = Label());
		timer.StartNow();
		Engine.Run(75.25f, 0.25f);
		// 75.25 s shows as 01:15:02: 1 minute, 15 seconds and 02 for the remaining 0.25 s.
		// Stopping the timer saves 75250 ms.
		Assert.Equal("01:15:02", timer.myTimerLabel.text);
		timer.SendMessage("StopTimer");
		Assert.False(timer.start);
		Assert.Equal(75250, Pref("MissionTime"));
	}

	[Theory]
	[InlineData("Mission", "MissionTime")]
	[InlineData("TimeTrial", "TrialTime")]
	public void ARecordIsTheFirstResultThenOnlyALowerOne (string gameType, string record)
	{
		GameManager.GameType = gameType;
		var timer = Make<RaceTimer>(t => t.myTimerLabel = Label());
		// 5000 is stored first, 6000 is not lower so 5000 stays, and 4000 replaces it.
		foreach (var time in new[] { 5000, 6000, 4000 })
		{
			timer.TimeMiliSec = time;
			timer.SendMessage("StopTimer");
			Assert.Equal(time == 6000 ? 5000 : time, Pref(record));
		}
	}

	[Fact]
	public void LapSoundPlaysOnceForEachNewLap ()
	{
		var lap = Label();
		var second = Obj("second", false);
		var third = Obj("third", false);
		var sound = Make<LapSound>(s => {
			s.gameObject.AddComponent<AudioSource>();
			s.myLabel = lap; s.cr = new AudioClip(); s.SecndLapUI = second; s.ThrdLapUI = third;
		});
		// The starting lap 1/3 plays nothing. Each later lap text plays once and shows its lap UI.
		lap.text = "1/3";
		Engine.Run(0.1f);
		Assert.Empty(sound.audio.played);
		lap.text = "2/3";
		Engine.Run(0.1f);
		Assert.Single(sound.audio.played);
		Assert.True(second.activeSelf);
		lap.text = "3/3";
		Engine.Run(0.1f);
		Assert.Equal(2, sound.audio.played.Count);
		Assert.True(third.activeSelf);
	}

	[Fact]
	public void RacerSpeedShowsTheDisplaySpeed ()
	{
		var speed = Make<RacerSpeed>(r => { r.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 20); r.SpeedLabel = Label(); });
		Engine.Frame();
		// A speed of 20 along z is shown as "67".
		Assert.Equal("67", speed.SpeedLabel.text);
	}

	[Fact]
	public void PauseButtonsPauseResumeRestartAndLeave ()
	{
		PauseButton pause = null, resume = null, main = null, restart = null;
		GameObject menu = null;
		// Level setup runs on every load of ToonTrack, so restarting rebuilds the buttons and
		// menu.
		Engine.levels["ToonTrack"] = () => {
			Obj("Interstitial Ad").AddComponent<InterstitialAd>();
			menu = Obj("pause menu", false);
			pause = Make<PauseButton>(b => { b.PauseMenu = menu; b.isPause = true; });
			resume = Make<PauseButton>(b => { b.PauseMenu = menu; b.isResume = true; });
			main = Make<PauseButton>(b => { b.PauseMenu = menu; b.isMain = true; });
			restart = Make<PauseButton>(b => { b.PauseMenu = menu; b.isRestart = true; });
		};
		Application.LoadLevel("ToonTrack");
		Engine.Run(0.04f);
		Click(pause);
		// Pausing stops time and audio and opens the menu. Resume undoes all three.
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.True(menu.activeSelf);
		Click(resume);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.False(menu.activeSelf);
		Click(pause);
		var before = restart;
		// Restart un-pauses first. After the reload the old button is destroyed and the variable
		// holds the rebuilt one.
		Click(restart);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Engine.Run(0.04f);
		Assert.False(before);
		Assert.True(restart);
		Assert.Equal("ToonTrack", Application.loadedLevelName);
		Click(pause);
		// Main un-pauses and loads "Garage" on the next frame.
		Click(main);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Engine.Frame();
		Assert.Equal("Garage", Application.loadedLevelName);
	}

	static PlayerRacer Racer ()
	{
		return Make<PlayerRacer>(r => {
			r.CarObject = Obj("body").transform;
			r.FrontWheels = new[] { Obj("left").transform, Obj("right").transform };
			r.gameObject.AddComponent<Rigidbody>();
		});
	}

	[Fact]
	public void PlayerRacerAcceleratesAndTurnsWithTheKeys ()
	{
		var racer = Racer();
		Engine.keys.Add("w");
		// One second of "w" raises Speed to 0.5 and moves the car forward along z.
		Engine.Run(1);
		Assert.Equal(0.5f, racer.Speed, 3);
		Assert.True(racer.transform.position.z > 0);
		Engine.keys.Add("d");
		Engine.Run(1);
		float yaw = racer.transform.eulerAngles.y;
		Assert.InRange(yaw, 1, 90);
		float right = racer.FrontWheels[1].eulerAngles.y;
		// With "d" held, the right front wheel sits 8–9 degrees ahead of the body's yaw, and the
		// left wheel is the same angle turned 180 degrees.
		Assert.InRange(right - yaw, 8, 9);
		Assert.Equal(Mathf.Repeat(right - 180, 360), racer.FrontWheels[0].eulerAngles.y, 2);
		Engine.keys.Clear();
		Engine.Frame();
		// Releasing all keys drops Speed below 0.1 in one frame.
		Assert.True(racer.Speed < 1 * 0.1f);
	}

	[Fact]
	public void PlayerRacerDriftsOnlyFromEightTenthsOfSpeedAndSixTenthsOfTurn ()
	{
		var racer = Racer();
		// With acceleration off, Speed only changes through drifting. 6.39 never drifts, while 6.4
		// drops to 6.4 × 0.095 in one frame.
		racer.SpeedAcceleration = 0;
		racer.Speed = 6.39f;
		Engine.keys.UnionWith(new[] { "w", "d" });
		Engine.Run(0.4f);
		Assert.Equal(6.39f, racer.Speed);
		racer.Speed = 6.4f;
		Engine.Frame();
		Assert.Equal(6.4f * 0.095f, racer.Speed, 4);
		racer.Speed = 8;
		// Raising the private RotateSpeed to 16.6 delays the drift at Speed 8 by one frame. After
		// it, the body yaw differs from CarObject's yaw.
		racer.GetType().GetField("RotateSpeed", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(racer, 16.6f);
		Engine.Frame();
		Assert.Equal(8, racer.Speed);
		Engine.Frame();
		Assert.Equal(8 * 0.095f, racer.Speed, 4);
		Assert.NotEqual(racer.transform.eulerAngles.y, racer.CarObject.eulerAngles.y, 1);
	}

	[Fact]
	public void PlayerRacerNitroEndsAndItsJetsStop ()
	{
		var racer = Racer();
		var hull = Obj("Hull").transform;
		hull.parent = racer.transform;
		var jet = Obj("NitroJet");
		jet.transform.parent = hull;
		var smoke = Obj("Smoke");
		smoke.transform.parent = hull;
		var emitters = new[] { jet.AddComponent<ParticleEmitter>(), smoke.AddComponent<ParticleEmitter>() };
		// Nitro is switched on through private fields with 0.1 s left.
		var fields = new object[] { "NitroOn", true, "NitroTime", 0.1f, "NitroSpeed", 5f };
		for (int i = 0; i < fields.Length; i += 2)
			typeof(PlayerRacer).GetField((string)fields[i], BindingFlags.NonPublic | BindingFlags.Instance).SetValue(racer, fields[i + 1]);
		Engine.Run(0.1f);
		Assert.True(emitters[0].emit);
		Engine.Run(0.04f);
		// After a further 0.04 s the NitroJet emitter stops while Smoke keeps emitting.
		Assert.Equal(new[] { false, true }, emitters.Select(e => e.emit));
	}

	[Fact]
	public void AnObstacleHalvesTheSpeedAndPushesTowardTheNextCheckPoint ()
	{
		var checkPoints = new[] { Obj("start").transform, Obj("next").transform };
		checkPoints[1].position = new Vector3(10, 0, 0);
		// The controller is tagged GameController, and the racer reads the checkpoints after a
		// frame.
		Make<GameController>(g => { g.gameObject.tag = "GameController"; g.CheckPoints = checkPoints; });
		var racer = Racer();
		Engine.Frame();
		racer.Speed = 4;
		racer.SendMessage("OnCollisionEnter", new Collision { transform = Obj("rock", true, "Obstacle").transform });
		// Hitting an "Obstacle" halves 4 to 2 and sets the velocity to 4 along x, toward the
		// checkpoint at (10,0,0), with yaw 0.
		Assert.Equal(2, racer.Speed);
		Assert.Equal(4, racer.rigidbody.velocity.x, 3);
		Assert.Equal(0, racer.rigidbody.velocity.z, 3);
		Assert.Equal(0, racer.transform.eulerAngles.y, 3);
	}

	static AICarScript AICar (Transform path)
	{
		return Make<AICarScript>(a => {
			a.gameObject.AddComponent<Rigidbody>();
			var wheels = Obj("wheels");
			a.wheelFL = wheels.AddComponent<WheelCollider>(); a.wheelFR = wheels.AddComponent<WheelCollider>();
			a.wheelRL = wheels.AddComponent<WheelCollider>(); a.wheelRR = wheels.AddComponent<WheelCollider>();
			a.breakingMesh = wheels.AddComponent<Renderer>(); a.idleBreakLight = new Material(); a.activeBreakLight = new Material();
			// Within distFromPath 2 the car moves to the next path point.
			a.pathGroup = path; a.distFromPath = 2; a.isControll = true;
		});
	}

	static Transform Path ()
	{
		var group = Obj("path").transform;
		group.position = new Vector3(10, 0, 10);
		for (int i = 1; i <= 3; i++)
		{
			var point = Obj("waypoint").transform;
			point.position = new Vector3(10, 0, 10 + 10 * i);
			point.parent = group;
		}
		return group;
	}

	[Fact]
	public void AICarSteersToEachWaypointInTurnAndWrapsToTheFirst ()
	{
		var car = AICar(Path());
		car.wheelRL.radius = 0.4f;
		car.wheelRL.rpm = 500;
		Engine.Frame();
		// The path counts 4 points: the group itself and its three waypoints.
		Assert.Equal(4, car.path.length);
		// The car starts at the origin and the first point is at (10,0,10), 45 degrees off, giving
		// a steer angle of 15/√2 ≈ 10.61.
		Assert.Equal(15 / System.Math.Sqrt(2), car.wheelFL.steerAngle, 3);
		Assert.Equal(72, car.currentSpeed);
		Assert.Equal(50, car.wheelRR.motorTorque);
		Assert.Same(car.idleBreakLight, car.breakingMesh.material);
		// At z 9 the car is 1 from the group point, inside distance 2, so it advances to point 1.
		car.transform.position = new Vector3(10, 0, 9);
		Engine.Frame();
		Assert.Equal(1, car.currentPathObj);
		car.currentPathObj = 3;
		// One unit from the last point (z 40), it wraps to 0. With isBreaking set, motor torque is
		// 0, brake torque 10 and the active brake light is shown.
		car.transform.position = new Vector3(10, 0, 39);
		car.wheelRL.rpm = 2000;
		car.isBreaking = true;
		Engine.Frame();
		Assert.Equal(0, car.currentPathObj);
		Assert.Equal(0, car.wheelRR.motorTorque);
		Assert.Equal(10, car.wheelRR.brakeTorque);
		Assert.Same(car.activeBreakLight, car.breakingMesh.material);
	}

	[Fact]
	public void BrakeSectorBrakesOnlyFastAICarsAndLetsGoOnExit ()
	{
		var car = AICar(Path());
		car.wheelRL.radius = 0.4f;
		car.wheelRL.rpm = 500;
		Engine.Frame();
		var body = Obj("body", true, "AI");
		body.transform.parent = car.transform;
		var trigger = body.AddComponent<BoxCollider>();
		var sector = Make<AIBrakeSector>(s => { s.maxBreakTorque = 100; s.minCarSpeed = 50; });
		car.currentSpeed = 50;
		// A speed of 50 meets minCarSpeed 50, so the sector brakes with 100 and the next frame
		// keeps the motor at 0. At 49 it lets go, and exiting the sector also releases the brakes.
		sector.SendMessage("OnTriggerStay", trigger);
		Assert.True(car.inSector);
		Assert.Equal(100, car.wheelRL.brakeTorque);
		Assert.True(car.isBreaking);
		Engine.Frame();
		Assert.Equal(0, car.wheelRL.motorTorque);
		Assert.Equal(100, car.wheelRL.brakeTorque);
		car.currentSpeed = 49;
		sector.SendMessage("OnTriggerStay", trigger);
		Assert.False(car.inSector);
		Assert.Equal(0, car.wheelRR.brakeTorque);
		car.currentSpeed = 80;
		sector.SendMessage("OnTriggerStay", trigger);
		sector.SendMessage("OnTriggerExit", trigger);
		Assert.False(car.inSector);
		Assert.Equal(0, car.wheelRL.brakeTorque);
		Assert.False(car.isBreaking);
	}

	[Fact]
	public void AIPathDrawsALineAndASphereToEveryWaypoint ()
	{
		var path = Path();
		path.gameObject.AddComponent<AIPath>().SendMessage("OnDrawGizmos");
		// One line and one sphere per waypoint. The last of each is at z 40.
		Assert.Equal(3, Gizmos.lines.Count);
		Assert.Equal(3, Gizmos.spheres.Count);
		Assert.Equal(40, Gizmos.lines.Last()[1].z);
		Assert.Equal(40, Gizmos.spheres.Last().z);
	}

	static WheelCollider Axle ()
	{
		var axle = Obj("axle").AddComponent<WheelCollider>();
		axle.transform.position = new Vector3(0, 1, 0);
		axle.steerAngle = 10;
		return axle;
	}

	[Fact]
	public void AIWheelSpinsWithRpmSteersAndHangsAtFullSuspension ()
	{
		var axle = Axle();
		axle.rpm = 60;
		var wheel = Make<AIWheelCoillider>(w => w.myWheelCollider = axle);
		// 60 rpm is 360 degrees per second, so 0.125 s spins the wheel 45 degrees. It also takes
		// the steer angle of 10 and hangs at y 0.7 below the axle at y 1.
		Engine.Frame(0.125f);
		Assert.Equal(45, wheel.transform.localEulerAngles.x, 2);
		Assert.Equal(10, wheel.transform.localEulerAngles.y, 2);
		Assert.Equal(0.7f, wheel.transform.position.y, 4);
	}

	[Fact]
	public void WheelAlignmentFollowsTheColliderAndLeavesSlipMarks ()
	{
		var axle = Axle();
		axle.rpm = 100;
		axle.groundHit = new WheelHit { point = new Vector3(0, 0, 5), sidewaysSlip = 3 };
		var wheel = Make<WheelAlignment_Script>(w => { w.CorrespondingCollider = axle; w.SlipPrefab = Obj("Skid"); });
		// The first frame places the wheel and spawns a skid clone at the hit point (z 5) for
		// sideways slip 3. After the second frame the roll reads 30 degrees.
		Engine.Frame(0.05f);
		Assert.Equal(0.7f, wheel.transform.position.y, 4);
		Assert.Equal(10, wheel.transform.eulerAngles.y, 2);
		Assert.Equal(5, GameObject.Find("Skid(Clone)").transform.position.z);
		Engine.Frame(0.05f);
		Assert.Equal(30, wheel.transform.eulerAngles.x, 2);
	}

	[Fact]
	public void AntiRollPushesAGroundedWheelByTheTravelDifference ()
	{
		WheelCollider left = null, right = null;
		var car = Make<WheelAntiRoll_Script>(a => {
			a.gameObject.AddComponent<Rigidbody>();
			left = a.WheelL = Obj("left").AddComponent<WheelCollider>();
			right = a.WheelR = Obj("right").AddComponent<WheelCollider>();
		});
		// Only the left wheel is grounded, and the push leaves a vertical velocity of 50. When
		// both wheels have the same hit, the velocity stays at 50, so equal travel adds nothing.
		left.isGrounded = true;
		left.groundHit = new WheelHit { point = new Vector3(0, -0.65f, 0) };
		Engine.Frame();
		Assert.Equal(50, car.rigidbody.velocity.y, 2);
		right.isGrounded = true;
		right.groundHit = left.groundHit;
		Engine.Frame();
		Assert.Equal(50, car.rigidbody.velocity.y, 2);
	}

	[Fact]
	public void SmoothFollowSettlesBehindAndAboveThePlayer ()
	{
		var player = Obj("player", true, "Player").transform;
		player.eulerAngles = new Vector3(0, 90, 0);
		var follow = Make<Camera_smoothfollow>();
		// The target is found through the "Player" tag. With the player yawed 90 degrees, the
		// camera settles 10 behind at x -10 and 5 above, facing yaw 90.
		Assert.Same(player, follow.target);
		Engine.Run(5);
		Assert.Equal(-10, follow.transform.position.x, 1);
		Assert.Equal(5, follow.transform.position.y, 1);
		Assert.Equal(0, follow.transform.position.z, 1);
		Assert.Equal(90, follow.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void ControlKeepsTheRunnersSpeedsAndRunnersTurnAtTheirLimits ()
	{
		var runners = Enumerable.Range(0, 4).Select(i => Make<Player_move>(p => {
			p.speed = 2 + i; p.z_to_change_one = 5; p.x_to_change_two = 0.5f; p.z_to_change_three = 100;
		})).ToArray();
		Make<Control>(c => { c.player = runners[0]; c.ai_one = runners[1]; c.ai_two = runners[2]; c.ai_three = runners[3]; });
		Engine.Frame(0.5f);
		// Control leaves each runner's speed (2 to 5) unchanged.
		Assert.Equal(new[] { 2, 3, 4, 5 }, runners.Select(r => r.speed));
		// After the first half-second, runner 0 heads to 3 and faces yaw 90. After the second it
		// stands at x 1, z 1.
		Assert.Equal(3, runners[0].headingto);
		Assert.Equal(90, runners[0].transform.eulerAngles.y, 3);
		Engine.Frame(0.5f);
		Assert.Equal(1, runners[0].transform.position.x, 3);
		Assert.Equal(1, runners[0].transform.position.z, 3);
	}
}
