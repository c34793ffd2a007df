/*
 * Tests that build small scenes of GameObjects and components by hand, wire the scripts' public
 * fields, then drive the engine frame by frame with Engine.Step and Engine.Run and assert on what
 * changed. The assertions read active flags, AudioSource playback, Image fill, Animator and
 * Animation state, transform poses, and the engine-wide statics Time.timeScale and
 * Application.requestedLevel. Each test wires every field before the first frame or trigger, so
 * the scripts find their references already set. Several tests chain their cases, so later steps
 * depend on the state that earlier ones left.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using SWS;
using Xunit;

public class CarAndEndingTests : Scene
{
	[Fact]
	public void IntroEndsAndCarControlsComeOn ()
	{
		var show = Add<ObjShow>("ObjTrigger");
		show.Objective = Make("Objective", null, false);
		show.Skip = Make("Skip", null, false);
		show.SkipIntro = Make("SkipIntro");
		show.HealthBar = Add<Image>("Health");
		show.Heli = Make("Heli");
		var introCam = Make("IntroCam");
		// The intro runs twice on the same objects: first through the trigger, then through the
		// skip button. Both paths must give the same end state.
		foreach (bool skip in new[] { false, true })
		{
			// Health is reset to 0.2 each pass, so the check that follows proves each path refills
			// it to exactly 1.
			show.HealthBar.fillAmount = 0.2f;
			if (skip) show.SkipCall(); else Enter(show, introCam);
			Assert.True(show.Objective.activeSelf && show.Skip.activeSelf);
			Assert.False(introCam.activeSelf || show.SkipIntro.activeSelf || show.Heli.activeSelf);
			Assert.Equal(1f, show.HealthBar.fillAmount);
			// The objects that the intro hid are switched back on, so the second pass starts from
			// the same state as the first.
			foreach (GameObject go in new[] { introCam, show.SkipIntro, show.Heli }) go.SetActive(true);
		}

		var enable = Add<EnableControls>("EnableControls");
		enable.controls = Make("CarControls", null, false);
		enable.NewObj = Make("NewObj");
		enable.smallObj = Make("SmallObj", null, false);
		enable.isSmallObj = enable.isPlaySound = true;
		GameObject audios = Sounds("Audios", 2);
		Engine.Step();
		enable.EnableCarControls();
		Assert.True(enable.controls.activeSelf && enable.smallObj.activeSelf);
		Assert.False(show.Skip.activeSelf || enable.NewObj.activeSelf);
		// After 2.1 s the second of the two Audios children is playing and the EnableControls
		// object is still active. After 2 more seconds (4.1 s in all) that object has switched
		// itself off.
		Engine.Run(2.1f);
		Assert.True(audios.transform.GetChild(1).GetComponent<AudioSource>().isPlaying && enable.gameObject.activeSelf);
		Engine.Run(2);
		Assert.False(enable.gameObject.activeSelf);

		var cam = Make("Cam");
		cam.AddComponent<splineMove>();
		cam.transform.eulerAngles = new Vector3(0, 100, 0);
		var change = Add<CamSpeedChange>("SpeedChange");
		change.Cam = cam;
		change.SpeedWanted = 7;
		change.RotateCam = true;
		Enter(change, introCam);
		Assert.Equal(7f, cam.GetComponent<splineMove>().speed);
		Engine.Run(0.2f);
		Assert.Equal(90f, cam.transform.eulerAngles.y, 3);
		var heli = Add<HeliSpeedChange>("HeliTrigger");
		heli.Heli = show.Heli;
		show.Heli.AddComponent<splineMove>();
		show.Heli.tag = "Heli";
		// The object that enters is a child named Rotor of the Heli-tagged object, not the Heli
		// object itself. The speed of 50 is expected from that child's entry.
		Enter(heli, Make("Rotor", show.Heli));
		Assert.Equal(50f, show.Heli.GetComponent<splineMove>().speed);
	}

	[Fact]
	public void RoadHazards ()
	{
		FailScript fail = LevelFail();
		GameObject audios = Sounds("Audios", 1);
		var car = Make("OldCar");
		car.tag = "Car";
		var wheel = Make("Wheel", car);
		var spikes = Add<SpikePScript>("SpikeP");
		spikes.gameObject.AddComponent<BoxCollider>();
		spikes.ChildSpike = Add<Animator>("Spike").gameObject;
		spikes.ChildSpike.GetComponent<Animator>().enabled = false;
		Enter(spikes, wheel);
		Assert.True(spikes.ChildSpike.GetComponent<Animator>().enabled && audios.transform.GetChild(0).GetComponent<AudioSource>().isPlaying);
		Assert.False(spikes.GetComponent<BoxCollider>().enabled);
		var damage = Add<SpikeDamage>("SpikeDamage");
		damage.gameObject.AddComponent<AudioSource>();
		damage.Health = Add<Image>("Health");
		Enter(damage, wheel);
		// Two entries by the same wheel must leave fill at exactly 0.5 and the spike sound
		// playing.
		Enter(damage, wheel);
		Assert.True(damage.Health.fillAmount == 0.5f && damage.GetComponent<AudioSource>().isPlaying);
		var barrier = Add<BoxCollider>("Barrier").gameObject.AddComponent<BarrierScript>();
		// A walker with no Car-tagged parent leaves the barrier's collider on. A wheel of the car
		// turns it off.
		Enter(barrier, Make("Walker"));
		Assert.True(barrier.GetComponent<BoxCollider>().enabled);
		Enter(barrier, wheel);
		Assert.False(barrier.GetComponent<BoxCollider>().enabled);

		var walker = Make("Pedestrian");
		Mover(walker, Vector3.zero, new Vector3(0, 0, 100));
		walker.AddComponent<Animator>();
		var pedestrian = walker.AddComponent<PedestrianScript>();
		Engine.Step();
		Enter(pedestrian, wheel);
		// The position is a Vector3 struct with no Equals override, so Equals compares all three
		// floats exactly. It passes only if the walker did not move at all during the next frame.
		Vector3 at = walker.transform.position;
		Engine.Step();
		Assert.True(walker.GetComponent<Animator>().GetBool("isNear") && at.Equals(walker.transform.position));
		// The exit is sent to the same wheel collider. Afterwards isNear must be false and the
		// walker must have moved off the recorded point.
		pedestrian.SendMessage("OnTriggerExit", wheel.GetComponent<Collider>());
		Engine.Step();
		Assert.False(walker.GetComponent<Animator>().GetBool("isNear") || at.Equals(walker.transform.position));
		// The same collision is checked on the moving pedestrian and on an idle one. Each hit
		// slows time to 0.2, back to 1 after 1.1 s, and an extra second passes before the next
		// case.
		foreach (Component hit in new Component[] { pedestrian, Add<PedestrianIdleScript>("Idle") })
		{
			hit.SendMessage("OnCollisionEnter", new Collision { collider = wheel.GetComponent<Collider>() });
			Engine.Step();
			Assert.Equal(0.2f, Time.timeScale);
			Engine.Run(1.1f);
			Assert.Equal(1f, Time.timeScale);
			Engine.Run(1);
		}
		// Two level fails are expected, one from each pedestrian hit. The water trigger adds a
		// third after one frame, with timeScale at 0.33 in between.
		Assert.Equal(2, Fails());
		Enter(Add<NewWaterKillScript>("Water"), wheel);
		Assert.Equal(0.33f, Time.timeScale);
		Engine.Step();
		Assert.Equal(3, Fails());
	}

	[Fact]
	public void CopsComeOutAndFaceTheirTargets ()
	{
		var car = Make("CopCar");
		splineMove mover = Mover(car, Vector3.zero, new Vector3(0, 0, 10), new Vector3(10, 0, 10));
		var copCar = car.AddComponent<copCarScript>();
		car.AddComponent<Animation>().AddClip("doors", 1);
		copCar.openDoorsAnim = "doors";
		copCar.lookAt = true;
		copCar.dummyTarget = Make("Dummies").transform;
		// The dummies sit at x = 0, 10 and 20 with z = 50. The car is expected to face the middle
		// one, at (10, 0, 50).
		for (int i = 0; i < 3; i++) Make("Dummy" + i, copCar.dummyTarget.gameObject).transform.position = new Vector3(i * 10, 0, 50);
		var cop = Add<copScript>("Cop");
		cop.gameObject.AddComponent<Animation>().AddClip("out", 5);
		cop.GetComponent<Animation>().AddClip("fire", 5);
		(cop.comeOutAnim, cop.fireAnim, cop.localPos, cop.delayInStartFiring) = ("out", "fire", new Vector3(1, 0, 0), 1);
		cop.gun = Make("CopGun", null, false);
		cop.target = Make("Target").transform;
		cop.target.position = new Vector3(0, 0, -20);
		copCar.cops = new List<GameObject> { cop.gameObject };
		Engine.Step();
		copCar.setTarget();
		Engine.Step();
		Assert.True(Faces(car.transform, copCar.dummyTarget.GetChild(1).position));
		// After 4.1 s, setTarget must settle on child 1, the dummy the car was already facing.
		Engine.Run(4.1f);
		copCar.setTarget();
		Assert.Equal(copCar.dummyTarget.GetChild(1), copCar.target);
		copCar.openDoors();
		Assert.True(car.GetComponent<Animation>().IsPlaying("doors") && cop.GetComponent<Animation>().IsPlaying("out") && cop.gun.activeSelf);
		// After 1.1 s the cop's delayInStartFiring of 1 has passed, so fire must be playing and
		// the cop must face the target at z = -20. Its local position must stay the (1, 0, 0) that
		// was set.
		Engine.Run(1.1f);
		Assert.True(cop.GetComponent<Animation>().IsPlaying("fire") && Faces(cop.transform, cop.target.position));
		Assert.Equal(new Vector3(1, 0, 0), cop.transform.localPosition);

		Add<copPosition>("Pinned");
		var child = Add<directionSetter>("Child", Make("Parent"));
		child.sm = child.gameObject.AddComponent<splineMove>();
		child.transform.parent.eulerAngles = new Vector3(0, 45, 0);
		child.transform.localEulerAngles = new Vector3(0, 10, 0);
		var look = Add<lookAtScript>("Look");
		look.target = cop.target;
		look.enableLookAt();
		var splineLook = Add<lookAtScriptSplineMove>("SplineLook");
		splineLook.dummyTarget = copCar.dummyTarget;
		splineLook.setTarget(1);
		splineLook.enableLookAt();
		var lookAt = Add<LookAtScript>("LookAtScript");
		// A frame runs before LookAtScript gets its target and another after, so the facing check
		// reflects a target set while it was already running.
		Engine.Step();
		lookAt.target = cop.gameObject;
		Engine.Step();
		Assert.Equal(-4575.134f, GameObject.Find("Pinned").transform.position.x);
		Assert.Equal(45f, child.transform.eulerAngles.y, 3);
		Assert.True(Faces(look.transform, cop.target.position) && Faces(splineLook.transform, copCar.dummyTarget.GetChild(2).position));
		Assert.True(Faces(lookAt.transform, cop.transform.position));
	}

	[Fact]
	public void EndingPlaysThroughToTheNextScene ()
	{
		var ending = Add<EndingScript>("Ending");
		Make("OldCar");
		Make("MC");
		ending.PoliceCars = Many("Police", 2);
		ending.EndingFBX = Make("EndingFBX", null, false);
		// OldCar and MC must no longer be found and the second police car must be hidden. Find
		// returning null or a destroyed object counts as false through Object's bool conversion.
		ending.EndingGo();
		Assert.False(GameObject.Find("OldCar") || GameObject.Find("MC") || ending.PoliceCars[1].activeSelf);
		Assert.True(ending.EndingFBX.activeSelf);

		// The waiting script is created inactive and is switched on only after all its fields and
		// the sounds are wired.
		var wait = Add<EndingWaitforAnim>("Wait", null, false);
		var sounds = new[] { "HeliSound", "GP2", "HB", "FinalAudio" }.Select(n => Add<AudioSource>(n)).ToArray();
		sounds[3].gameObject.AddComponent<FinalAudioDelay>().enabled = false;
		GameObject[] shown = Many("Shown", 5, false);
		(wait.EndingRCAnim, wait.EndingRCAnim2, wait.EndingCamRC, wait.RollCredits, wait.NextScene) = (shown[0], shown[1], shown[2], shown[3], shown[4]);
		wait.EndingRCAnim.AddComponent<splineMove>().enabled = false;
		wait.HeliJump = Make("HeliJump");
		Make("GP");
		sounds[2].Play();
		wait.gameObject.SetActive(true);
		Engine.Step();
		Assert.True(sounds[0].isPlaying);
		// Measured from activation, the Run arguments add up as follows. At 9.5 s timeScale is
		// 0.25, and at 17.6 s it is back to 1 with the heli volume at 0.1. At 22.1 s everything is
		// shown. FinalAudio starts between 24.0 and 24.2 s.
		Engine.Run(9.5f);
		Assert.Equal(0.25f, Time.timeScale);
		Engine.Run(8.1f);
		// Both values are compared as one tuple, so the floats must match exactly.
		Assert.Equal((1f, 0.1f), (Time.timeScale, sounds[0].volume));
		Assert.True(sounds[1].isPlaying && !shown[3].activeSelf);
		Engine.Run(4.5f);
		Assert.True(shown.All(s => s.activeSelf) && wait.EndingRCAnim.GetComponent<splineMove>().enabled);
		Assert.False(sounds[2].isPlaying || GameObject.Find("GP") || wait.HeliJump.activeSelf);
		Engine.Run(1.9f);
		Assert.False(sounds[3].isPlaying);
		Engine.Run(0.2f);
		Assert.True(sounds[3].isPlaying);

		// With loadedLevel at 5, the request after 20.1 s must be the string "6".
		// LoadLevelAsync(int) stores index.ToString(), so the script asks for index 5 + 1.
		Application.loadedLevel = 5;
		var credits = Add<LoadNextPostCreditScene>("Credits");
		credits.Loading = Make("Loading", null, false);
		Engine.Run(18.1f);
		Assert.True(credits.Loading.activeSelf && Application.requestedLevel == null);
		Engine.Run(2);
		Assert.Equal("6", Application.requestedLevel);
		var mm = Make("MM");
		Add<DeleteMM>("DeleteMM");
		var door = Add<DoubleDoor>("DoubleDoor");
		door.SO5 = Make("SO5", null, false);
		Engine.Step();
		// mm == null uses Object's overloaded ==, which treats a destroyed object as null. The
		// check passes once DeleteMM has destroyed MM, even though the reference is kept.
		Assert.True(mm == null && door.gameObject.activeSelf);
		door.SO5.SetActive(true);
		Engine.Step();
		Assert.False(door.gameObject.activeSelf);
	}

	[Fact]
	public void SoundsPlayAndTheMusicStays ()
	{
		// A fixed seed makes the random picks of AudioLoop and randomGPMusic the same on every
		// run.
		Random.InitState(3);
		var loop = Add<AudioLoop>("AudioLoop");
		loop.Sounds = Enumerable.Range(0, 3).Select(i => Add<AudioSource>("Loop" + i).gameObject).ToArray();
		loop.delay = 2;
		var music = Add<randomGPMusic>("Music");
		music.GP = Add<AudioSource>("GP", null, false).gameObject;
		music.sounds = new[] { new AudioClip(), new AudioClip() };
		var keeper = Add<GP_Script>("Keeper");
		keeper.GP = music.GP;
		var player = Make("Player");
		player.tag = "Player";
		var triggers = new Component[] { Add<HostageSound>("Hostage"), Add<SoundScriptBankRobbers>("Robbers") };
		foreach (Component t in triggers) t.gameObject.AddComponent<AudioSource>();
		Engine.Step();
		// Assert.Single requires exactly one of the three loop sounds to be playing, not just at
		// least one.
		Assert.Single(loop.Sounds, s => s.GetComponent<AudioSource>().isPlaying);
		AudioSource gp = music.GP.GetComponent<AudioSource>();
		Assert.True(gp.isPlaying && music.sounds.Contains(gp.clip) && music.GP.activeSelf);
		foreach (GameObject s in loop.Sounds) s.GetComponent<AudioSource>().Stop();
		// All loop sounds are stopped, then the set delay of 2 s passes, and again exactly one
		// must be playing.
		Engine.Run(2);
		Assert.Single(loop.Sounds, s => s.GetComponent<AudioSource>().isPlaying);
		foreach (Component t in triggers)
		{
			// A Guard with no parent does not start the sound. A Hand child of the Player-tagged
			// object does, so the trigger is expected to act on the entering collider's parent or
			// root.
			Enter(t, Make("Guard"));
			Assert.False(t.GetComponent<AudioSource>().isPlaying);
			Enter(t, Make("Hand", player));
			Assert.True(t.GetComponent<AudioSource>().isPlaying);
		}
	}
}
