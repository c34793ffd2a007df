/*
 * Plays the sniper level through its scripts in all four modes: setup, the intro camera with OK or
 * skip, how enemies start, gun magazines, firing and zoom, shots and the bullet camera, completion
 * and saved progress, failing, pausing and reactions to kills. Play rebuilds the whole scene for
 * each case, so one fact can run several modes in a row. Timings are checked by running the engine
 * clock to just before and just after the expected moment.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using SWS;
using Xunit;

public class SniperLevelTests : SniperLevel
{
	const string Career = "career", Stealth = "stealth", Assault = "assault", OneShot = "oneshot";

	/// <summary>A new scene of the level in the mode, loaded and past its first frame.</summary>
	void Play (string mode, int level, int prisonerCount = 2)
	{
		// NewScene resets the flags, so the level and flags are set after it and before
		// BuildLevel, which reads them to choose allKill's start camera; Step runs the first
		// frame.
		NewScene();
		PlayerPrefs.SetInt("levelNumber", level);
		SniperGamesConstant.isStealthMode = mode == Stealth;
		arbazstaticclass.assaultmode = mode == Assault;
		arbazstaticclass.oneShotOneKillMode = mode == OneShot;
		BuildLevel(prisonerCount);
		Engine.Step();
	}

	static GameObject[] Active (GameObject[] objects)
	{
		return objects.Where(o => o.activeSelf).ToArray();
	}

	[Fact]
	public void LevelSetupPerMode ()
	{
		// Career level 2 shows only levels[1], places the sniper on spawn point 1 at (1, 5, 0) and
		// shows the people object, with no night light and no rain.
		Play(Career, 2);
		Assert.Equal(new[] { game.levels[1] }, Active(game.levels));
		Assert.Equal(game.spawnPoints[1].transform.position, sniper.transform.position);
		Assert.Equal(1.0133333f, game.DirectionalLight.GetComponent<Light>().color.r);
		Assert.StartsWith("Neutralize the prisoners who are fighting", game.objectiveText.text);
		Assert.True(game.peapleLevel2.activeSelf);
		Assert.False(game.NightLight.activeSelf || game.Rain.activeSelf);
		// Stealth turns on the night light and the FPS camera's skybox; stealth level 3 adds rain
		// and has its own objective text.
		Play(Stealth, 1);
		Assert.Equal(new[] { game.levelsStealth[0] }, Active(game.levelsStealth));
		Assert.True(game.NightLight.activeSelf && game.FPSCamera.GetComponent<Skybox>().enabled);
		Assert.StartsWith("Prisoners are trying to escape in the dead of the night", game.objectiveText.text);
		Play(Stealth, 3);
		Assert.True(game.Rain.activeSelf);
		Assert.StartsWith("Escapees are trying to use the rain", game.objectiveText.text);
		// Assault uses its own array and hides every career level; level 22 uses the career array,
		// as Cam does, and hides the free-mode objects.
		Play(Assault, 2);
		Assert.Equal(new[] { game.levelsAssault[1] }, Active(game.levelsAssault));
		Assert.Empty(Active(game.levels));
		Assert.True(game.NightLight.activeSelf);
		Assert.StartsWith("Prisoners are trying to escape in the dead", game.objectiveText.text);
		Play(Assault, 22);
		Assert.Equal(new[] { game.levels[21] }, Active(game.levels));
		Assert.False(game.FreeModeAssultThingsToHide.activeSelf);
		// One-shot level 4 hides the skip button and sets a fixed objective, and no case in this
		// fact logs a high-score lookup.
		Play(OneShot, 4);
		Assert.Equal(new[] { game.levelsOneShotOneKill[3] }, Active(game.levelsOneShotOneKill));
		Assert.False(game.skipButton.activeSelf);
		Assert.Equal("Stop the Bomber from entering the Jail Premises!", game.objectiveText.text);
		Assert.False(Logged("GetHighScore"));
	}

	[Fact]
	public void IntroShowsObjectiveAndOkStartsTheLevel ()
	{
		Play(Career, 1);
		StartCamScript cam = Cam(1);
		cam.isHealth = true;
		cam.HealthBar = Add<Image>("Health");
		cam.HealthBar.fillAmount = 0.2f;
		// With CamLength 3 from Levels, the objective must stay hidden through 3.9 s and show by
		// 4.1 s.
		Engine.Run(3.9f);
		Assert.False(objective.activeSelf);
		Engine.Run(0.2f);
		Assert.True(objective.activeSelf);
		// OK hides the objective and the intro camera, starts every prisoner's path and the level
		// light, and shows the sniper and controls. With isHealth set, it also refills the health
		// bar from 0.2 to 1.
		game.okButtonClicked();
		Assert.False(objective.activeSelf || cam.gameObject.activeSelf);
		Assert.True(prisoners.All(p => p.GetComponent<splineMove>().enabled) && cam.lights[0].activeSelf);
		Assert.True(sniper.activeSelf && controls.activeSelf);
		Assert.Equal(1f, cam.HealthBar.fillAmount);

		Play(Career, 21);
		PlayerPrefs.SetInt("bestScoreInEasyMode", 100);
		// Skip on career level 21 shows the objective at once and stops the intro animator. The
		// kill target, read from totalKills after its first character, must fall in 300..499, and
		// the objective must name currentName with that score.
		game.skipButtonClicked();
		Assert.True(objective.activeSelf && !game.skipButton.activeSelf);
		Assert.False(Cam(21).GetComponent<Animator>().enabled);
		int target = int.Parse(game.totalKills.text.Substring(1));
		Assert.InRange(target, 300, 499);
		Assert.Contains(GamePlayScript.currentName + " Whose Score is " + target, game.objectiveText.text);
		game.okButtonClicked();
		Engine.Run(5);
		Assert.False(objective.activeSelf);
		Play(Stealth, 2);
		game.skipButtonClicked();
		Assert.False(Cam(2).GetComponent<Animator>().enabled);
	}

	[Fact]
	public void EnemiesStartAsEachModeAndLevelSays ()
	{
		// Career level 2 starts no paths and no light on OK, and career level 4 moves the
		// prisoners from legacy Animation to the Animator.
		Play(Career, 2);
		game.okButtonClicked();
		Assert.False(prisoners.Any(p => p.GetComponent<splineMove>().enabled) || Cam(2).lights[0].activeSelf);
		Play(Career, 4);
		game.okButtonClicked();
		Assert.True(prisoners.All(p => p.GetComponent<Animator>().enabled && !p.GetComponent<Animation>().enabled));
		Play(Stealth, 4);
		// The Sneak clip has to exist before OK, which plays it while starting prisoner 0's path.
		prisoners[0].GetComponent<Animation>().AddClip("Sneak", 1);
		game.okButtonClicked();
		Assert.True(prisoners[0].GetComponent<splineMove>().enabled && prisoners[0].GetComponent<Animation>().IsPlaying("Sneak"));
		Play(Assault, 10);
		// Assault level 10 enables the navigation scripts instead of the spline path; the scripts
		// are added disabled so the test can see OK enable them.
		prisoners[0].AddComponent<navtest>().enabled = false;
		prisoners[1].AddComponent<navtest>().enabled = false;
		prisoners[0].AddComponent<navenemyfire>().enabled = false;
		game.okButtonClicked();
		Assert.True(prisoners[0].GetComponent<navtest>().enabled && prisoners[0].GetComponent<navenemyfire>().enabled);
		Assert.False(prisoners[0].GetComponent<splineMove>().enabled);
		Play(OneShot, 4);
		// One-shot level 4 removes the Barrels object and hides the intro camera. It also moves
		// the object named prisoner_T_01_Bomber to the first point of its path, (-5, 0, 30), which
		// is prisoner 0's path.
		Make("Barrels");
		Add<splineMove>("prisoner_T_01_Bomber").pathContainer = prisoners[0].GetComponent<splineMove>().pathContainer;
		game.okButtonClicked();
		Assert.True(GameObject.Find("Barrels") == null && !Cam(4).gameObject.activeSelf);
		Assert.Equal(new Vector3(-5, 0, 30), GameObject.Find("prisoner_T_01_Bomber").transform.position);
	}

	[Fact]
	public void GunsSetTheirMagazineAndFollowTheRounds ()
	{
		// Each tuple holds the script type, the gun number and magazine size it must write to
		// arbazstaticclass, and the one fire button it leaves active.
		foreach (var kind in new[] { (typeof(gun1), 1, 5, "fire2"), (typeof(gun3), 3, 10, "fire3"), (typeof(gun3bullets), 1, 3, "fire1") })
		{
			NewScene();
			// The holder stays inactive until reflection has set every field, so the script's
			// start-up sees them; gun3 keeps its round icons in bullets3.
			var holder = Make("Guns", null, false);
			var script = holder.AddComponent(kind.Item1);
			var icons = Many("Round", 10, false);
			foreach (string field in new[] { "fire1", "fire2", "fire3", "zoomoff", "zoomwalabutton" })
				script.GetType().GetField(field).SetValue(script, Make(field));
			script.GetType().GetField(kind.Item1 == typeof(gun3) ? "bullets3" : "bullets").SetValue(script, icons);
			holder.SetActive(true);
			var shooter = Add<Gun>("Gun");
			Engine.Step();
			Assert.Equal((kind.Item2, kind.Item3), (arbazstaticclass.gun, arbazstaticclass.bullets));
			Assert.Equal(new[] { kind.Item4 }, new[] { "fire1", "fire2", "fire3" }.Where(f => GameObject.Find(f) != null));
			Assert.Equal(kind.Item3, icons.Count(i => i.activeSelf));
			// Two shots must hide the first two icons of the magazine; for a magazine of 3 the
			// icons read hidden, hidden, shown.
			shooter.Shoot();
			shooter.Shoot();
			Engine.Step();
			Assert.Equal(Enumerable.Range(0, kind.Item3).Select(i => i >= 2), icons.Take(kind.Item3).Select(i => i.activeSelf));
			// zoomoffreload hides both zoom buttons, sirfzoomwalabutton keeps zoomoff hidden, and
			// zoomonreload shows it again.
			holder.SendMessage("zoomoffreload");
			Assert.Null(GameObject.Find("zoomoff") ?? GameObject.Find("zoomwalabutton"));
			holder.SendMessage("sirfzoomwalabutton");
			Assert.Null(GameObject.Find("zoomoff"));
			holder.SendMessage("zoomonreload");
			Assert.NotNull(GameObject.Find("zoomoff"));
		}
	}

	[Fact]
	public void SniperControlsFireZoomAndAim ()
	{
		Play(Career, 1);
		game.okButtonClicked();
		// Fire uses a round (5 to 4), hides the fire button and starts the scope animator. In
		// career mode the button returns between 1.98 s and 2.02 s, and in assault mode within
		// 0.04 s.
		gunControl.Minus_Count = 4;
		gunControl.Fire();
		Assert.False(gunControl.FireButton.GetComponent<Image>().enabled);
		Assert.Equal(4, arbazstaticclass.bullets);
		Assert.True(scope.GetComponent<Animator>().enabled);
		Engine.Run(1.98f);
		Assert.False(scope.GetComponent<Animator>().enabled || gunControl.FireButton.GetComponent<Image>().enabled);
		Engine.Run(0.04f);
		Assert.True(gunControl.FireButton.GetComponent<Image>().enabled);
		arbazstaticclass.assaultmode = true;
		gunControl.Fire();
		Engine.Run(0.04f);
		Assert.True(gunControl.FireButton.GetComponent<Image>().enabled);

		var move = sniper.GetComponent<MoveAround>();
		gunControl.Zoom();
		Engine.Step();
		Assert.True(scope.activeSelf && gunControl.Zoom_In.activeSelf && gunControl.Zoom_Out.activeSelf);
		Assert.Equal(0.8f, move.touchSpeed);
		// ZoomIn stops at 4, so five taps give (4, 0, 4). Touch speed follows the zoom level: 0.05
		// at 4, 0.2 at 3 and 0.4 at 1.
		for (int i = 0; i < 5; i++) gunControl.ZoomIn();
		Engine.Step();
		Assert.Equal((4, 0, 4), (gunControl.Plus_Count, gunControl.Minus_Count, gun.IndexZoom));
		Assert.Equal(0.05f, move.touchSpeed);
		gunControl.ZoomOut();
		Engine.Step();
		Assert.Equal(0.2f, move.touchSpeed);
		for (int i = 0; i < 2; i++) gunControl.ZoomOut();
		Engine.Step();
		Assert.Equal(0.4f, move.touchSpeed);
		// ZoomOut stops at 0 in the same way, leaving (0, 4, 0).
		for (int i = 0; i < 3; i++) gunControl.ZoomOut();
		Assert.Equal((0, 4, 0), (gunControl.Plus_Count, gunControl.Minus_Count, gun.IndexZoom));
		// A second Zoom hides the scope and zoom buttons and puts the counts back to (0, 4, 0),
		// even after a ZoomIn.
		gunControl.ZoomIn();
		gunControl.Zoom();
		Engine.Step();
		Assert.False(scope.activeSelf || gunControl.Zoom_In.activeSelf);
		Assert.Equal((0, 4, 0), (gunControl.Plus_Count, gunControl.Minus_Count, gun.IndexZoom));

		// A drag low on the screen, at y 50, must not move the sniper. The same drag at y 320
		// moves him around prisoner 0 and keeps his distance to it to one decimal place.
		Vector3 start = sniper.transform.position;
		foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Moved })
		{
			Input.touches.Add(new Touch { position = new Vector2(480, 50), deltaPosition = new Vector2(10, 0), phase = phase });
			Engine.Step();
		}
		Assert.Equal(start, sniper.transform.position);
		foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Moved })
		{
			Input.touches.Add(new Touch { position = new Vector2(480, 320), deltaPosition = new Vector2(10, 0), phase = phase });
			Engine.Step();
		}
		Assert.NotEqual(start, sniper.transform.position);
		Assert.Equal(Vector3.Distance(start, prisoners[0].transform.position), Vector3.Distance(sniper.transform.position, prisoners[0].transform.position), 1);
		Engine.Run(20);
		Assert.Equal(2, Engine.Log.Count(line => line.Contains("HideBanner")));
	}

	[Fact]
	public void ShotKillsAndTheBulletCameraGivesTheViewBack ()
	{
		Play(Career, 1);
		game.okButtonClicked();
		var bullet = Engine.Prefab("Bullet");
		bullet.AddComponent<AS_Bullet>();
		var bulletCam = new GameObject("BulletCam");
		bulletCam.transform.parent = bullet.transform;
		bulletCam.AddComponent<LookAtHuman>();
		var ragdoll = Engine.Prefab("HumanRagdoll");
		ragdoll.AddComponent<CustomRagDoll>();
		gun.Bullets = bullet;
		gun.BulletHitGround = Engine.Prefab("BulletHitGround");
		gun.Controls = controls;
		gun.Scope = scope;
		gun.GunCam = Add<Camera>("GunCam").gameObject;
		gun.GunCam.GetComponent<Camera>().enabled = false;
		// At 150 hp one hit leaves 50, so the second shot kills.
		prisoners[0].GetComponent<DamageManager>().hp = 150;
		prisoners[0].GetComponent<DamageManager>().DeadReplacement = ragdoll;
		Shoot(prisoners[0]);
		Engine.Step();
		Assert.Equal(50, prisoners[0].GetComponent<DamageManager>().hp);
		Engine.Run(3);
		Shoot(prisoners[0]);
		// Controls, scope and gun camera are turned off and time is set to 0.2, so the test can
		// see the bullet camera's end restore them between 4.7 s and 5.1 s, with time back at 1.
		controls.SetActive(false);
		scope.SetActive(false);
		gun.GunCam.SetActive(false);
		Time.timeScale = 0.2f;
		Engine.Step();
		Assert.True(prisoners[0] == null);
		var body = GameObject.Find("HumanRagdoll(Clone)");
		// One frame after the ragdoll appears, the bullet's camera child must face it; the ragdoll
		// is gone by 9.1 s after the kill.
		Engine.Step();
		Transform watcher = GameObject.Find("BulletCam").transform;
		Assert.Equal(0f, Vector3.Distance((body.transform.position - watcher.position).normalized, watcher.forward), 3);
		Engine.Run(4.7f);
		Assert.False(controls.activeSelf);
		Engine.Run(0.4f);
		Assert.True(controls.activeSelf && scope.activeSelf && gun.GunCam.GetComponent<Camera>().enabled);
		Assert.Equal(1f, Time.timeScale);
		Engine.Run(4);
		Assert.Null(GameObject.Find("HumanRagdoll(Clone)"));

		// A shot pitched 60 degrees down hits the ground box. Two frames later time runs at 0.5,
		// and by 2.1 s the controls are back and time is at 1.
		var ground = Add<BoxCollider>("Ground");
		ground.transform.position = new Vector3(0, 0, 20);
		ground.size = new Vector3(100, 1, 100);
		gun.transform.eulerAngles = new Vector3(60, 0, 0);
		gunControl.Fire();
		controls.SetActive(false);
		Engine.Step();
		Engine.Step();
		Assert.Equal(0.5f, Time.timeScale);
		Engine.Run(2.1f);
		Assert.True(controls.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Shoot(prisoners[1]);
		Engine.Run(2);
		Assert.False(Logged("Error"));
	}

	[Fact]
	public void AllKilledCompletesTheLevel ()
	{
		Play(Career, 5);
		var police = Add<splineMove>("Police");
		police.gameObject.AddComponent<Animation>().AddClip("Crowd_B", 1);
		// The police object stands in for the level's Humans, which must start Crowd_B once both
		// prisoners are destroyed.
		Cam(5).Humans = new[] { police.gameObject };
		PlayerPrefs.SetInt("LevelCompleted", 5);
		game.okButtonClicked();
		// Destroy takes effect at the end of a frame, so the second step gives the level a frame
		// to see the prisoners gone.
		Object.Destroy(prisoners[0]);
		Object.Destroy(prisoners[1]);
		Engine.Step();
		Engine.Step();
		Assert.True(police.GetComponent<Animation>().IsPlaying("Crowd_B"));
		// The complete dialog appears between 1.9 s and 2.1 s, hides controls and GP, and raises
		// LevelCompleted from 5 to 6.
		Engine.Run(1.9f);
		Assert.False(complete.CompleteDialog.activeSelf);
		Engine.Run(0.2f);
		Assert.True(complete.CompleteDialog.activeSelf);
		Assert.False(controls.activeSelf || gp.activeSelf);
		Assert.Equal(6, PlayerPrefs.GetInt("LevelCompleted"));
		// Next requests gunSelection between 0.9 s and 1.1 s and stores 6 as the next levelNumber.
		complete.Next();
		Engine.Run(0.9f);
		Assert.Null(Application.requestedLevel);
		Engine.Run(0.2f);
		Assert.Equal("gunSelection", Application.requestedLevel);
		Assert.Equal(6, PlayerPrefs.GetInt("levelNumber"));
	}

	/// <summary>Completes level in mode with saved progress, then taps Next; returns the saved progress.</summary>
	int Complete (string mode, int level, string key, int saved)
	{
		// The saved progress is set after Play. The 1.1 s run lets Next's scene request happen
		// before the value is read back.
		Play(mode, level);
		PlayerPrefs.SetInt(key, saved);
		complete.CompleteCall();
		complete.Next();
		Engine.Run(1.1f);
		return PlayerPrefs.GetInt(key);
	}

	[Fact]
	public void ProgressCapsWrapsAdsAndAchievements ()
	{
		// Level 2 with 2 saved stores 3 and unlocks achievement_1; level 3 with 5 saved leaves 5
		// and unlocks nothing.
		Assert.Equal(3, Complete(Career, 2, "LevelCompleted", 2));
		Assert.True(Logged("unlockAchievement achievement_1"));
		Assert.Equal(5, Complete(Career, 3, "LevelCompleted", 5));
		Assert.False(Logged("unlockAchievement"));
		Assert.Equal(18, Complete(Career, 17, "LevelCompleted", 17));
		Assert.True(Logged("unlockAchievement achievement_5"));
		// After career level 20 the next levelNumber is 1, and assault and one-shot completions
		// request "gunSelection 1" instead.
		Complete(Career, 20, "LevelCompleted", 20);
		Assert.Equal((1, "gunSelection"), (PlayerPrefs.GetInt("levelNumber"), Application.requestedLevel));
		Assert.Equal(5, Complete(Stealth, 5, "StealthLevelCompleted", 5));
		Assert.Equal((1, "gunSelection"), (PlayerPrefs.GetInt("levelNumber"), Application.requestedLevel));
		Assert.Equal(8, Complete(Assault, 13, "AssaultLevelCompleted", 13));
		Assert.Equal((1, "gunSelection 1"), (PlayerPrefs.GetInt("levelNumber"), Application.requestedLevel));
		Assert.Equal(4, Complete(OneShot, 4, "OneShotOneKillLevelCompleted", 4));
		Assert.Equal((1, "gunSelection 1"), (PlayerPrefs.GetInt("levelNumber"), Application.requestedLevel));
		// CompleteCall runs twice in one scene: the first logs no ad, and the second logs ShowAd
		// 2.
		Play(OneShot, 3);
		PlayerPrefs.SetInt("OneShotOneKillLevelCompleted", 1);
		complete.CompleteCall();
		Assert.Equal(1, PlayerPrefs.GetInt("OneShotOneKillLevelCompleted"));
		Engine.Run(1.1f);
		Assert.False(Logged("ShowAd"));
		complete.CompleteCall();
		Engine.Run(1.1f);
		Assert.True(Logged("ShowAd 2"));
		// Restart requests the loaded level by its number, and MainMenu requests MainMenu.
		complete.Restart();
		Application.loadedLevel = 4;
		Engine.Run(1.1f);
		Assert.Equal("4", Application.requestedLevel);
		complete.MainMenu();
		Engine.Run(1.1f);
		Assert.Equal("MainMenu", Application.requestedLevel);
	}

	[Fact]
	public void EnemyReachingTheTriggerFailsTheLevel ()
	{
		Play(Career, 1);
		game.okButtonClicked();
		Engine.Step();
		PlayerPrefs.SetInt("KilledInnocent", 1);
		// A prisoner entering the NewAllKill trigger stops every run animation and hides the
		// controls and scope at once. The fail dialog shows on the next frame, when prisoner 1
		// must not have moved, and KilledInnocent picks the wrong-prisoner message.
		Enter(allKill, prisoners[0]);
		Assert.True(prisoners.All(p => !p.GetComponent<Animation>().IsPlaying("run")) && !controls.activeSelf && !scope.activeSelf);
		Vector3 at = prisoners[1].transform.position;
		Engine.Step();
		Assert.True(fail.FailDialog.activeSelf);
		Assert.Equal(at, prisoners[1].transform.position);
		Assert.Equal("Oh no! You killed the wrong prisoner", allKill.gameFailText.text);
		Engine.Run(1.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("AdsF"));
		Assert.False(Logged("ShowAd"));
		Application.loadedLevel = 4;
		fail.Restart();
		Engine.Run(1.1f);
		Assert.Equal("4", Application.requestedLevel);
		// Fail's MainMenu requests level "0" and shows the Loading object it shares with complete.
		fail.MainMenu();
		Engine.Run(1.1f);
		Assert.Equal("0", Application.requestedLevel);
		Assert.True(complete.Loading.activeSelf);
	}

	[Fact]
	public void GameOverFlagOrBomberFailsWithItsMessage ()
	{
		Play(OneShot, 4);
		// With AdsF at 2 and gameOver set, the level fails within 1.1 s, shows the bomber message
		// and logs ShowAd 2.
		PlayerPrefs.SetInt("AdsF", 2);
		PlayerPrefs.SetInt("gameOver", 1);
		Engine.Run(1.1f);
		Assert.True(fail.FailDialog.activeSelf);
		Assert.Equal("Oh no! The Sucider has Entered the Jail!", allKill.gameFailText.text);
		Assert.True(Logged("ShowAd 2"));
	}

	[Fact]
	public void PauseAndResume ()
	{
		var pause = Add<PauseScript>("Pause", Add<AudioSource>("PauseMenu").gameObject);
		pause.Loading = Make("Loading", null, false);
		var canvas = Add<Canvas>("Canvas");
		var controls = Make("Controls");
		Engine.Step();
		// Pause hides the controls, sets the time scale to 0.000001, plays the parent's
		// AudioSource, switches the canvas to screen-space camera and logs ShowAd 3. Resume undoes
		// each of these and hides the pause object.
		pause.PauseButtonClick();
		Assert.False(controls.activeSelf);
		Assert.Equal(0.000001f, Time.timeScale);
		Assert.True(pause.transform.root.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(RenderMode.ScreenSpaceCamera, canvas.renderMode);
		Assert.True(Logged("ShowAd 3"));
		pause.ResumeButtonClick();
		Assert.True(controls.activeSelf && !pause.gameObject.activeSelf);
		Assert.Equal((1f, RenderMode.ScreenSpaceOverlay), (Time.timeScale, canvas.renderMode));
		pause.gameObject.SetActive(true);
		pause.RestartButtonClick();
		Application.loadedLevel = 3;
		Engine.Run(1.1f);
		Assert.True(pause.Loading.activeSelf);
		Assert.Equal("3", Application.requestedLevel);
		pause.MainMenuButtonClick();
		Engine.Run(1.1f);
		Assert.Equal("MainMenu", Application.requestedLevel);
	}

	[Fact]
	public void LevelReactionsToAKill ()
	{
		Play(Career, 2);
		// Killing prisoner 0 on career level 2 moves prisoner 1 from legacy Animation to the
		// Animator at speed 0.5, with its path running.
		Object.Destroy(prisoners[0]);
		Engine.Step();
		Engine.Step();
		Assert.False(prisoners[1].GetComponent<Animation>().enabled);
		Assert.True(prisoners[1].GetComponent<splineMove>().enabled && prisoners[1].GetComponent<Animator>().enabled);
		Assert.Equal(0.5f, prisoners[1].GetComponent<Animator>().speed);
		// On level 7 with four prisoners, killing one sets the other three to Animator speed 0.7.
		Play(Career, 7, 4);
		Object.Destroy(prisoners[2]);
		Engine.Step();
		Engine.Step();
		Assert.Equal(new[] { 0.7f, 0.7f, 0.7f }, new[] { 0, 1, 3 }.Select(i => prisoners[i].GetComponent<Animator>().speed));
		// On level 15 the hostages are the intro camera's Humans. Killing prisoner 1 frees only
		// hostage 3, and killing prisoner 0 then frees hostage 0.
		Play(Career, 15);
		var hostages = Many("Hostage", 4);
		foreach (GameObject h in hostages)
		{
			h.AddComponent<splineMove>();
			h.AddComponent<Animation>().AddClip("hostage_free", 1);
		}
		Cam(15).Humans = hostages;
		Object.Destroy(prisoners[1]);
		Engine.Step();
		Engine.Step();
		Assert.Equal(new[] { false, false, false, true }, hostages.Select(h => h.GetComponent<Animation>().IsPlaying("hostage_free")));
		Object.Destroy(prisoners[0]);
		Engine.Step();
		Engine.Step();
		Assert.True(hostages[0].GetComponent<Animation>().IsPlaying("hostage_free"));
	}
}
