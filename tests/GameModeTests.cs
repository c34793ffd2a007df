using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using SWS;
using Xunit;

public class GameModeTests : Scene
{
	static int Fails ()
	{
		return Engine.Log.Count(line => line.Contains("fail scriot"));
	}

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
		PlayerPrefs.SetInt("levelNumber", level);
		var check = Add<isEnemyDied>("OneShotCheck", null, false);
		check.enemyCarringHostage = Person("Captor", "Hostage_Shot");
		check.hostage = Person("Hostage", "Hostage_Scared");
		check.colliderz = Many("Collider", 2).ToList();
		check.failScriptHandler = LevelFail();
		check.gameFailText = Add<Text>("FailText");
		check.policeOfficers = Enumerable.Range(0, 5).Select(i => Person("Officer" + i)).ToArray();
		check.gameObject.SetActive(true);
		Engine.Step();
		return check;
	}

	[Fact]
	public void OneShotMissFailsTheLevel ()
	{
		isEnemyDied check = OneShotLevel(1);
		check.firstFire();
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
		check.enemyCarringHostage.GetComponent<DamageManager>().ApplyDamage(100);
		check.firstFire();
		Engine.Step();
		Assert.True(check.colliderz.All(c => !c.activeSelf) && check.hostage.GetComponent<Animation>().IsPlaying("Hostage_Scared"));
		Engine.Run(3);
		Assert.Equal(0, Fails());

		NewScene();
		check = OneShotLevel(1);
		check.hostage.GetComponent<DamageManager>().ApplyDamage(100);
		Engine.Step();
		Assert.True(check.colliderz.All(c => !c.activeSelf) && check.enemyCarringHostage.GetComponent<Animation>().IsPlaying("Hostage_Shot"));
		Engine.Run(2.1f);
		Assert.Equal("You Have Killed a Police Officer", check.gameFailText.text);

		NewScene();
		check = OneShotLevel(2);
		check.policeOfficers[3].GetComponent<DamageManager>().ApplyDamage(100);
		check.firstFire();
		Engine.Run(2.4f);
		Assert.Equal("You have Killed Your Fellow Officer!!", check.gameFailText.text);

		NewScene();
		check = OneShotLevel(4);
		check.gameFailBombBlast();
		check.firstFire();
		Engine.Run(3);
		Assert.False(check.enemyCarringHostage.activeSelf);
		Assert.Equal("You were supposed to take a headshot! Bomb has been Blasted!!", check.gameFailText.text);
		Assert.Equal(1, Fails());
	}

	static GameObject Walker (string name, bool active)
	{
		var walker = Make(name, null, active);
		walker.AddComponent<splineMove>().enabled = false;
		return walker;
	}

	[Fact]
	public void WavesComeOneAfterAnotherAndCompleteTheLevel ()
	{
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
		Assert.True(Wave(0).All(e => e.activeSelf && !e.GetComponent<splineMove>().enabled));
		Assert.Equal(waves.Bullet_Fast, gun.Bullets);
		Assert.Equal("1", waves.W_Number.text);
		Engine.Run(2);
		Assert.True(Wave(0).All(e => e.GetComponent<splineMove>().enabled));
		Object.Destroy(Wave(0)[0]);
		Engine.Run(0.1f);
		Assert.False(Wave(1)[0].activeSelf);
		Object.Destroy(Wave(0)[1]);
		Engine.Run(0.1f);
		Assert.True(Wave(1).All(e => e.activeSelf && e.GetComponent<splineMove>().enabled));
		Assert.Equal(waves.Bullet_Slow, gun.Bullets);
		Assert.Equal("2", waves.W_Number.text);
		foreach (GameObject e in Wave(1)) Object.Destroy(e);
		Engine.Run(0.1f);
		Assert.Equal(waves.Bullet_Fast, gun.Bullets);
		foreach (GameObject e in Wave(2)) Object.Destroy(e);
		Engine.Run(1.8f);
		Assert.False(complete.CompleteDialog.activeSelf);
		Engine.Run(0.3f);
		Assert.True(complete.CompleteDialog.activeSelf);
		Engine.Run(3);
		Assert.Equal(1, Engine.Log.Count(line => line.Contains("comepleted")));

		FailScript fail = LevelFail();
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
		Assert.Equal(("30", true), (timer.TimerText.text, timer.StartScaling));
		Engine.Run(30);
		Assert.True(timer.FailReasonD.activeSelf);
		Assert.False(fail.FailDialog.activeSelf);
		Engine.Run(2.1f);
		Assert.True(fail.FailDialog.activeSelf);
		Engine.Run(3);
		Assert.Equal(1, Fails());
	}
}
