// Stand-in for the Unity engine: the frame driver, the stand-in's own API for tests and the example,
// which play the engine's part (see Object.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class Invocation
		{
			internal MonoBehaviour Owner;
			internal string Method;
			internal double Due;
			internal float Repeat;
			internal bool Cancelled;
		}

		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Invocation> Invokes = new List<Invocation>();
		static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> Destroys = new List<KeyValuePair<Object, double>>();
		const double Epsilon = 1e-5;

		public static int frameCount { get; private set; }

		/// <summary>Every line Debug.Log, Debug.LogError and print wrote since the last Reset.</summary>
		public static readonly List<string> Log = new List<string>();

		/// <summary>A new object kept out of the scene (not found, not updated) that Instantiate copies
		/// into it; give its children their parent before their components.</summary>
		public static GameObject Prefab (string name)
		{
			var go = new GameObject(name);
			go.m_Prefab = true;
			return go;
		}

		/// <summary>One frame of the given seconds: pending Starts, Updates, due invokes and
		/// coroutines, the animation clock, then the destroys.</summary>
		public static void Step (float seconds = 0.02f)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.s_Time += Time.deltaTime;
			var behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in Objects.ToArray())
				foreach (Component c in go.m_Components)
					if (c is MonoBehaviour mb) behaviours.Add(mb);
			foreach (MonoBehaviour mb in behaviours)
				if (!mb.m_Started && Runs(mb)) { mb.m_Started = true; mb.Call("Start"); }
			// Only Start and Update are called each frame. Unity also calls FixedUpdate and
			// LateUpdate, but this stub never does.
			foreach (MonoBehaviour mb in behaviours)
				if (mb.m_Started && Runs(mb)) mb.Call("Update");
			foreach (Invocation i in Invokes.ToArray())
			{
				if (i.Cancelled || !i.Owner.IsAlive || Time.s_Time < i.Due - Epsilon) continue;
				if (i.Repeat < 0) i.Cancelled = true; else i.Due += Math.Max(i.Repeat, 1e-3);
				var m = MonoBehaviour.FindMethod(i.Owner.GetType(), i.Method);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.Method + " couldn't be called.");
				else i.Owner.Run(m, null);
			}
			Invokes.RemoveAll(i => i.Cancelled || !i.Owner.IsAlive);
			foreach (Coroutine c in Coroutines.ToArray())
				if (!c.Done && frameCount >= c.ResumeFrame && Time.s_Time >= c.ResumeAt - Epsilon) c.Step();
			Coroutines.RemoveAll(c => c.Done);
			foreach (GameObject go in Objects.ToArray())
			{
				var anim = go.GetComponent<Animation>();
				if (anim != null && anim.enabled && go.InScene && go.activeInHierarchy) anim.Advance(Time.deltaTime);
			}
			foreach (var pair in Destroys.ToArray())
				if (Time.s_Time >= pair.Value - Epsilon) { Destroys.Remove(pair); DestroyNow(pair.Key); }
			Input.Clear();
		}

		static bool Runs (MonoBehaviour mb)
		{
			return mb.IsAlive && mb.m_Enabled && mb.gameObject.InScene && mb.gameObject.activeInHierarchy;
		}

		/// <summary>Frames of the given step for a span of seconds.</summary>
		public static void Run (float seconds, float step = 0.02f)
		{
			for (int i = 0, n = (int)Math.Round(seconds / step); i < n; i++) Step(step);
		}

		/// <summary>Clears the scene, Time, PlayerPrefs, Input, Application, Screen and the log.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in Objects.ToArray())
				if (go.InScene && go.transform.m_Parent == null && go.activeInHierarchy) go.Deactivate();
			foreach (GameObject go in Objects) go.m_Destroyed = true;
			Objects.Clear();
			Invokes.Clear();
			Coroutines.Clear();
			Destroys.Clear();
			frameCount = 0;
			Time.s_Time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
			Input.Clear();
			Application.Reset();
			Screen.width = 960;
			Screen.height = 640;
			Log.Clear();
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, System.Collections.IEnumerator routine, string method)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { Owner = owner, Routine = routine, Method = method };
			Coroutines.Add(c);
			c.Step();
			return c;
		}

		internal static void StopCoroutines (MonoBehaviour owner, string method)
		{
			foreach (Coroutine c in Coroutines)
				if (c.Owner == (object)owner && (method == null || c.Method == method)) c.Done = true;
		}

		internal static void ScheduleDestroy (Object obj, float t)
		{
			Destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + t));
		}

		/// <summary>
		/// Unity calls OnDestroy on each awake script of a destroyed object. This stub never does:
		/// it at most sends OnDisable and stops the coroutines.
		/// </summary>
		static void DestroyNow (Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				if (go.InScene && go.activeInHierarchy) go.Deactivate();
				if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
				MarkDestroyed(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb)
				{
					if (mb.m_Enabled && mb.m_Awake && c.gameObject.activeInHierarchy) mb.Call("OnDisable");
					StopCoroutines(mb, null);
				}
				c.m_Destroyed = true;
				c.gameObject.m_Components.Remove(c);
			}
		}

		static void MarkDestroyed (GameObject go)
		{
			go.m_Destroyed = true;
			Objects.Remove(go);
			foreach (Component c in go.m_Components)
				if (c is MonoBehaviour mb) StopCoroutines(mb, null);
			foreach (Transform child in go.transform.m_Children) MarkDestroyed(child.gameObject);
		}
	}
}
