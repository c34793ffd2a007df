// Stand-in for the Unity engine (UnityEngine), which can't run here: only the members the scripts and
// the other stand-ins call, behaving as Unity documents them, with no rendering, sound, physics
// simulation or scene files. Engine.cs holds the frame driver that tests and the example use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_Name = "";
		internal bool m_Destroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		internal virtual bool IsAlive { get { return !m_Destroyed; } }

		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals(o, null) && o.IsAlive;
		}

		public static bool operator == (Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public override bool Equals (object other) { return other is Object o ? this == o : other == null && !this; }

		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString () { return name; }

		public static void Destroy (Object obj) { Destroy(obj, 0f); }

		public static void Destroy (Object obj, float t)
		{
			if (obj) Engine.ScheduleDestroy(obj, t);
		}

		/// <summary>
		/// Empty body: in Unity this keeps the object alive when a new scene loads, but here it
		/// does nothing.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { }

		/// <summary>
		/// Copies a GameObject with its children and components into the scene; references inside the
		/// copied hierarchy point at the copies.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject original works here, and a Component original throws
			// InvalidCastException. Unity instead clones that component's whole GameObject and
			// returns the copied component.
			GameObject source = (GameObject)(object)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy) copy.Activate();
			return (T)(object)copy;
		}

		static GameObject CloneTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.tag = source.tag;
			copy.m_Active = source.m_Active;
			copy.transform.m_Parent = parent;
			if (parent != null) parent.m_Children.Add(copy.transform);
			copy.transform.m_LocalPosition = source.transform.m_LocalPosition;
			copy.transform.m_LocalRotation = source.transform.m_LocalRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.m_Components)
			{
				if (c is Transform) continue;
				var clone = (Component)Activator.CreateInstance(c.GetType(), true);
				clone.m_GameObject = copy;
				if (c is Behaviour b) ((Behaviour)clone).m_Enabled = b.m_Enabled;
				copy.m_Components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.m_Children)
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static readonly HashSet<Type> Infrastructure = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			// Every instance field is copied, private and non-serialized ones included. Unity
			// copies only serialized fields and leaves the rest at their defaults.
			for (Type t = from.GetType(); !Infrastructure.Contains(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
			to.AfterCopy();
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
