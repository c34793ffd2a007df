// Stand-in for the Unity engine: MonoBehaviour with its messages, coroutines and Invoke (see Object.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awake, m_Started;

		static readonly Dictionary<string, MethodInfo> Methods = new Dictionary<string, MethodInfo>();

		/// <summary>The method of that name, public or not, declared on the type or a base type.</summary>
		internal static MethodInfo FindMethod (Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (Methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			return Methods[key] = found;
		}

		/// <summary>Awake once, then OnEnable while enabled and active.</summary>
		internal void Wake ()
		{
			if (!m_Awake) { m_Awake = true; Call("Awake"); }
			if (m_Enabled && IsAlive && gameObject.activeInHierarchy) Call("OnEnable");
		}

		internal void Call (string message)
		{
			MethodInfo m = FindMethod(GetType(), message);
			if (m != null) Run(m, null);
		}

		/// <summary>Runs a message as Unity does: an exception is logged and play goes on.</summary>
		internal void Run (MethodInfo m, object[] args)
		{
			try
			{
				object result = m.Invoke(this, args);
				if (result is IEnumerator routine) Engine.StartCoroutine(this, routine, m.Name);
			}
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
		}

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine (string methodName)
		{
			MethodInfo m = FindMethod(GetType(), methodName);
			return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
		}

		public void StopCoroutine (string methodName) { Engine.StopCoroutines(this, methodName); }
		public void StopAllCoroutines () { Engine.StopCoroutines(this, null); }

		public void Invoke (string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.Invokes.Add(new Engine.Invocation { Owner = this, Method = methodName, Due = Time.s_Time + time, Repeat = repeatRate });
		}

		public void CancelInvoke () { CancelInvoke(null); }

		public void CancelInvoke (string methodName)
		{
			foreach (Engine.Invocation i in Engine.Invokes)
				if (i.Owner == this && (methodName == null || i.Method == methodName)) i.Cancelled = true;
		}

		public static void print (object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds (float seconds) { m_Seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour Owner;
		internal IEnumerator Routine;
		internal string Method;
		internal bool Done;
		internal int ResumeFrame;
		internal double ResumeAt;

		/// <summary>Runs up to the next yield; a wait lasts its scaled seconds and at least a frame.</summary>
		internal void Step ()
		{
			try
			{
				if (!Routine.MoveNext()) { Done = true; return; }
			}
			catch (Exception e) { Debug.LogError(e); Done = true; return; }
			ResumeFrame = Engine.frameCount + 1;
			ResumeAt = Routine.Current is WaitForSeconds w ? Time.s_Time + w.m_Seconds : 0;
		}
	}
}
