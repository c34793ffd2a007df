/*
 * Drives the sniper game's mode scripts through timed scenarios and checks the dialogs, texts,
 * saved preferences and log lines they produce. Most tests build a script's object inactive, set
 * its fields, then activate it, because Unity runs Awake and OnEnable only once an object is
 * active. Engine.Step then advances one frame and Engine.Run a span of seconds. Two runs around a
 * pair of asserts bracket when a delayed action fires, for example a fail dialog that is hidden at
 * 2.2 seconds and shown by 2.4. LevelFail supplies the FailScript whose dialog and Fails count
 * show that the level has ended.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using SWS;
using Xunit;

public class GameModeTests : Scene
{
	/// <summary>
	/// Builds a target with a DamageManager and an Animation holding one clip, idle unless another
	/// is named, so a test can both kill it and check which clip plays.
	/// </summary>
	static GameObject Person (string name, string clip = null)
	{
		var person = Make(name);
		person.AddComponent<DamageManager>();
		person.AddComponent<Animation>().AddClip(clip ?? "idle", 1);
		return person;
	}

	/// <summary>A one-shot level: the captor with his hostage, five officers and the listed colliders.</summary>
	static isEnemyDied OneShotLevel (int level)
	{
		// Saved before the check is activated; the cases below use levels 1, 2 and 4 and get
		// different fail texts.
		PlayerPrefs.SetInt("levelNumber", level);
		var check = Add<isEnemyDied>("OneShotCheck", null, false);
		check.enemyCarringHostage = Person("Captor", "Hostage_Shot");
		check.hostage = Person("Hostage", "Hostage_Scared");
		check.colliderz = Many("Collider", 2).ToList();
		check.failScriptHandler = LevelFail();
		check.gameFailText = Add<Text>("FailText");
		// Five officers named Officer0 to Officer4; the level 2 case damages index 3.
		check.policeOfficers = Enumerable.Range(0, 5).Select(i => Person("Officer" + i)).ToArray();
		// Activated only after every reference is set, then one frame lets it start.
		check.gameObject.SetActive(true);
		Engine.Step();
		return check;
	}

	[Fact]
	public void OneShotMissFailsTheLevel ()
	{
		isEnemyDied check = OneShotLevel(1);
		// A shot fired with nobody damaged counts as a miss.
		check.firstFire();
		// The fail dialog is still hidden at 2.2 seconds and shown by 2.4, so it opens between
		// those two marks.
		Engine.Run(2.2f);
		Assert.False(check.failScriptHandler.FailDialog.activeSelf);
		Engine.Run(0.2f);
		Assert.True(check.failScriptHandler.FailDialog.activeSelf);
		Assert.Equal("You were supposed to Kill the culprit with one shot only!", check.gameFailText.text);
	}

	[Fact]
	public void OneShotChecksPerLevel ()
	{
		isEnemyDied check = OneShotLevel(1);
		// Killing the captor before the shot is the success case: one frame later every collider
		// is off and the hostage plays its scared clip, and no failure is counted after 3 seconds.
		check.enemyCarringHostage.GetComponent<DamageManager>().ApplyDamage(100);
		check.firstFire();
		Engine.Step();
		Assert.True(check.colliderz.All(c => !c.activeSelf) && check.hostage.GetComponent<Animation>().IsPlaying("Hostage_Scared"));
		Engine.Run(3);
		Assert.Equal(0, Fails());

		// Killing the hostage needs no firstFire call: the next frame turns the colliders off and
		// plays the captor's shot clip, and on level 1 the text blames a police officer.
		NewScene();
		check = OneShotLevel(1);
		check.hostage.GetComponent<DamageManager>().ApplyDamage(100);
		Engine.Step();
		Assert.True(check.colliderz.All(c => !c.activeSelf) && check.enemyCarringHostage.GetComponent<Animation>().IsPlaying("Hostage_Shot"));
		Engine.Run(2.1f);
		Assert.Equal("You Have Killed a Police Officer", check.gameFailText.text);

		NewScene();
		// On level 2, damaging officer 3 and then firing gives the fellow-officer message by 2.4
		// seconds.
		check = OneShotLevel(2);
		check.policeOfficers[3].GetComponent<DamageManager>().ApplyDamage(100);
		check.firstFire();
		Engine.Run(2.4f);
		Assert.Equal("You have Killed Your Fellow Officer!!", check.gameFailText.text);

		NewScene();
		// On level 4, raising the bomb fail before the shot hides the captor and shows the
		// headshot text, with Fails reporting one failure.
		check = OneShotLevel(4);
		check.gameFailBombBlast();
		check.firstFire();
		Engine.Run(3);
		Assert.False(check.enemyCarringHostage.activeSelf);
		Assert.Equal("You were supposed to take a headshot! Bomb has been Blasted!!", check.gameFailText.text);
		Assert.Equal(1, Fails());
	}

	/// <summary>
	/// Builds a wave member with its splineMove switched off, so a test can see the wave script
	/// start it.
	/// </summary>
	static GameObject Walker (string name, bool active)
	{
		var walker = Make(name, null, active);
		walker.AddComponent<splineMove>().enabled = false;
		return walker;
	}

	[Fact]
	public void WavesComeOneAfterAnotherAndCompleteTheLevel ()
	{
		// Three waves of two walkers each, with a 2 second delay before the first wave moves.
		var waves = Add<WaveScript>("Waves", null, false);
		waves.Waves = new Array2D_Int_GameObject { TotalWaves = new Array2D_Int_GameObject.WaveRow[3] };
		for (int w = 0; w < 3; w++)
			waves.Waves.TotalWaves[w] = new Array2D_Int_GameObject.WaveRow { Wave = new[] { Walker("W" + w + "a", false), Walker("W" + w + "b", false) } };
		waves.delay = 2;
		waves.W_Number = Add<Text>("WaveNumber");
		waves.Bullet_Slow = Make("Slow");
		waves.Bullet_Fast = Make("Fast");
		waves.Gun = Add<Gun>("Gun").gameObject;
		waves.FailObj = Make("FailObj", null, false);
		var complete = Add<LevelCompleteScript>("LevelComplete");
		complete.GP_Controls = Make("Controls");
		complete.CompleteDialog = Make("CompleteDialog", null, false);
		waves.gameObject.SetActive(true);
		GameObject[] Wave (int w) => waves.Waves.TotalWaves[w].Wave;
		Gun gun = waves.Gun.GetComponent<Gun>();

		Engine.Step();
		// After one frame wave 0 is shown but still standing, the gun holds the fast bullets and
		// the label reads 1.
		Assert.True(Wave(0).All(e => e.activeSelf && !e.GetComponent<splineMove>().enabled));
		Assert.Equal(waves.Bullet_Fast, gun.Bullets);
		Assert.Equal("1", waves.W_Number.text);
		// The 2 second delay has passed and wave 0 starts moving.
		Engine.Run(2);
		Assert.True(Wave(0).All(e => e.GetComponent<splineMove>().enabled));
		// One of two members gone is not enough: wave 1 stays hidden.
		Object.Destroy(Wave(0)[0]);
		Engine.Run(0.1f);
		Assert.False(Wave(1)[0].activeSelf);
		// Once both are destroyed, wave 1 appears already moving with slow bullets and label 2;
		// across waves 0, 1 and 2 the bullets go fast, slow, fast.
		Object.Destroy(Wave(0)[1]);
		Engine.Run(0.1f);
		Assert.True(Wave(1).All(e => e.activeSelf && e.GetComponent<splineMove>().enabled));
		Assert.Equal(waves.Bullet_Slow, gun.Bullets);
		Assert.Equal("2", waves.W_Number.text);
		foreach (GameObject e in Wave(1)) Object.Destroy(e);
		Engine.Run(0.1f);
		Assert.Equal(waves.Bullet_Fast, gun.Bullets);
		foreach (GameObject e in Wave(2)) Object.Destroy(e);
		// With the last wave cleared, the complete dialog is still hidden after 1.8 seconds and
		// shown after 2.1.
		Engine.Run(1.8f);
		Assert.False(complete.CompleteDialog.activeSelf);
		Engine.Run(0.3f);
		Assert.True(complete.CompleteDialog.activeSelf);
		Engine.Run(3);
		// The completion log line is written exactly once even though frames keep running for 3
		// more seconds.
		Assert.Equal(1, Engine.Log.Count(line => line.Contains("comepleted")));

		FailScript fail = LevelFail();
		// An untagged object entering the trigger does nothing; only the Truck tag shows FailObj,
		// and the level fail dialog follows 2.1 seconds later.
		Enter(waves, Make("Truck"));
		Assert.False(waves.FailObj.activeSelf);
		var truck = Make("Truck");
		truck.tag = "Truck";
		Enter(waves, truck);
		Assert.True(waves.FailObj.activeSelf);
		Engine.Run(2.1f);
		Assert.True(fail.FailDialog.activeSelf);
	}

	[Fact]
	public void TimerCountsDownAndFails ()
	{
		// The timer starts at 32 and shows the remaining seconds as text.
		var timer = Add<TimeScript>("Timer", null, false);
		timer.TimerText = Add<Text>("TimerText");
		timer.TimerVal = 32;
		timer.GP_Controls = Make("GP");
		timer.FailReasonD = Make("FailReason", null, false);
		timer.gameObject.SetActive(true);
		FailScript fail = LevelFail();
		Engine.Step();
		Assert.Equal("32", timer.TimerText.text);
		Engine.Run(2);
		// Two seconds in, the text reads 30 and StartScaling is already set.
		Assert.Equal(("30", true), (timer.TimerText.text, timer.StartScaling));
		// At 32 seconds, with none left, the fail reason shows first and the level fail dialog
		// only 2.1 seconds later; one failure is counted.
		Engine.Run(30);
		Assert.True(timer.FailReasonD.activeSelf);
		Assert.False(fail.FailDialog.activeSelf);
		Engine.Run(2.1f);
		Assert.True(fail.FailDialog.activeSelf);
		Engine.Run(3);
		Assert.Equal(1, Fails());
	}

	[Fact]
	public void SnipersTakeHealthUntilTheLevelFails ()
	{
		var health = Add<HealthFailScript>("Health", null, false);
		health.Health = Add<Image>("HealthBar");
		health.GP_Controls = Make("GP_Controls");
		// With healthReset 13 and sniper Delay 4, the bar reads 1 at 4 seconds, 0.94 at 11, 1
		// again at 14 and 0.94 at 21.
		health.healthReset = 13;
		var sniper = Make("EnemySniper", null, false).AddComponent<EnemySniper>();
		sniper.target = Make("Player");
		// The target is placed at x 10, and after its first frame the sniper has a y angle of 90
		// degrees, facing along +x.
		sniper.target.transform.position = new Vector3(10, 0, 0);
		sniper.Delay = 4;
		sniper.HealthBar = health.Health;
		sniper.gameObject.AddComponent<Animation>().AddClip("ShootStraight", 1);
		sniper.GetComponent<Animation>().AddClip("AimStraight", 1);
		health.gameObject.SetActive(true);
		sniper.gameObject.SetActive(true);
		FailScript fail = LevelFail();
		// The fill is lowered to 0.5 before the first frame; by 4 seconds it reads full again.
		health.Health.fillAmount = 0.5f;
		Engine.Step();
		Assert.Equal(90f, sniper.transform.eulerAngles.y, 3);
		Engine.Run(4);
		Assert.Equal(1f, health.Health.fillAmount);
		Engine.Run(7);
		Assert.Equal(0.94f, health.Health.fillAmount, 4);
		Engine.Run(3);
		Assert.Equal(1f, health.Health.fillAmount);
		Engine.Run(7);
		Assert.Equal(0.94f, health.Health.fillAmount, 4);

		var run = Add<EnemySniperRun>("RunTrigger");
		run.Player = sniper.target;
		run.HealthBar = health.Health;
		// The run trigger's damage of 0.5 takes the bar from 0.94 down to 0.44.
		run.Damage = 0.5f;
		var enemy = Walker("Runner", true);
		enemy.tag = "Enemy";
		// With the runner at z 10 and the player at z 0 on the same x, entering turns it to y 180,
		// facing back along z, and it plays ShootStraight.
		enemy.transform.position = new Vector3(10, 0, 10);
		enemy.AddComponent<Animation>().AddClip("ShootUp", 1);
		foreach (string clip in new[] { "ShootStraight", "RunForward" }) enemy.GetComponent<Animation>().AddClip(clip, 10);
		Enter(run, Add<BoxCollider>("Body", enemy).gameObject);
		Assert.Equal((0f, 180f), (enemy.transform.eulerAngles.x, enemy.transform.eulerAngles.y));
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("ShootStraight"));
		Engine.Run(2.1f);
		Assert.Equal(0.44f, health.Health.fillAmount, 4);
		GameObject next = Walker("Next", true);
		next.tag = "Enemy";
		next.AddComponent<Animation>().AddClip("ShootUp", 1);
		// A second enemy entering sends the first off running and hides the controls within 3
		// seconds; the fail dialog follows a second later and one failure is counted.
		Enter(run, next);
		Engine.Run(3);
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("RunForward") && !health.GP_Controls.activeSelf);
		Engine.Run(1);
		Assert.True(fail.FailDialog.activeSelf);
		Engine.Run(5);
		Assert.Equal(1, Fails());
	}

	[Fact]
	public void AssaultEnemiesWalkFireAndFailTheLevel ()
	{
		// Assault mode on level 7; the failure log line checked at the end names this level
		// number.
		PlayerPrefs.SetInt("levelNumber", 7);
		arbazstaticclass.assaultmode = true;
		FailScript fail = LevelFail();
		var allKill = Add<NewAllKill>("AllKill", null, false);
		var health = allKill.gameObject.AddComponent<ALLEVAN.playerhealth>();
		allKill.gameObject.AddComponent<AudioSource>();
		allKill.gameFailText = Add<Text>("FailText");
		var enemy = Make("Enemy");
		enemy.AddComponent<Animation>();
		var walk = enemy.AddComponent<navtest>();
		walk.target = Make("Gate").transform;
		// The walker heads for a gate at z 10, and its fire script damages the player health by
		// 30.
		walk.target.position = new Vector3(0, 0, 10);
		var fire = enemy.AddComponent<navenemyfire>();
		fire.player = health;
		fire.damage = 30;
		allKill.Enemy = new[] { enemy };
		allKill.firingEnemies = new[] { Make("Shooter") };
		allKill.gameObject.SetActive(true);
		// After 1.1 seconds health reads 70, the firing sound plays and the walker has covered 2.2
		// units of z.
		Engine.Run(1.1f);
		Assert.Equal(70f, health.health);
		Assert.True(allKill.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(2.2f, enemy.transform.position.z, 3);
		// Destroying the only firing enemy stops the sound within half a second.
		Object.Destroy(allKill.firingEnemies[0]);
		Engine.Run(0.5f);
		Assert.False(allKill.GetComponent<AudioSource>().isPlaying);
		// Health reaches zero and the fail dialog shows 4.2 seconds in; the log holds exactly one
		// assault failure line.
		Engine.Run(2.6f);
		Assert.True(health.health <= 0 && fail.FailDialog.activeSelf);
		Engine.Run(3);
		Assert.Equal(1, Fails());
		Assert.Single(Engine.Log, line => line.Contains("assualt level number 7 failed"));
	}

	[Fact]
	public void FreeModeSpawnsCountsKillsAndEscapes ()
	{
		PlayerPrefs.SetInt("levelNumber", 21);
		// Saved as 7 so that the assert right after activation, with no frame run, shows the
		// script resetting it to 0.
		PlayerPrefs.SetInt("deadCount", 7);
		GamePlayScript.currentName = "Zack";
		var free = Add<freeModeScript>("FreeMode", null, false);
		var prisoner = Engine.Prefab("Prisoner");
		prisoner.tag = "Enemy";
		prisoner.AddComponent<splineMove>().enabled = false;
		prisoner.AddComponent<Animator>();
		prisoner.AddComponent<DamageManager>();
		free.prefebs = new[] { prisoner };
		free.spawnPopints = Many("Spawn", 5);
		free.paths = Enumerable.Range(0, 5).Select(i => Add<PathManager>("Path" + i)).ToArray();
		foreach (PathManager path in free.paths) path.waypoints = new[] { Make("From").transform, Make("To").transform };
		free.chnaces = Many("Chance", 3, false);
		free.killedUi = Make("KilledUI", null, false);
		free.escapedUI = Make("EscapedUI", null, false);
		free.People = Make("People");
		free.EscapedCount = Make("EscapedCount", null, false);
		free.countText = Add<Text>("Count");
		free.KilledCount = Add<Text>("Killed");
		free.GameFailText = Add<Text>("FailText");
		// A deadCount of 2 is passed by the three escapes below, and speed 2 is checked on both
		// the mover and the animator of a spawn.
		free.deadCount = 2;
		free.speed = 2;
		free.delay = 3;
		free.levelFailScript = LevelFail();
		free.gameObject.SetActive(true);
		var exit = Add<destroyPrisoner>("Exit");
		exit.killedCount = Add<Text>("Escaped");
		Assert.False(free.People.activeSelf);
		Assert.True(free.killedUi.activeSelf && free.escapedUI.activeSelf && free.EscapedCount.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("deadCount", -1));

		var spawned = new System.Collections.Generic.List<GameObject>();
		for (int frame = 0; frame < 700; frame++)
		{
			Engine.Step();
			// Each new clone is renamed at once, away from the clone name, so the next Find only
			// returns spawns not yet counted.
			for (GameObject go; (go = GameObject.Find("Prisoner(Clone)")) != null; spawned.Add(go)) go.name = "Spawned " + Time.time;
		}
		// 700 frames give 12 spawns, and spawn 11 is expected on path 11 % 5, which is path 1.
		Assert.Equal(12, spawned.Count);
		Assert.Equal(free.paths[11 % 5], spawned[11].GetComponent<splineMove>().pathContainer);
		Assert.Equal((2f, 2f), (spawned[11].GetComponent<splineMove>().speed, spawned[11].GetComponent<Animator>().speed));
		// One kill sets the killed text and the saved easy-mode kill count to 1.
		spawned[0].GetComponent<DamageManager>().ApplyDamage(100);
		Assert.Equal(("1", 1), (free.KilledCount.text, PlayerPrefs.GetInt("killCountInEasyMode")));
		// Each escape through the exit raises its text: 1, 2, 3.
		for (int i = 1; i <= 3; i++)
		{
			Enter(exit, spawned[i]);
			Assert.Equal(i.ToString(), exit.killedCount.text);
		}
		// After them the count text shows 2, the second chance marker is on and the third off, and
		// the single kill is saved and submitted as best score.
		Assert.Equal("2", free.countText.text);
		Assert.True(free.chnaces[1].activeSelf && !free.chnaces[2].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("bestScoreInEasyMode"));
		Assert.True(Logged("SubmitScore MostKills.EasyMode 1"));
		// The fail text, shown 2.1 seconds later, includes the current player name.
		Engine.Run(2.1f);
		Assert.Contains("Zack", free.GameFailText.text);
		Assert.True(free.levelFailScript.FailDialog.activeSelf);
		// A fourth escape after the failure adds no second failure, and no new prisoner is spawned
		// in the 6 seconds that follow.
		Enter(exit, spawned[4]);
		Engine.Run(6);
		Assert.Null(GameObject.Find("Prisoner(Clone)"));
		Assert.Equal(1, Fails());
	}

	[Fact]
	public void BarrelsExplodeOnceAndKillEnemiesInTheBlast ()
	{
		// The first hit from polySurface414 spawns nothing; the second spawns the explosion at the
		// barrel's position (1, 2, 3).
		var barrel = Add<barrelhitfire>("Barrel");
		barrel.transform.position = new Vector3(1, 2, 3);
		barrel.explosion = Engine.Prefab("Explosion");
		barrel.barrelspherecollider = Add<barrelkill>("Blast", null, false).gameObject;
		var round = Make("polySurface414");
		Enter(barrel, round);
		Assert.Null(GameObject.Find("Explosion(Clone)"));
		Enter(barrel, round);
		Assert.Equal(barrel.transform.position, GameObject.Find("Explosion(Clone)").transform.position);
		// The explosion is renamed so a third hit's explosion would be found; none is, so the
		// barrel explodes once.
		GameObject.Find("Explosion(Clone)").name = "Blasted";
		Enter(barrel, round);
		Assert.Null(GameObject.Find("Explosion(Clone)"));
		Assert.True(barrel.barrelspherecollider.activeSelf);
		var enemy = Person("Enemy");
		enemy.tag = "Enemy";
		// A tagged enemy entering the blast sphere is destroyed by the next frame.
		Enter(barrel.barrelspherecollider.GetComponent<barrelkill>(), enemy);
		Engine.Step();
		Assert.True(enemy == null);
		// Two seconds later both the barrel and its blast sphere are switched off.
		Engine.Run(2);
		Assert.False(barrel.gameObject.activeSelf || barrel.barrelspherecollider.activeSelf);
		barrel = Add<barrelhitfire>("Barrel2");
		barrel.explosion = Engine.Prefab("Explosion");
		barrel.barrelspherecollider = Make("Blast2", null, false);
		// A BulletHitBarrel message explodes a fresh barrel at once and shows its blast object.
		barrel.SendMessage("BulletHitBarrel");
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.True(barrel.barrelspherecollider.activeSelf);
	}
}
