// Plays the engine's part for career level 1: builds the objects the level's scene would hold, taps
// OK, aims the gun at each prisoner in turn and taps Fire, runs frames, and prints what the game
// logged and the saved progress.
using System;
using UnityEngine;
using UnityEngine.UI;
using SWS;

static class Program
{
	/// <summary>
	/// Builds a named object in the scene, gives it a parent when one is passed, and then sets
	/// whether it is active. When an object is made inactive here, Awake and OnEnable of the
	/// components added to it wait until it is switched on.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static void Main ()
	{
		// Reset must come first. It deletes every PlayerPrefs key, so the two keys set next would
		// be lost if it ran after them.
		Engine.Reset();
		PlayerPrefs.SetInt("levelNumber", 1);
		// LevelCompleted is printed before the run and again at the end, to show whether the run
		// changed the saved progress.
		PlayerPrefs.SetInt("LevelCompleted", 1);

		var controls = Make("Controls");
		var gp = Make("GP");
		// These objects, the level and the sniper below start inactive. Their scripts stay asleep
		// while the scene is still being wired.
		var objective = Make("Objective", null, false);
		var gameplay = Make("GamePlay", null, false);
		var level = Make("Level1", null, false);
		var startCam = Make("StartCam", level);
		startCam.AddComponent<Animator>();
		var spawn = Make("SpawnPoint");
		spawn.transform.position = new Vector3(0, 5, 0);

		// The sniper and his gun.
		var sniper = Make("FPS_Sniper", null, false);
		var gun = sniper.AddComponent<Gun>();
		sniper.AddComponent<FPSInputController>().Gun = gun;
		var moveAround = sniper.AddComponent<MoveAround>();
		moveAround.Gun = sniper;
		// Putting RectTransform in the constructor's type list gives the scope a RectTransform in
		// place of a plain Transform.
		var scope = new GameObject("Scope", typeof(RectTransform));
		scope.AddComponent<Animator>();
		var controlsScript = controls.AddComponent<GunControlCustom>();
		controlsScript.FPS_Sniper = sniper;
		controlsScript.Scope = scope;
		controlsScript.FireButton = Make("FireButton", controls);
		controlsScript.FireButton.AddComponent<Image>();
		controlsScript.Zoom_In = Make("ZoomIn", controls);
		controlsScript.Zoom_Out = Make("ZoomOut", controls);

		// Two prisoners, each with a path of its own.
		var prisoners = new GameObject[2];
		// Each prisoner gets its own two-waypoint path at x = i * 10 - 5. Prisoner 0's path runs
		// from (-5, 0, 30) to (-5, 0, 60), and prisoner 1's from (5, 0, 30) to (5, 0, 60).
		for (int i = 0; i < 2; i++)
		{
			prisoners[i] = Make("Prisoner" + i);
			prisoners[i].tag = "Enemy";
			// This box is 2 high and centred on the prisoner, so the aim point 0.5 above the
			// prisoner's position, used below, falls inside its half height of 1.
			prisoners[i].AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
			prisoners[i].AddComponent<DamageManager>();
			var path = Make("Path" + i).AddComponent<PathManager>();
			path.waypoints = new[] { Make("A" + i).transform, Make("B" + i).transform };
			path.waypoints[0].position = new Vector3(i * 10 - 5, 0, 30);
			path.waypoints[1].position = new Vector3(i * 10 - 5, 0, 60);
			var mover = prisoners[i].AddComponent<splineMove>();
			mover.pathContainer = path;
			mover.speed = 1;
			// The mover is disabled so its Start, which moves the prisoner to waypoint 0 and sets
			// it walking, does not run yet.
			mover.enabled = false;
		}
		moveAround.target = prisoners[0];

		var cam = startCam.AddComponent<StartCamScript>();
		cam.Humans = prisoners;
		// Empty arrays, not null, are given for the lists this level leaves unused.
		cam.HumansAssualt = new GameObject[0];
		cam.lights = new GameObject[0];
		cam.Player = sniper;
		cam.Controls = controls;
		cam.Obj = objective;
		cam.CamLength = 3;

		var game = gameplay.AddComponent<GamePlayScript>();
		game.levels = new[] { level };
		game.spawnPoints = new[] { spawn };
		game.levelsStealth = new GameObject[0];
		game.player = sniper;
		game.DirectionalLight = Make("DirectionalLight");
		game.DirectionalLight.AddComponent<Light>();
		game.peapleLevel2 = Make("People", null, false);
		game.skipButton = Make("Skip");
		game.objectiveDialogue = objective;
		game.FPSCamera = Make("FPSCamera");
		game.FPSCamera.AddComponent<Skybox>();
		game.Rain = Make("Rain");
		game.NightLight = Make("NightLight");
		game.objectiveText = Make("ObjectiveText").AddComponent<Text>();
		game.totalKills = Make("TotalKills").AddComponent<Text>();
		cam.gp = game;

		var allKill = Make("AllKill").AddComponent<NewAllKill>();
		allKill.Enemy = prisoners;
		allKill.firingEnemies = new GameObject[0];
		allKill.camScript = cam;
		allKill.gameFailText = Make("FailText").AddComponent<Text>();

		var complete = Make("LevelComplete").AddComponent<LevelCompleteScript>();
		complete.Loading = Make("Loading", null, false);
		complete.GP_Controls = controls;
		complete.CompleteDialog = Make("CompleteDialog", null, false);
		var fail = Make("LevelFail").AddComponent<FailScript>();
		fail.Loading = complete.Loading;
		fail.GP_Controls = controls;
		fail.FailDialog = Make("FailDialog", null, false);

		Console.WriteLine("LevelCompleted: " + PlayerPrefs.GetInt("LevelCompleted"));
		// GamePlay is switched on only now, so GamePlayScript wakes with all the fields above
		// already set. Engine.Run(1f) then plays 50 frames of 0.02 s each.
		gameplay.SetActive(true);
		Engine.Run(1f);
		Console.WriteLine("Objective: " + game.objectiveText.text);
		// Skip and then OK are tapped in turn, as a player would tap them.
		game.skipButtonClicked();
		game.okButtonClicked();
		Engine.Run(1f);

		// Each prisoner is aimed at from where it stands at that moment. Then 2.5 s (125 frames)
		// pass before the next shot.
		foreach (GameObject prisoner in prisoners)
		{
			sniper.transform.LookAt(prisoner.transform.position + new Vector3(0, 0.5f, 0));
			controlsScript.Fire();
			Engine.Run(2.5f);
		}
		// Four more seconds (200 frames) pass before the dialog and the saved progress are read.
		Engine.Run(4f);

		Console.WriteLine("Level complete dialog shown: " + complete.CompleteDialog.activeSelf);
		Console.WriteLine("LevelCompleted: " + PlayerPrefs.GetInt("LevelCompleted"));
	}
}
