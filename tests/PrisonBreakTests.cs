using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using SWS;
using Xunit;

public class PrisonBreakTests : Scene
{
	static Animation Clips (GameObject go, float length, params string[] names)
	{
		var anim = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		foreach (string name in names) anim.AddClip(name, length);
		return anim;
	}

	/// <summary>The player: FPS_Controller with its model, the FPS_Character that walks, and the buttons.</summary>
	static FPS_Controller Hero (bool prisoner = true)
	{
		var hero = Make("FPS", null, false);
		hero.tag = "Player";
		var controller = hero.AddComponent<FPS_Controller>();
		controller.Prisoner = prisoner;
		controller.MoveSpeed = 2;
		controller.BackSpeed = 1;
		controller.FPS_Model1 = Make("Model", hero);
		Clips(controller.FPS_Model1, 1, "sneak", "running", "back", "tranny", "s_idle", "idle", "looting", "pick", "open", "hit");
		controller.FPS_Character = Make("FPS_Character", hero);
		controller.FPS_Character.AddComponent<FPS_CharacterMove>().Controller = controller;
		controller.Sec_Butt = new[] { Add<Image>("Sec1").gameObject, Add<Image>("Sec2").gameObject };
		controller.Back = Make("Back");
		controller.Front = Make("Front");
		controller.OpenButton = Make("OpenButton");
		controller.HitButton = Make("HitButton");
		controller.PickButton = Make("PickButton");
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
		hero.Forward_1();
		Engine.Run(1);
		Assert.Equal(2f, body.position.z, 1);
		Assert.True(Playing(hero, "sneak") && !hero.OpenButton.activeSelf && !hero.PickButton.activeSelf);
		hero.Forward_2();
		Engine.Step();
		Assert.True(Playing(hero, "tranny") && hero.HitButton.activeSelf);
		Engine.Run(1);
		Assert.True(Playing(hero, "s_idle"));
		Assert.Equal(2f, body.position.z, 1);
		hero.Backward_1();
		Engine.Run(1);
		Assert.Equal(-1f, hero.FPS_Model1.GetComponent<Animation>()["sneak"].speed);
		Assert.Equal(1f, body.position.z, 1);
		var obstacle = Add<HeroCollision>("HeroCollision");
		obstacle.TPC = hero.gameObject;
		Enter(obstacle, Make("Wall"));
		hero.Backward_2();
		hero.Forward_1();
		Engine.Run(1);
		Assert.Equal(1f, body.position.z, 1);
		obstacle.SendMessage("OnTriggerExit", GameObject.Find("Wall").GetComponent<Collider>());
		Assert.Equal(0.87f, hero.MoveSpeed);
		Enter(obstacle, hero.gameObject);
		Assert.Equal(0.87f, hero.MoveSpeed);
	}

	[Fact]
	public void ActionsLockTheButtonsAndStopTheWalk ()
	{
		FPS_Controller hero = Hero(false);
		Engine.Step();
		hero.Forward_1();
		Engine.Step();
		Assert.Equal(1.25f, hero.FPS_Model1.GetComponent<Animation>()["running"].speed);
		hero.Pick();
		Assert.True(Playing(hero, "pick") && !hero.Forward_Bool);
		Assert.False(hero.Front.activeSelf || hero.Back.activeSelf || hero.Sec_Butt[0].GetComponent<Image>().enabled);
		Engine.Run(3.9f);
		Assert.False(hero.Front.activeSelf);
		Engine.Run(0.2f);
		Assert.True(hero.Front.activeSelf && hero.Back.activeSelf && hero.Sec_Butt[1].GetComponent<Image>().enabled);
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
		Assert.Equal(-1.75f, hero.FPS_Model1.GetComponent<Animation>()["back"].speed);
		hero.Loot();
		Assert.True(Playing(hero, "idle") && !hero.Backward_Bool);
	}

	static GameObject Guard (string name)
	{
		var guard = Make(name);
		guard.tag = "Guard";
		guard.AddComponent<splineMove>();
		Clips(guard, 1, "walk", "susp", "susp2", "alert", "down");
		return guard;
	}

