// Stand-in for the Unity engine: the built-in components the scripts use, and UnityEngine.UI (see
// Object.cs). Nothing is drawn or heard; each keeps the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	/// <summary>What the host hands to OnCollisionEnter, as the physics engine would.</summary>
	public class Collision
	{
		public Collider collider;
	}

	public sealed class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1f;
		internal float time;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> m_Clips = new Dictionary<string, AnimationState>();
		AnimationState m_Playing;

		/// <summary>Adds a named clip with a length in seconds, for the host.</summary>
		public void AddClip (string name, float length)
		{
			m_Clips[name] = new AnimationState { name = name, length = length };
		}

		public AnimationState this[string name] { get { return m_Clips.TryGetValue(name, out AnimationState s) ? s : null; } }

		public bool Play (string name)
		{
			if (!m_Clips.TryGetValue(name, out m_Playing))
			{
				Debug.LogError("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			m_Playing.time = 0;
			return true;
		}

		public void Stop () { m_Playing = null; }

		/// <summary>From Play until Stop, another Play, or the clip's length at its speed.</summary>
		public bool IsPlaying (string name) { return m_Playing != null && m_Playing.name == name; }

		internal void Advance (float deltaTime)
		{
			if (m_Playing == null || m_Playing.speed == 0) return;
			m_Playing.time += deltaTime * Math.Abs(m_Playing.speed);
			if (m_Playing.time >= m_Playing.length) m_Playing = null;
		}

		internal override void AfterCopy ()
		{
			var clips = new Dictionary<string, AnimationState>();
			foreach (AnimationState s in m_Clips.Values) clips[s.name] = new AnimationState { name = s.name, length = s.length, speed = s.speed };
			m_Clips = clips;
			m_Playing = null;
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

		public float speed = 1f;
		public void SetBool (string name, bool value) { m_Bools[name] = value; }
		public bool GetBool (string name) { return m_Bools.TryGetValue(name, out bool v) && v; }
		internal override void AfterCopy () { m_Bools = new Dictionary<string, bool>(m_Bools); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play marks the source as playing until Stop is called, even with no clip. In Unity,
		/// isPlaying turns false again when the clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
	}

	public class Light : Behaviour
	{
		public Color color;
		public float intensity = 1f;
	}

	public class Skybox : Behaviour { }

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
	}

	public class ParticleSystem : Component { }
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		float m_FillAmount = 1f;

		/// <summary>Clamped to 0..1.</summary>
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp(value, 0f, 1f); } }
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class ScrollRect : MonoBehaviour { }
}
