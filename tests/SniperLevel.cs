// A sniper level's scene as the tests build it: GamePlayScript with every mode's levels (each with
// its StartCamScript), the sniper with his gun and controls, prisoners on paths, NewAllKill, and the
// complete and fail screens. Set levelNumber and the mode flags first.
using UnityEngine;
using UnityEngine.UI;
using SWS;

public class SniperLevel : Scene
{
	/// <summary>
	/// Handles to the built scene, set by BuildLevel and read by the tests afterwards.
	/// </summary>
	protected GamePlayScript game;
	protected GameObject[] prisoners;
	protected GameObject sniper, controls, objective, scope, gp;
	protected Gun gun;
	protected GunControlCustom gunControl;
	protected NewAllKill allKill;
	protected LevelCompleteScript complete;
	protected FailScript fail;

	/// <summary>
	/// Builds in dependency order. Prisoners and the sniper come first, because Levels copies them
	/// into each StartCamScript. The level arrays come before allKill.camScript, because Cam
	/// indexes them by levelNumber and the mode flags. GamePlayScript stays inactive until every
	/// field is set.
	/// </summary>
	protected void BuildLevel (int prisonerCount = 2)
	{
		controls = Make("Controls");
		gp = Make("GP");
		objective = Make("Objective", null, false);
		// The sniper starts inactive, and the level start is what shows him.
		sniper = Make("FPS_Sniper", null, false);
		gun = sniper.AddComponent<Gun>();
		sniper.AddComponent<FPSInputController>().Gun = gun;
		var move = sniper.AddComponent<MoveAround>();
		move.Gun = sniper;
		scope = new GameObject("Scope", typeof(RectTransform));
		scope.AddComponent<Animator>();
		gunControl = controls.AddComponent<GunControlCustom>();
		gunControl.FPS_Sniper = sniper;
		gunControl.Scope = scope;
		gunControl.FireButton = Add<Image>("Fire", controls).gameObject;
		gunControl.Zoom_In = Make("ZoomIn", controls);
		gunControl.Zoom_Out = Make("ZoomOut", controls);
		prisoners = new GameObject[prisonerCount];
		for (int i = 0; i < prisonerCount; i++)
		{
			prisoners[i] = Make("Prisoner" + i);
			prisoners[i].tag = "Enemy";
			prisoners[i].AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
			prisoners[i].AddComponent<DamageManager>();
			prisoners[i].AddComponent<Animation>().AddClip("run", 1);
			prisoners[i].AddComponent<Animator>().enabled = false;
			// Prisoner i walks along z from 30 to 60 at x = i*10 - 5, so prisoner 0 is at x = -5
			// and prisoner 1 at x = 5; the mover stays off until the level starts it.
			splineMove mover = Mover(prisoners[i], new Vector3(i * 10 - 5, 0, 30), new Vector3(i * 10 - 5, 0, 60));
			mover.speed = 1;
			mover.enabled = false;
		}
		move.target = prisoners[0];
		game = Add<GamePlayScript>("GamePlay", null, false);
		// Array sizes per mode: 22 career, 5 stealth, 13 assault and 4 one-shot levels.
		game.levels = Levels("Level", 22);
		game.levelsStealth = Levels("Stealth", 5);
		game.levelsAssault = Levels("Assault", 13);
		game.levelsOneShotOneKill = Levels("OneShot", 4);
		game.spawnPoints = Many("Spawn", 22);
		game.spawnPointsStealth = Many("SpawnStealth", 5);
		game.spawnOneShotOneKill = Many("SpawnOneShot", 4);
		// Spawn i sits at (i, 5, 0), so a test can tell which spawn point the sniper was placed
		// on.
		for (int i = 0; i < 22; i++) game.spawnPoints[i].transform.position = new Vector3(i, 5, 0);
		game.player = sniper;
		game.DirectionalLight = Add<Light>("DirectionalLight").gameObject;
		game.peapleLevel2 = Make("People", null, false);
		game.skipButton = Make("Skip");
		game.objectiveDialogue = objective;
		game.FPSCamera = Add<Skybox>("FPSCamera").gameObject;
		game.Rain = Make("Rain");
		game.NightLight = Make("NightLight");
		game.FreeModeAssultThingsToHide = Make("FreeModeThings");
		game.objectiveText = Add<Text>("ObjectiveText");
		game.totalKills = Add<Text>("TotalKills");
		allKill = Add<NewAllKill>("AllKill");
		allKill.Enemy = prisoners;
		allKill.firingEnemies = new GameObject[0];
		allKill.camScript = Cam(PlayerPrefs.GetInt("levelNumber", 1));
		allKill.gameFailText = Add<Text>("FailText");
		complete = Add<LevelCompleteScript>("LevelComplete");
		complete.Loading = Make("Loading", null, false);
		complete.GP_Controls = controls;
		complete.CompleteDialog = Make("CompleteDialog", null, false);
		// Fail and complete share one Loading object.
		fail = Add<FailScript>("LevelFail");
		fail.Loading = complete.Loading;
		fail.GP_Controls = controls;
		fail.FailDialog = Make("FailDialog", null, false);
		// Activating the object last lets its start-up code see the finished scene.
		game.gameObject.SetActive(true);
	}

	/// <summary>
	/// Each level is an inactive object whose first child holds a StartCamScript. That script is
	/// wired to the shared prisoners, sniper, controls and objective and has a camera length of 3.
	/// </summary>
	GameObject[] Levels (string name, int count)
	{
		GameObject[] levels = Many(name, count, false);
		foreach (GameObject level in levels)
		{
			var cam = Add<StartCamScript>("StartCam", level);
			cam.gameObject.AddComponent<Animator>();
			cam.Humans = prisoners;
			cam.HumansAssualt = prisoners;
			cam.lights = new[] { Make("Light", null, false) };
			cam.Player = sniper;
			cam.Controls = controls;
			cam.Obj = objective;
			cam.CamLength = 3;
			cam.gp = game;
		}
		return levels;
	}

	/// <summary>The StartCamScript of the level being played in the current mode.</summary>
	protected StartCamScript Cam (int level)
	{
		// One-shot mode wins over stealth, and stealth over assault; assault level 22 falls back
		// to the career array, so Assault with level 22 gives game.levels[21].
		GameObject[] levels = arbazstaticclass.oneShotOneKillMode ? game.levelsOneShotOneKill : SniperGamesConstant.isStealthMode ? game.levelsStealth
			: arbazstaticclass.assaultmode && level != 22 ? game.levelsAssault : game.levels;
		// Levels are numbered from 1, and the StartCamScript is on child 0, where Levels puts it.
		return levels[level - 1].transform.GetChild(0).GetComponent<StartCamScript>();
	}

	/// <summary>Aims the gun at the prisoner and taps Fire.</summary>
	protected void Shoot (GameObject prisoner)
	{
		// The aim point is 0.5 above the prisoner's origin, inside its 1x2x1 collider.
		sniper.transform.LookAt(prisoner.transform.position + new Vector3(0, 0.5f, 0));
		gunControl.Fire();
	}
}
