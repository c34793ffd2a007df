/*
 * Plays the prison break pieces in small scenes: the hero's hold-to-walk buttons and timed
 * actions, the package and cell door, guards that notice, wait on or lose the hero, spotlights and
 * flood lights, tower guard checks, and the running prisoner's trigger boxes. Hero, Guard, Watcher
 * and Runner build the shared actors with their animation clips so that IsPlaying checks can
 * follow each state. Most geometry runs along z: the hero stands at z 10 while watchers are placed
 * at 9 or 20, and walls sit between them. Pairs of Engine.Run calls bracket when each delayed step
 * happens, and LevelFail with Fails shows when the level is failed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using SWS;
using Xunit;

public class PrisonBreakTests : Scene
{
	static Animation Clips (GameObject go, float length, params string[] names)
	{
		// Reuses an existing Animation so clips can be added to a model in more than one call, as
		// Watcher does with knockout.
		var anim = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		foreach (string name in names) anim.AddClip(name, length);
		return anim;
	}

	/// <summary>The player: FPS_Controller with its model, the FPS_Character that walks, and the buttons.</summary>
	static FPS_Controller Hero (bool prisoner = true)
	{
		// As the two movement tests show, a prisoner walks with the sneak clip and any other hero
		// with running and back; forward speed 2 and back speed 1 move the body 2 and 1 units per
		// second.
		var hero = Make("FPS", null, false);
		hero.tag = "Player";
		var controller = hero.AddComponent<FPS_Controller>();
		controller.Prisoner = prisoner;
		controller.MoveSpeed = 2;
		controller.BackSpeed = 1;
		controller.FPS_Model1 = Make("Model", hero);
		Clips(controller.FPS_Model1, 1, "sneak", "running", "back", "tranny", "s_idle", "idle", "looting", "pick", "open", "hit");
		controller.FPS_Character = Make("FPS_Character", hero);
		// The walking body gets a reference back to the controller whose buttons drive it.
		controller.FPS_Character.AddComponent<FPS_CharacterMove>().Controller = controller;
		controller.Sec_Butt = new[] { Add<Image>("Sec1").gameObject, Add<Image>("Sec2").gameObject };
		controller.Back = Make("Back");
		controller.Front = Make("Front");
		controller.OpenButton = Make("OpenButton");
		controller.HitButton = Make("HitButton");
		controller.PickButton = Make("PickButton");
		// The collider lets the tests send the hero through trigger exits on the cone.
		hero.AddComponent<BoxCollider>();
		hero.SetActive(true);
		return controller;
	}

	static bool Playing (FPS_Controller hero, string clip)
	{
		return hero.FPS_Model1.GetComponent<Animation>().IsPlaying(clip);
	}

	[Fact]
	public void HoldingForwardOrBackMovesTheCharacter ()
	{
		FPS_Controller hero = Hero();
		Transform body = hero.FPS_Character.transform;
		Engine.Step();
		// Holding forward for 1 second at speed 2 moves the body to z 2, plays sneak and hides the
		// open and pick buttons.
		hero.Forward_1();
		Engine.Run(1);
		Assert.Equal(2f, body.position.z, 1);
		Assert.True(Playing(hero, "sneak") && !hero.OpenButton.activeSelf && !hero.PickButton.activeSelf);
		// Releasing plays tranny and shows the hit button, then the hero settles into s_idle a
		// second later without moving.
		hero.Forward_2();
		Engine.Step();
		Assert.True(Playing(hero, "tranny") && hero.HitButton.activeSelf);
		Engine.Run(1);
		Assert.True(Playing(hero, "s_idle"));
		Assert.Equal(2f, body.position.z, 1);
		// Holding back plays sneak at speed -1, in reverse, and moves the body 1 unit back to z 1.
		hero.Backward_1();
		Engine.Run(1);
		Assert.Equal(-1f, hero.FPS_Model1.GetComponent<Animation>()["sneak"].speed);
		Assert.Equal(1f, body.position.z, 1);
		var obstacle = Add<HeroCollision>("HeroCollision");
		obstacle.TPC = hero.gameObject;
		// While a wall is inside the collision trigger, holding forward does not move the body.
		Enter(obstacle, Make("Wall"));
		hero.Backward_2();
		hero.Forward_1();
		Engine.Run(1);
		Assert.Equal(1f, body.position.z, 1);
		// The wall leaving sets MoveSpeed to 0.87, and the hero's own object entering leaves it
		// unchanged.
		obstacle.SendMessage("OnTriggerExit", GameObject.Find("Wall").GetComponent<Collider>());
		Assert.Equal(0.87f, hero.MoveSpeed);
		Enter(obstacle, hero.gameObject);
		Assert.Equal(0.87f, hero.MoveSpeed);
	}

	[Fact]
	public void ActionsLockTheButtonsAndStopTheWalk ()
	{
		// Not a prisoner, so forward plays running at speed 1.25.
		FPS_Controller hero = Hero(false);
		Engine.Step();
		hero.Forward_1();
		Engine.Step();
		Assert.Equal(1.25f, hero.FPS_Model1.GetComponent<Animation>()["running"].speed);
		// Pick stops the walk and hides the move buttons and the second-button images.
		hero.Pick();
		Assert.True(Playing(hero, "pick") && !hero.Forward_Bool);
		Assert.False(hero.Front.activeSelf || hero.Back.activeSelf || hero.Sec_Butt[0].GetComponent<Image>().enabled);
		// They return between 3.9 and 4.1 seconds.
		Engine.Run(3.9f);
		Assert.False(hero.Front.activeSelf);
		Engine.Run(0.2f);
		Assert.True(hero.Front.activeSelf && hero.Back.activeSelf && hero.Sec_Butt[1].GetComponent<Image>().enabled);
		// Open, Hit and Press each stop a backward hold and hide Back, which is shown again within
		// 2.05 seconds.
		foreach (string action in new[] { "Open", "Hit", "Press" })
		{
			hero.Backward_1();
			hero.SendMessage(action);
			Assert.False(hero.Backward_Bool || hero.Back.activeSelf);
			Engine.Run(2.05f);
			Assert.True(hero.Back.activeSelf);
		}
		hero.Backward_1();
		Engine.Step();
		// Backward for a hero who is not a prisoner plays back at -1.75.
		Assert.Equal(-1.75f, hero.FPS_Model1.GetComponent<Animation>()["back"].speed);
		// Loot stops the backward walk and plays idle.
		hero.Loot();
		Assert.True(Playing(hero, "idle") && !hero.Backward_Bool);
	}

	/// <summary>A patrolling guard, on a path through the points when given.</summary>
	static GameObject Guard (string name, params Vector3[] path)
	{
		var guard = Make(name);
		guard.tag = "Guard";
		// With points the guard gets a moving path through Mover; without them, a bare splineMove
		// whose enabled state tests can read.
		if (path.Length > 0) Mover(guard, path); else guard.AddComponent<splineMove>();
		Clips(guard, 1, "walk", "susp", "susp2", "alert", "down");
		return guard;
	}

	[Fact]
	public void PackageArmsTheCellAndTheDoorOpens ()
	{
		FPS_Controller hero = Hero();
		// The package and cell are built inactive and activated only once their fields are set.
		var package = Add<PackageScript>("Package", null, false);
		package.PackageObj = Make("PackageObj", null, false);
		package.Baton = Make("Baton", null, false);
		package.GP_Controls = Make("GP_Controls");
		package.FPS = hero.gameObject;
		package.Guards = new[] { Guard("Guard") };
		var cell = Add<OpenDoor>("Lockup_door", null, false);
		cell.enabled = false;
		cell.gameObject.AddComponent<Animator>().enabled = false;
		cell.FPS = hero.FPS_Model1;
		cell.ALP = Make("ALP", null, false);
		package.JailCell = cell.gameObject;
		package.gameObject.SetActive(true);
		cell.gameObject.SetActive(true);
		GameObject audios = Sounds("Audios", 4);
		Engine.Step();
		// On start the guard's mover and animation are off until the package is accepted.
		Assert.False(package.Guards[0].GetComponent<splineMove>().enabled || package.Guards[0].GetComponent<Animation>().enabled);
		hero.Forward_1();
		// Walking into the package shows it, hides the controls and stops the forward walk.
		Enter(package, hero.gameObject);
		Assert.True(package.PackageObj.activeSelf && !package.GP_Controls.activeSelf && !hero.Forward_Bool);
		package.OK();
		// After OK, the controls are back, the baton shows, the cell script is on, the hero is
		// marked out, the package hides and the guards move.
		Assert.True(package.GP_Controls.activeSelf && package.Baton.activeSelf && cell.enabled && hero.isOut && !package.gameObject.activeSelf);
		Assert.True(package.Guards[0].GetComponent<splineMove>().enabled && package.Guards[0].GetComponent<Animation>().enabled);

		// Opening the cell starts its Animator between 0.9 and 1.1 seconds and disables the door
		// script.
		Enter(cell, hero.gameObject);
		hero.Open();
		Engine.Run(0.9f);
		Assert.False(cell.GetComponent<Animator>().enabled);
		Engine.Run(0.2f);
		Assert.True(cell.GetComponent<Animator>().enabled && !cell.enabled);
		// Audio child 3 plays and child 0 stays silent; ALP shows within 5 more seconds.
		Assert.True(audios.transform.GetChild(3).GetComponent<AudioSource>().isPlaying);
		Assert.False(audios.transform.GetChild(0).GetComponent<AudioSource>().isPlaying);
		Engine.Run(5);
		Assert.True(cell.ALP.activeSelf);
	}

	/// <summary>A guard at z on the path, watching through its cone, with the hero at z 10.</summary>
	static GuardAlert Watcher (FPS_Controller hero, float z)
	{
		// The hero is marked out at z 10 with a knockout clip, and the guard is placed on the same
		// line at the given z.
		hero.isOut = true;
		hero.transform.position = new Vector3(0, 0, 10);
		Clips(hero.FPS_Model1, 1, "knockout");
		var guard = Guard("Guard");
		guard.transform.position = new Vector3(0, 0, z);
		guard.AddComponent<BoxCollider>();
		var alert = guard.AddComponent<GuardAlert>();
		alert.GuardCam = Make("GuardCam", null, false);
		alert.FOV_Cone = Add<FOV_Script>("FOV").gameObject;
		alert.FPS = hero.transform;
		alert.Hero = hero.FPS_Model1;
		alert.HeroDeathCam = Make("HeroDeathCam", null, false);
		alert.GP_Controls = Make("GP_Controls");
		alert.FailDialog = Make("GuardFailDialog", null, false);
		alert.Q_Mark = Make("Q_Mark", null, false);
		alert.MuzzleFlash = Make("MuzzleFlash", null, false);
		alert.Collider1 = Add<BoxCollider>("Collider1");
		alert.Collider2 = Add<BoxCollider>("Collider2");
		Sounds("GuardSound", 2);
		Sounds("Audios", 3);
		// One frame starts the guard, then the hero enters its cone.
		Engine.Step();
		Enter(alert.FOV_Cone.GetComponent<FOV_Script>(), hero.gameObject);
		return alert;
	}

	[Fact]
	public void GuardThatSeesThePlayerFailsTheLevel ()
	{
		FailScript fail = LevelFail();
		GuardAlert alert = Watcher(Hero(), 20);
		// Moved before the next frame, which then detects the hero at once: guard camera on,
		// controls and cone off.
		alert.transform.position = new Vector3(10, 0, 0);
		Engine.Step();
		Assert.True(alert.PlayerDetected && alert.GuardCam.activeSelf && !alert.GP_Controls.activeSelf && !alert.FOV_Cone.activeSelf);
		// After 2.1 seconds the death camera replaces the guard camera and time is slowed to 0.5.
		Engine.Run(2.1f);
		Assert.True(alert.HeroDeathCam.activeSelf && !alert.GuardCam.activeSelf);
		Assert.Equal(0.5f, Time.timeScale);
		// The death camera goes after 4.1 seconds, the guard's dialog shows 5 seconds later with
		// time back at 1, and 2.1 seconds after that the level fail dialog replaces it.
		Engine.Run(4.1f);
		Assert.False(alert.HeroDeathCam.activeSelf);
		Engine.Run(5);
		Assert.True(alert.FailDialog.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Engine.Run(2.1f);
		Assert.True(fail.FailDialog.activeSelf && !alert.FailDialog.activeSelf);
	}

	[Fact]
	public void NearGuardWaitsAndCoverBlocksTheView ()
	{
		// A guard one unit from the hero shows the question mark and plays susp2 but leaves the
		// controls on.
		GuardAlert alert = Watcher(Hero(), 9);
		Engine.Step();
		Assert.True(alert.Q_Mark.activeSelf && alert.GetComponent<Animation>().IsPlaying("susp2") && alert.GP_Controls.activeSelf);
		// The hero leaving the cone clears the mark within 3 seconds, and the guard walks again.
		alert.FOV_Cone.SendMessage("OnTriggerExit", alert.FPS.GetComponent<Collider>());
		Engine.Run(3);
		Assert.False(alert.Q_Mark.activeSelf || alert.PlayerDetected);
		Assert.True(alert.GetComponent<Animation>().IsPlaying("walk"));

		NewScene();
		// Staying in the cone past 3.1 seconds hides the controls.
		alert = Watcher(Hero(), 9);
		Engine.Run(3.1f);
		Assert.False(alert.GP_Controls.activeSelf);

		NewScene();
		// A collider at z 15, between the guard at 20 and the hero at 10, blocks detection, and
		// its name is logged.
		alert = Watcher(Hero(), 20);
		Add<BoxCollider>("Wall").transform.position = new Vector3(0, 0, 15);
		Engine.Step();
		Assert.False(alert.PlayerDetected);
		Assert.True(Logged("Item in the way: Wall"));
	}

	[Fact]
	public void GuardsGoDownAndTriggersPauseThem ()
	{
		FPS_Controller hero = Hero();
		GuardAlert alert = Watcher(hero, 9);
		// After the suspicion ends, the hero steps into the guard's own trigger to strike it.
		alert.FOV_Cone.SendMessage("OnTriggerExit", hero.GetComponent<Collider>());
		Engine.Run(3.1f);
		Enter(alert, hero.gameObject);
		hero.Hit();
		// A hit disables Collider1 and the cone by the next frame; 0.7 seconds later audio child 2
		// plays, the down clip runs and the body collider is off.
		Engine.Step();
		Assert.False(alert.Collider1.enabled || alert.FOV_Cone.activeSelf);
		Engine.Run(0.7f);
		Assert.True(GameObject.Find("Audios").transform.GetChild(2).GetComponent<AudioSource>().isPlaying);
		Assert.True(alert.GetComponent<Animation>().IsPlaying("down") && !alert.GetComponent<BoxCollider>().enabled);
		// The alert script is off a second later, and the guard is destroyed within 4 more
		// seconds.
		Engine.Run(1);
		Assert.False(alert.enabled);
		Engine.Run(4);
		Assert.True(alert == null);

		GameObject guard = Guard("Shot");
		var shot = guard.AddComponent<GuardAlert>();
		shot.FPS = hero.transform;
		shot.FOV_Cone = Add<FOV_Script>("Cone").gameObject;
		shot.Hero = hero.FPS_Model1;
		Engine.Step();
		var bullet = Make("Bullet");
		bullet.tag = "Bullet";
		Enter(shot.FOV_Cone.GetComponent<FOV_Script>(), hero.gameObject);
		// A Bullet-tagged object entering the guard knocks it down and clears detection even with
		// the hero in its cone, and the guard is gone by 4.1 seconds.
		Enter(shot, bullet);
		Engine.Step();
		Assert.True(guard.GetComponent<Animation>().IsPlaying("down") && !shot.PlayerDetected && !shot.FOV_Cone.activeSelf);
		Engine.Run(4.1f);
		Assert.True(guard == null);

		var trigger = Add<GuardTrigger>("GuardTrigger");
		GameObject walker = Guard("Walker", Vector3.zero, new Vector3(0, 0, 100)), next = Guard("Next", Vector3.zero, new Vector3(0, 0, 100));
		Engine.Step();
		// A guard entering the trigger plays susp and stops.
		Enter(trigger, walker);
		Assert.True(walker.GetComponent<Animation>().IsPlaying("susp"));
		Vector3 at = walker.transform.position;
		Engine.Run(1);
		// A second guard entering a second later does not extend the first one's pause: it stays
		// still until 4.9 seconds after its own entry and is walking and moving again by 5.1.
		Enter(trigger, next);
		Engine.Run(3.9f);
		Assert.Equal(at, walker.transform.position);
		Engine.Run(0.2f);
		Assert.True(walker.GetComponent<Animation>().IsPlaying("walk"));
		Engine.Step();
		Assert.NotEqual(at, walker.transform.position);
	}

	[Fact]
	public void SpotlightCatchesThePlayerAndKilledLightsShowTheNextCheck ()
	{
		FailScript fail = LevelFail();
		FPS_Controller hero = Hero();
		var spot = Add<SpotLight_Script>("Spot");
		spot.Obj = Make("Caught", null, false);
		spot.Controls = Make("Controls");
		spot.FPS = hero.gameObject;
		spot.isCamOn = true;
		hero.gameObject.AddComponent<splineMove>();
		Add<Camera>("TPC").enabled = false;
		Make("GunView");
		Engine.Step();
		hero.Forward_1();
		// Entering the light twice with the camera flag on stops the walk, removes the controls
		// and gun view, enables TPC and slows time to 0.33.
		Enter(spot, hero.gameObject);
		Enter(spot, hero.gameObject);
		Assert.False(hero.Forward_Bool || spot.Controls.activeSelf || GameObject.Find("GunView"));
		Assert.True(GameObject.Find("TPC").GetComponent<Camera>().enabled);
		Assert.Equal(0.33f, Time.timeScale);
		// The caught object shows by 2.2 seconds and the level fail dialog by 5.3, with one
		// failure counted despite the double entry.
		Engine.Run(2.2f);
		Assert.True(spot.Obj.activeSelf && !fail.FailDialog.activeSelf);
		Engine.Run(3.1f);
		Assert.True(fail.FailDialog.activeSelf);
		Assert.Equal(1, Fails());

		// The spotlight left time at 0.33; it is reset before the lights check.
		Time.timeScale = 1;
		var check = Add<LightsCheckScript>("LightsCheck", null, false);
		var lights = new[] { Add<FloodLight>("Flood1"), Add<FloodLight>("Flood2") };
		foreach (FloodLight light in lights) { light.SpotLightMesh = Make("Mesh"); light.gameObject.AddComponent<Animator>(); }
		check.Light1 = lights[0].gameObject;
		check.Light2 = lights[1].gameObject;
		check.TG1_Arrow = Make("Arrow1", null, false);
		check.TG2_Arrow = Make("Arrow2", null, false);
		check.TG1_Check = Make("TG1_Check", null, false);
		check.SpotLightFailD = Make("SpotLightFail", null, false);
		check.gameObject.SetActive(true);
		// One killed light hides its mesh and stops its animator but does not complete the check.
		lights[0].KillLight();
		Engine.Step();
		Assert.False(check.TG1_Check.activeSelf || lights[0].SpotLightMesh.activeSelf || lights[0].GetComponent<Animator>().enabled);
		// With both killed, the TG1 check and both arrows show, Complete is set and the check
		// switches itself off.
		lights[1].KillLight();
		Engine.Step();
		Assert.True(check.TG1_Check.activeSelf && check.TG1_Arrow.activeSelf && check.TG2_Arrow.activeSelf && check.Complete);
		Assert.False(check.gameObject.activeSelf);
		// Reactivated with a light alive and the TG2 arrow destroyed, the check shows its fail
		// object within 2.9 seconds while the count stays at the spotlight's 1.
		check.gameObject.SetActive(true);
		lights[1].killed = false;
		Object.Destroy(check.TG2_Arrow);
		Engine.Run(2.9f);
		Assert.True(check.SpotLightFailD.activeSelf);
		Assert.Equal(1, Fails());
		// The level failure is counted 3 seconds later, making 2.
		Engine.Run(3);
		Assert.Equal(2, Fails());
	}

	[Fact]
	public void TowerGuardsDownShowTheGroundArrows ()
	{
		FailScript fail = LevelFail();
		var check = Add<TG1CheckScript>("TG1Check", null, false);
		check.TG1 = Make("TG1");
		check.TG2 = Make("TG2");
		check.Ground1_Arrow = Make("Ground1", null, false);
		check.Ground2_Arrow = Make("Ground2", null, false);
		check.DownGuardsCheck = Make("DownGuardsCheck", null, false);
		check.TowerGuardFailD = Make("TowerGuardFail", null, false);
		check.gameObject.SetActive(true);
		// One tower guard destroyed leaves the next check hidden.
		Object.Destroy(check.TG1);
		Engine.Run(1);
		Assert.False(check.DownGuardsCheck.activeSelf);
		// With both gone, the down-guards check and both ground arrows show, and this check
		// switches off.
		Object.Destroy(check.TG2);
		Engine.Run(0.1f);
		Assert.True(check.DownGuardsCheck.activeSelf && check.Ground1_Arrow.activeSelf && check.Ground2_Arrow.activeSelf);
		Assert.False(check.gameObject.activeSelf);

		// A live TG1 with the second ground arrow destroyed shows the tower guard fail object
		// within 0.1 seconds and the level fail dialog within 3.
		var down = check.DownGuardsCheck.AddComponent<DownGuardsCheckScript>();
		down.TG1 = Make("Guard1");
		down.Ground1_Arrow = check.Ground1_Arrow;
		down.Ground2_Arrow = check.Ground2_Arrow;
		down.TowerGuardFailD = check.TowerGuardFailD;
		Object.Destroy(down.Ground2_Arrow);
		Engine.Run(0.1f);
		Assert.True(down.TowerGuardFailD.activeSelf);
		Engine.Run(3);
		Assert.True(fail.FailDialog.activeSelf);
		Assert.Equal(1, Fails());
	}

	/// <summary>The running prisoner on his path, with his mover off until FPS_Runner starts it.</summary>
	static GameObject Runner ()
	{
		// Mover and FPS_Runner both start disabled; Wait is 2 seconds, and FPS points at the
		// runner itself.
		var runner = Make("Runner");
		Mover(runner, Vector3.zero, new Vector3(0, 0, 100)).enabled = false;
		var run = runner.AddComponent<FPS_Runner>();
		run.enabled = false;
		run.Wait = 2;
		run.FPS = runner;
		return runner;
	}

	[Fact]
	public void IntroHandsOverAndTheRunnerWaitsAtEachBox ()
	{
		FailScript fail = LevelFail();
		GameObject runner = Runner();
		var intro = Add<IntroCamScript>("IntroCam");
		intro.Sniper = Make("Sniper", null, false);
		intro.Objective = Make("Objective", null, false);
		intro.Skip = Make("Skip", null, false);
		intro.FPS_Prisoner = runner;
		// The intro hands over between 13.4 and 13.6 seconds: sniper, objective and skip show, and
		// the intro camera object switches off.
		Engine.Run(13.4f);
		Assert.False(intro.Sniper.activeSelf);
		Engine.Run(0.2f);
		Assert.True(intro.Sniper.activeSelf && intro.Objective.activeSelf && intro.Skip.activeSelf && !intro.gameObject.activeSelf);
		// The runner's mover starts between 1.9 and 2.1 seconds later, in line with Wait 2.
		Engine.Run(1.9f);
		Assert.False(runner.GetComponent<splineMove>().enabled);
		Engine.Run(0.2f);
		Assert.True(runner.GetComponent<splineMove>().enabled);

		var box = Add<PrisonerTrigger>("Box");
		box.FPS = runner;
		box.Enemies = new[] { Make("BoxGuard") };
		box.FailTime = 5;
		// Entering a box while its guard is alive holds the runner in place.
		Enter(box, runner);
		Vector3 at = runner.transform.position;
		Engine.Run(4);
		Assert.Equal(at, runner.transform.position);
		// Destroying the guard lets the runner move again within 2 seconds, with no failure.
		Object.Destroy(box.Enemies[0]);
		Engine.Run(2);
		Assert.NotEqual(at, runner.transform.position);
		Assert.Equal(0, Fails());
		// A live guard on re-entry fails the level once FailTime 5 has passed.
		box.Enemies[0] = Make("Late");
		Enter(box, runner);
		Engine.Run(5.1f);
		Assert.True(fail.FailDialog.activeSelf);
	}

	[Fact]
	public void AllDeadLetsTheRunnerSprintAndAShotRunnerFails ()
	{
		FailScript fail = LevelFail();
		GameObject runner = Runner();
		runner.GetComponent<splineMove>().enabled = true;
		var all = Add<AllKillScript>("AllKill");
		all.Enemies = new[] { Make("Enemy") };
		// One flag for the single trigger box.
		all.AllKilledBoxes = new bool[1];
		all.FPS = runner;
		all.FPS_hero = Make("Hero");
		Clips(all.FPS_hero, 1, "walk");
		var box = Add<PrisonerTrigger>("Box");
		box.FPS = runner;
		box.Enemies = all.Enemies;
		box.FailTime = 5;
		all.TriggerBoxes = new[] { box.gameObject };
		all.Scope = Add<Animator>("Scope").gameObject;
		all.GP_Controls = Make("GP_Controls");
		all.skip = Make("Skip");
		all.RedLight = Make("RedLight", null, false);
		// GP, GunView and a disabled HeadCam exist so the asserts can see them removed or enabled.
		Make("GP");
		Sounds("Audios", 1);
		Add<Camera>("HeadCam").enabled = false;
		Make("GunView");
		Engine.Step();
		// With the box entered and its only enemy destroyed, the box, GP, gun view, scope and
		// controls go, the red light and the first audio start, and the runner sprints at speed 9
		// with the hero's walk clip at 2.
		Enter(box, runner);
		Object.Destroy(all.Enemies[0]);
		Engine.Run(0.1f);
		Assert.False(box.gameObject.activeSelf || GameObject.Find("GP") || GameObject.Find("GunView") || all.Scope.activeSelf || all.GP_Controls.activeSelf);
		Assert.True(all.RedLight.activeSelf && GameObject.Find("Audios").transform.GetChild(0).GetComponent<AudioSource>().isPlaying);
		Assert.True(GameObject.Find("HeadCam").GetComponent<Camera>().enabled && all.FPS_hero.GetComponent<Animation>().IsPlaying("walk"));
		Assert.Equal((9f, 2f), (runner.GetComponent<splineMove>().speed, all.FPS_hero.GetComponent<Animation>()["walk"].speed));
		// Six seconds pass with no failure and no error logged.
		Engine.Run(6);
		Assert.False(fail.FailDialog.activeSelf || Logged("Error"));
		// Skip hides its own button.
		all.OnSkip();
		Assert.False(all.skip.activeSelf);

		// A watch script with one living enemy is active while the runner is shot.
		var allKill = Add<NewAllKill>("Watch", null, false);
		allKill.Enemy = new[] { Add<Animation>("Alive").gameObject };
		allKill.gameFailText = Add<Text>("FailText");
		allKill.gameObject.SetActive(true);
		var shotTrigger = runner.AddComponent<NotRunningPrison>();
		var bullet = Make("Bullet");
		bullet.tag = "Bullet";
		Engine.Step();
		// A bullet hitting the runner fails the level between 4.9 and 5.1 seconds later.
		Enter(shotTrigger, bullet);
		Engine.Run(4.9f);
		Assert.False(fail.FailDialog.activeSelf);
		Engine.Run(0.2f);
		Assert.True(fail.FailDialog.activeSelf);
	}
}
