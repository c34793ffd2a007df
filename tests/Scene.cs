// What the tests share: each test starts from an empty scene, as the engine's loader would, and builds
// the objects its scene holds.
using System;
using System.Linq;
using UnityEngine;
using SWS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
	protected Scene ()
	{
		NewScene();
	}

	/// <summary>An empty scene, with billing unpaid and the scripts' static flags at their start values.</summary>
	protected static void NewScene ()
	{
		Engine.Reset();
		PELDERIXInAppPurchases.SetPaidForTest(false);
		arbazstaticclass.bullets = 5;
		arbazstaticclass.magazineSize = 5;
		arbazstaticclass.assaultmode = false;
		arbazstaticclass.oneShotOneKillMode = false;
		SniperGamesConstant.isStealthMode = false;
	}

	/// <summary>A new object, under parent when given, inactive when asked.</summary>
	protected static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	protected static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	protected static GameObject[] Many (string name, int count, bool active = true)
	{
		return Enumerable.Range(0, count).Select(i => Make(name + i, null, active)).ToArray();
	}

	protected static bool Logged (string text)
	{
		return Engine.Log.Any(line => line.Contains(text));
	}

	/// <summary>Hands a physics message to every script of the object, as the physics engine would.</summary>
	protected static void Enter (Component receiver, GameObject other, string message = "OnTriggerEnter")
	{
		receiver.SendMessage(message, other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>());
	}

	/// <summary>The LevelFail object that scripts find by name, with its controls and dialog.</summary>
	protected static FailScript LevelFail ()
	{
		var fail = Add<FailScript>("LevelFail");
		fail.GP_Controls = Make("GP_Controls");
		fail.FailDialog = Make("FailDialog", null, false);
		return fail;
	}

	/// <summary>How many times FailScript.FailClick ran.</summary>
	protected static int Fails ()
	{
		return Engine.Log.Count(line => line.Contains("fail scriot"));
	}

	/// <summary>An object with count children, each with an AudioSource.</summary>
	protected static GameObject Sounds (string name, int count)
	{
		var parent = Make(name);
		foreach (GameObject sound in Many(name + "Child", count)) { sound.transform.parent = parent.transform; sound.AddComponent<AudioSource>(); }
		return parent;
	}

	protected static bool Faces (Transform t, Vector3 point)
	{
		return Vector3.Distance((point - t.position).normalized, t.forward) < 1e-3f;
	}

	/// <summary>A splineMove on the object, on a path through the points.</summary>
	protected static splineMove Mover (GameObject go, params Vector3[] points)
	{
		var mover = go.AddComponent<splineMove>();
		mover.pathContainer = Add<PathManager>(go.name + "Path");
		mover.pathContainer.waypoints = points.Select(p => { var t = Make("Point").transform; t.position = p; return t; }).ToArray();
		return mover;
	}
}
