// Stand-in for the Unity engine: GameObject, Component and Behaviour (see Object.cs).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal bool m_Active = true;
		internal bool m_Prefab;
		internal readonly List<Component> m_Components = new List<Component>();
		readonly Transform m_Transform;

		/// <summary>
		/// Any string is accepted as a tag here. Unity throws when the tag is not defined in the
		/// project's tag list.
		/// </summary>
		public string tag = "Untagged";

		public GameObject () : this("New Game Object") { }

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			m_Transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			Engine.Objects.Add(this);
			foreach (Type t in components)
				if (t != typeof(RectTransform)) AddComponent(t);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_Active; } }

		public bool activeInHierarchy
		{
			get { return m_Active && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); }
		}

		/// <summary>False for a prefab and everything under it: kept out of the scene.</summary>
		internal bool InScene { get { return IsAlive && !m_Transform.root.gameObject.m_Prefab; } }

		public void SetActive (bool value)
		{
			if (value == m_Active) return;
			bool was = activeInHierarchy;
			m_Active = value;
			if (!InScene || was == activeInHierarchy) return;
			if (value) Activate(); else Deactivate();
		}

		/// <summary>Awake (once) and OnEnable down the hierarchy, as the object becomes active.</summary>
		internal void Activate ()
		{
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour mb && mb.IsAlive) mb.Wake();
			foreach (Transform child in m_Transform.m_Children.ToArray())
				if (child.gameObject.m_Active) child.gameObject.Activate();
		}

		internal void Deactivate ()
		{
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour mb && mb.m_Awake)
				{
					Engine.StopCoroutines(mb, null);
					if (mb.m_Enabled) mb.Call("OnDisable");
				}
			foreach (Transform child in m_Transform.m_Children.ToArray())
				if (child.gameObject.m_Active) child.gameObject.Deactivate();
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in m_Components)
				if (c is T t && c.IsAlive) return t;
			return default(T);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (c is MonoBehaviour mb && InScene && activeInHierarchy) mb.Wake();
			return c;
		}

		/// <summary>The first active object in the scene with this name, or null.</summary>
		public static GameObject Find (string name)
		{
			// Only the object's own name is compared here. Unity's Find also accepts a path of
			// names separated by slashes.
			foreach (GameObject go in Engine.Objects.ToArray())
				if (go.name == name && go.InScene && go.activeInHierarchy) return go;
			return null;
		}

		public void SendMessage (string methodName) { SendMessage(methodName, null); }

		/// <summary>
		/// Calls the method, public or not, on every MonoBehaviour of this object; an error is
		/// logged when none has it, or when it throws.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			bool received = false;
			foreach (Component c in m_Components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || !mb.IsAlive) continue;
				MethodInfo m = MonoBehaviour.FindMethod(mb.GetType(), methodName);
				if (m == null) continue;
				received = true;
				mb.Run(m, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

		internal override bool IsAlive { get { return !m_Destroyed && m_GameObject != null && !m_GameObject.m_Destroyed; } }

		public T GetComponent<T> () { return m_GameObject.GetComponent<T>(); }
		public void SendMessage (string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage (string methodName, object value) { m_GameObject.SendMessage(methodName, value); }

		/// <summary>Called on a copy made by Instantiate once its fields are copied.</summary>
		internal virtual void AfterCopy () { }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (value == m_Enabled) return;
				m_Enabled = value;
				if (this is MonoBehaviour mb && m_GameObject.InScene && m_GameObject.activeInHierarchy)
				{
					if (value) mb.Wake();
					else if (mb.m_Awake) mb.Call("OnDisable");
				}
			}
		}
	}
}