	[Fact]
	public void PackageArmsTheCellAndTheDoorOpens ()
	{
		FPS_Controller hero = Hero();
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
		var audios = Make("Audios");
		foreach (GameObject sound in Many("Sound", 4)) { sound.transform.parent = audios.transform; sound.AddComponent<AudioSource>(); }
		Engine.Step();
		Assert.False(package.Guards[0].GetComponent<splineMove>().enabled || package.Guards[0].GetComponent<Animation>().enabled);
		hero.Forward_1();
		Enter(package, hero.gameObject);
		Assert.True(package.PackageObj.activeSelf && !package.GP_Controls.activeSelf && !hero.Forward_Bool);
		package.OK();
		Assert.True(package.GP_Controls.activeSelf && package.Baton.activeSelf && cell.enabled && hero.isOut && !package.gameObject.activeSelf);
		Assert.True(package.Guards[0].GetComponent<splineMove>().enabled && package.Guards[0].GetComponent<Animation>().enabled);

		Enter(cell, hero.gameObject);
		hero.Open();
		Engine.Run(0.9f);
		Assert.False(cell.GetComponent<Animator>().enabled);
		Engine.Run(0.2f);
		Assert.True(cell.GetComponent<Animator>().enabled && !cell.enabled);
		Assert.True(audios.transform.GetChild(3).GetComponent<AudioSource>().isPlaying);
		Assert.False(audios.transform.GetChild(0).GetComponent<AudioSource>().isPlaying);
		Engine.Run(5);
		Assert.True(cell.ALP.activeSelf);
	}

	static GameObject Sounds (string name, int count)
	{
		var parent = Make(name);
		foreach (GameObject sound in Many(name + "Child", count)) { sound.transform.parent = parent.transform; sound.AddComponent<AudioSource>(); }
		return parent;
	}

	/// <summary>A guard at z on the path, watching through its cone, with the hero at z 10.</summary>
	static GuardAlert Watcher (FPS_Controller hero, float z)
	{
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
		Engine.Step();
		Enter(alert.FOV_Cone.GetComponent<FOV_Script>(), hero.gameObject);
		return alert;
	}

	[Fact]
	public void GuardThatSeesThePlayerFailsTheLevel ()
	{
		FailScript fail = LevelFail();
		GuardAlert alert = Watcher(Hero(), 20);
		Engine.Step();
		Assert.True(alert.PlayerDetected && alert.GuardCam.activeSelf && !alert.GP_Controls.activeSelf && !alert.FOV_Cone.activeSelf);
		Engine.Run(2.1f);
		Assert.True(alert.HeroDeathCam.activeSelf && !alert.GuardCam.activeSelf);
		Assert.Equal(0.5f, Time.timeScale);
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
		GuardAlert alert = Watcher(Hero(), 0);
		Engine.Step();
		Assert.True(alert.Q_Mark.activeSelf && alert.GetComponent<Animation>().IsPlaying("susp2") && alert.GP_Controls.activeSelf);
		alert.FOV_Cone.SendMessage("OnTriggerExit", alert.FPS.GetComponent<Collider>());
		Engine.Run(3);
		Assert.False(alert.Q_Mark.activeSelf || alert.PlayerDetected);
		Assert.True(alert.GetComponent<Animation>().IsPlaying("walk"));

		NewScene();
		alert = Watcher(Hero(), 0);
		Engine.Run(3.1f);
		Assert.False(alert.GP_Controls.activeSelf);

		NewScene();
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
		GuardAlert alert = Watcher(hero, 0);
		alert.FOV_Cone.SendMessage("OnTriggerExit", hero.GetComponent<Collider>());
		Engine.Run(3.1f);
		Enter(alert, hero.gameObject);
		hero.Hit();
		Engine.Step();
		Assert.False(alert.Collider1.enabled || alert.FOV_Cone.activeSelf);
		Engine.Run(0.7f);
		Assert.True(GameObject.Find("Audios").transform.GetChild(2).GetComponent<AudioSource>().isPlaying);
		Assert.True(alert.GetComponent<Animation>().IsPlaying("down") && !alert.GetComponent<BoxCollider>().enabled);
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
		Enter(shot, bullet);
		Assert.True(guard.GetComponent<Animation>().IsPlaying("down"));
		Engine.Run(4.1f);
		Assert.True(guard == null);

		var trigger = Add<GuardTrigger>("GuardTrigger");
		GameObject walker = Guard("Walker");
		walker.GetComponent<splineMove>().pathContainer = Add<PathManager>("Path");
		walker.GetComponent<splineMove>().pathContainer.waypoints = new[] { Make("P0").transform, Make("P1").transform };
		walker.GetComponent<splineMove>().pathContainer.waypoints[1].position = new Vector3(0, 0, 100);
		Engine.Step();
		Enter(trigger, walker);
		Assert.True(walker.GetComponent<Animation>().IsPlaying("susp"));
		Vector3 at = walker.transform.position;
		Engine.Run(4.9f);
		Assert.Equal(at, walker.transform.position);
		Engine.Run(0.2f);
		Assert.True(walker.GetComponent<Animation>().IsPlaying("walk"));
		Engine.Step();
		Assert.NotEqual(at, walker.transform.position);
	}
}
