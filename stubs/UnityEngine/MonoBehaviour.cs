// Stands in for UnityEngine.MonoBehaviour: the lifecycle messages (found by reflection once per
// type), coroutines and Invoke; and the yield instructions coroutines wait on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_bAwoken;
		internal bool m_bStarted;
		internal bool m_bOnEnableCalled;

		#region lifecycle
		// the object became active in hierarchy (or this was added to an active one)
		internal void OnBecameActive()
		{
			LifeMethods lm = LifeMethods.Get(GetType());
			if (!m_bAwoken)
			{
				m_bAwoken = true;
				PlayerLoop.Call(this, lm.m_miAwake, null);
				if (m_bDestroyed || !m_gameObject.activeInHierarchy)
					return;
			}
			if (m_bEnabled && !m_bOnEnableCalled)
			{
				m_bOnEnableCalled = true;
				PlayerLoop.Call(this, lm.m_miOnEnable, null);
			}
		}

		internal void OnBecameInactive()
		{
			PlayerLoop.StopCoroutines(this, null);
			if (m_bOnEnableCalled)
			{
				m_bOnEnableCalled = false;
				PlayerLoop.Call(this, LifeMethods.Get(GetType()).m_miOnDisable, null);
			}
		}

		internal void OnEnabledChanged()
		{
			if (!m_bAwoken || !m_gameObject.activeInHierarchy)
				return;
			if (m_bEnabled && !m_bOnEnableCalled)
			{
				m_bOnEnableCalled = true;
				PlayerLoop.Call(this, LifeMethods.Get(GetType()).m_miOnEnable, null);
			}
			else if (!m_bEnabled && m_bOnEnableCalled)
			{
				m_bOnEnableCalled = false;
				PlayerLoop.Call(this, LifeMethods.Get(GetType()).m_miOnDisable, null);
			}
		}

		internal void OnDestroyed()
		{
			OnBecameInactive();
			PlayerLoop.CancelInvokes(this, null);
			if (m_bAwoken)
				PlayerLoop.Call(this, LifeMethods.Get(GetType()).m_miOnDestroy, null);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
		#endregion

		#region coroutines
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return StartCoroutine(routine, null);
		}

		Coroutine StartCoroutine(IEnumerator routine, string szName)
		{
			if (routine == null)
				throw new NullReferenceException("routine is null");
			if (!m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(this, routine, szName);
			PlayerLoop.StartCoroutine(co);
			return co;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo mi = FindMethod(GetType(), methodName);
			if (mi == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] arrArg = mi.GetParameters().Length == 0 ? null : new object[] { value };
			IEnumerator routine = mi.Invoke(this, arrArg) as IEnumerator;
			return StartCoroutine(routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			PlayerLoop.StopCoroutines(this, methodName);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			PlayerLoop.StopCoroutine(this, routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
				routine.Stop();
		}

		public void StopAllCoroutines()
		{
			PlayerLoop.StopCoroutines(this, null);
		}
		#endregion

		#region invoke
		public void Invoke(string methodName, float time)
		{
			PlayerLoop.AddInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			PlayerLoop.CancelInvokes(this, null);
		}

		public void CancelInvoke(string methodName)
		{
			PlayerLoop.CancelInvokes(this, methodName);
		}

		public bool IsInvoking()
		{
			return PlayerLoop.IsInvoking(this, null);
		}

		public bool IsInvoking(string methodName)
		{
			return PlayerLoop.IsInvoking(this, methodName);
		}
		#endregion

		// the most derived method of that name without parameters, or with one, at any access level
		internal static MethodInfo FindMethod(Type type, string szName)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name == szName && mi.GetParameters().Length <= 1)
						return mi;
				}
			}
			return null;
		}
	}

	// the lifecycle methods of one type, looked up once
	internal sealed class LifeMethods
	{
		static Dictionary<Type, LifeMethods> s_dic = new Dictionary<Type, LifeMethods>();

		internal MethodInfo m_miAwake, m_miOnEnable, m_miOnDisable, m_miStart, m_miFixedUpdate, m_miUpdate, m_miLateUpdate, m_miOnDestroy, m_miOnGUI, m_miOnApplicationQuit;

		internal static LifeMethods Get(Type type)
		{
			LifeMethods lm;
			if (s_dic.TryGetValue(type, out lm))
				return lm;
			lm = new LifeMethods();
			lm.m_miAwake = Find(type, "Awake");
			lm.m_miOnEnable = Find(type, "OnEnable");
			lm.m_miOnDisable = Find(type, "OnDisable");
			lm.m_miStart = Find(type, "Start");
			lm.m_miFixedUpdate = Find(type, "FixedUpdate");
			lm.m_miUpdate = Find(type, "Update");
			lm.m_miLateUpdate = Find(type, "LateUpdate");
			lm.m_miOnDestroy = Find(type, "OnDestroy");
			lm.m_miOnGUI = Find(type, "OnGUI");
			lm.m_miOnApplicationQuit = Find(type, "OnApplicationQuit");
			s_dic[type] = lm;
			return lm;
		}

		static MethodInfo Find(Type type, string szName)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name == szName && mi.GetParameters().Length == 0 && !mi.IsGenericMethodDefinition)
						return mi;
				}
			}
			return null;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_fSeconds;

		public WaitForSeconds(float seconds)
		{
			m_fSeconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		Func<bool> m_fnPredicate;

		public WaitUntil(Func<bool> predicate)
		{
			m_fnPredicate = predicate;
		}

		public override bool keepWaiting { get { return !m_fnPredicate(); } }
	}

	// a running coroutine: a stack of enumerators (nested ones on top) and what it waits for
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_mbOwner;
		internal IEnumerator m_routine;
		internal string m_szName;
		internal Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal object m_oWait;
		internal float m_fWakeTime;
		internal int m_iYieldFrame;
		internal bool m_bDone;

		internal Coroutine(MonoBehaviour mbOwner, IEnumerator routine, string szName)
		{
			m_mbOwner = mbOwner;
			m_routine = routine;
			m_szName = szName;
			m_stack.Push(routine);
		}

		internal void Stop()
		{
			m_bDone = true;
			m_stack.Clear();
		}
	}
}
