// Stand-in for the Unity engine: Time, PlayerPrefs, Application, Input, Screen, Debug, Physics and
// RenderSettings (see Object.cs). What the host sets or reads is marked "for the host".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double s_Time;

		public static float timeScale = 1f;

		/// <summary>The frame's seconds times timeScale.</summary>
		public static float deltaTime { get; internal set; }

		public static float time { get { return (float)s_Time; } }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> Ints = new Dictionary<string, int>();

		public static int GetInt (string key) { return GetInt(key, 0); }
		public static int GetInt (string key, int defaultValue) { return Ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { Ints[key] = value; }
		public static void Save () { }
		public static void DeleteAll () { Ints.Clear(); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class AsyncOperation { }

	/// <summary>No scene is built: a load is logged and kept for the host to read.</summary>
	public static class Application
	{
		/// <summary>The scene last asked for, by name or index, for the host.</summary>
		public static string requestedLevel;

		/// <summary>The URL last opened, for the host.</summary>
		public static string openedURL;

		/// <summary>Set by the host.</summary>
		public static int loadedLevel;

		/// <summary>NotReachable unless the host sets it.</summary>
		public static NetworkReachability internetReachability;

		public static void LoadLevel (string name) { Request(name); }

		public static AsyncOperation LoadLevelAsync (string name) { Request(name); return new AsyncOperation(); }

		public static AsyncOperation LoadLevelAsync (int index) { Request(index.ToString()); return new AsyncOperation(); }

		public static void OpenURL (string url)
		{
			openedURL = url;
			Debug.Log("Application.OpenURL " + url);
		}

		static void Request (string level)
		{
			requestedLevel = level;
			Debug.Log("Application.LoadLevel " + level);
		}

		internal static void Reset ()
		{
			requestedLevel = openedURL = null;
			loadedLevel = 0;
			internetReachability = NetworkReachability.NotReachable;
		}
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>The host sets the touches and keys for the coming frame; they clear after it.</summary>
	public static class Input
	{
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }

		internal static void Clear ()
		{
			touches.Clear();
			keysDown.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Engine.Log.Add(line);
			Console.WriteLine(line);
		}

		public static void LogError (object message) { Log("Error: " + message); }
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	/// <summary>Casts against the enabled BoxColliders of active objects, as axis-aligned boxes.</summary>
	public static class Physics
	{
		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			return Cast(start, end - start, (end - start).magnitude, out hitInfo);
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Cast(origin, direction, float.PositiveInfinity, out hitInfo);
		}

		static bool Cast (Vector3 origin, Vector3 direction, float maxDistance, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 d = direction.normalized;
			foreach (GameObject go in Engine.Objects.ToArray())
			{
				var box = go.GetComponent<BoxCollider>();
				if (box == null || !box.enabled || !go.InScene || !go.activeInHierarchy) continue;
				Vector3 min = go.transform.position + box.center - box.size / 2, max = min + box.size;
				float near = 0, far = maxDistance;
				if (!Slab(origin.x, d.x, min.x, max.x, ref near, ref far) || !Slab(origin.y, d.y, min.y, max.y, ref near, ref far)
					|| !Slab(origin.z, d.z, min.z, max.z, ref near, ref far) || near <= 0 || near >= hitInfo.distance) continue;
				hitInfo = new RaycastHit { collider = box, point = origin + d * near, distance = near };
			}
			if (hitInfo.collider == null) hitInfo = default(RaycastHit);
			return hitInfo.collider != null;
		}

		static bool Slab (float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}
}
