/*
 * Drives a set of separate small scripts through frames of the test engine and checks each one's
 * visible effect: rotation, forward motion, orbiting, start-up logs, trigger tags, touch pan and
 * pinch, preference defaults, store connectivity and typed text. Each part builds its own objects
 * from the Scene helpers and shares the engine's clock, input queue and log with the others.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallScriptsTest : Scene
{
	[Fact]
	public void EachSmallScriptDoesItsPart ()
	{
		var spin = Add<BulletRotate>("Spin");
		spin.RotateValue = 10;
		var push = Add<MoveForward>("Push");
		push.Speed = 100;
		push.transform.eulerAngles = new Vector3(0, 90, 0);
		var orbit = Add<rotatecam>("Orbit");
		orbit.bulletToFollow = Make("Bullet");
		orbit.transform.position = new Vector3(0, 0, -10);
		foreach (System.Type t in new[] { typeof(PPP), typeof(TimeScale), typeof(TimeScake), typeof(assaultlevel) }) Make(t.Name).AddComponent(t);
		var scope = Add<scopetest>("ScopeTest");
		var touch = Add<Camera>("TouchCam").gameObject.AddComponent<TouchCamera>();
		Engine.Step();
		// One frame at RotateValue 10 must leave the local z angle at 350, a turn of 10 degrees in
		// the negative direction.
		Assert.Equal(350f, spin.transform.localEulerAngles.z, 3);
		// A yaw of 90 points forward along +x, so one frame at Speed 100 must end at x = 1.
		Assert.Equal(1f, push.transform.position.x, 3);
		// The orbit leaves its start at z = -10 but keeps a distance of 10 from the bullet at the
		// origin.
		Assert.NotEqual(-10f, orbit.transform.position.z);
		Assert.Equal(10f, orbit.transform.position.magnitude, 3);
		Assert.True(Logged("Player PRef 'LevelCOmpleted' : 0") && Logged(" Time Scale: 1") && Logged("TimeScale: 1"));
		Assert.True(arbazstaticclass.assaultmode && Logged("Mujhe Enable kar dia gaya hai"));
		scope.gameObject.SetActive(false);
		Assert.True(Logged("Mujhe Disable kar dia gaya hai"));
		var tagged = Make("Tagged");
		tagged.tag = "Wheelbarrow";
		Enter(Add<TriggerCheckScript>("TriggerCheck"), tagged);
		Assert.True(Logged("Wheelbarrow"));

		// A one-finger drag of 10 pixels to the right, over two frames, must move the camera
		// 0.15625 to the left on x.
		foreach (float x in new[] { 100f, 110f })
		{
			Input.touches.Add(new Touch { position = new Vector2(x, 100) });
			Engine.Step();
		}
		Assert.Equal(-0.15625f, touch.transform.position.x, 4);
		// The second finger goes from 100 pixels right of the first to 200 pixels above it, so the
		// spread doubles and the line between the fingers turns by 90 degrees; the size must end
		// at 2.5 and the roll at 270.
		foreach (Vector2 second in new[] { new Vector2(100, 0), new Vector2(0, 200) })
		{
			Input.touches.Add(new Touch { position = new Vector2(0, 0) });
			Input.touches.Add(new Touch { position = second });
			Engine.Step();
		}
		Assert.Equal(2.5f, touch.GetComponent<Camera>().orthographicSize, 4);
		Assert.Equal(270f, touch.transform.localEulerAngles.z, 2);

		// Creating the shared UserPrefs sets ad_flag to 0; a later call returns the same instance
		// and leaves rateus as it was set.
		PlayerPrefs.SetInt("ad_flag", 1);
		UserPrefs prefs = UserPrefs.sharedInstance();
		Assert.Equal(0, PlayerPrefs.GetInt("ad_flag", 1));
		PlayerPrefs.SetInt("rateus", 1);
		Assert.Same(prefs, UserPrefs.sharedInstance());
		Assert.Equal(1, PlayerPrefs.GetInt("rateus"));

		// At the engine's starting reachability the store reports no connection, and a carrier
		// network counts as connected.
		var store = Add<StoreScript>("Store");
		Assert.False(store.isInternetConnected());
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.True(store.isInternetConnected());
		store.consumeProduct("coins");
		Assert.True(Logged("Consuming for coins"));

		// startPrinting appends the first character at once and plays the AudioSource; the rest
		// follow on a timer, the second by 0.04 s and the third by 0.14 s, after the existing ">".
		var typer = Add<TextAnimation>("Typer");
		typer.gameObject.AddComponent<AudioSource>();
		typer.MyText = Add<Text>("Typed");
		typer.MyText.text = ">";
		typer.startPrinting("abc");
		Assert.True(typer.MyText.text == ">a" && typer.GetComponent<AudioSource>().isPlaying);
		Engine.Run(0.04f);
		Assert.Equal(">ab", typer.MyText.text);
		Engine.Run(0.1f);
		Assert.Equal(">abc", typer.MyText.text);
		// Once the whole text has been typed, the time scale must read 0.
		Assert.Equal(0f, Time.timeScale);
	}
}
