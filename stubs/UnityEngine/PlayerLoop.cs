// Stands in for Unity's player loop: runs simulated frames of a fixed 1/30 s (Start, FixedUpdate,
// Update, coroutines, Invoke, LateUpdate, end-of-frame coroutines, pending destroys) over the
// registry of root GameObjects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float FRAME_TIME = 1f / 30f;

		internal static List<GameObject> s_listRoot = new List<GameObject>();
		static List<Coroutine> s_listCoroutine = new List<Coroutine>();
		static List<InvokeEntry> s_listInvoke = new List<InvokeEntry>();
		static List<KeyValuePair<Object, float>> s_listDestroy = new List<KeyValuePair<Object, float>>();

		sealed class InvokeEntry
		{
			internal MonoBehaviour m_mb;
			internal string m_szMethod;
			internal float m_fTime;
			internal float m_fRate;
		}

		static bool s_bHasQuit;

		// the root GameObjects of the scene, in creation order
		public static IList<GameObject> roots { get { return s_listRoot.AsReadOnly(); } }

		// Application.Quit was called and the player has stopped: no more frames run
		public static bool hasQuit { get { return s_bHasQuit; } }

		// runs frames until that much game time has passed
		public static void RunSeconds(float seconds)
		{
			float fEnd = Time.time + seconds - FRAME_TIME * 0.5f;
			do
				RunFrame();
			while (Time.time < fEnd && !s_bHasQuit);
		}

		// runs one frame; actInput, if any, at the start of Update, where NGUI's UICamera delivers its events
		public static void RunFrame(Action actInput = null)
		{
			if (s_bHasQuit)
				return;
			WWW.WaitPending();
			Time.Advance(FRAME_TIME);
			Input.BeginFrame();

			List<MonoBehaviour> list = Collect();
			foreach (MonoBehaviour mb in list)
			{
				if (!mb.m_bStarted && IsRunning(mb))
				{
					mb.m_bStarted = true;
					object oRet = Call(mb, LifeMethods.Get(mb.GetType()).m_miStart, null);
					if (oRet is IEnumerator && IsRunning(mb))
						mb.StartCoroutine((IEnumerator)oRet);
				}
			}
			// FixedUpdate runs exactly once per frame, ahead of Update, whereas Unity can run it
			// zero or several times in one frame.
			RunPhase(list, 0);
			if (actInput != null)
				actInput();
			RunPhase(list, 1);
			RunCoroutines(false);
			RunInvokes();
			RunPhase(list, 2);
			// OnGUI is called once per frame here, while Unity calls it once for each GUI event,
			// so at least for layout and for repaint.
			RunPhase(list, 3);
			RunCoroutines(true);
			// Pending destroys take effect after the end-of-frame coroutines, so an object
			// destroyed this frame still tests non-null inside them, unlike Unity, which destroys
			// it before rendering and so before WaitForEndOfFrame resumes.
			RunDestroys();
			if (Application.s_bQuitRequested)
				Quit();
		}

		static List<MonoBehaviour> Collect()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in s_listRoot.ToArray())
				CollectTree(go, list);
			return list;
		}

		static void CollectTree(GameObject go, List<MonoBehaviour> list)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.m_listComponent)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.m_bEnabled)
					list.Add(mb);
			}
			foreach (Transform tr in go.transform.m_listChild)
				CollectTree(tr.gameObject, list);
		}

		static bool IsRunning(MonoBehaviour mb)
		{
			return !mb.m_bDestroyed && mb.m_bEnabled && mb.m_bAwoken && mb.m_gameObject.activeInHierarchy;
		}

		// 0 FixedUpdate, 1 Update, 2 LateUpdate, 3 OnGUI: only behaviours that have had their Start
		static void RunPhase(List<MonoBehaviour> list, int iPhase)
		{
			foreach (MonoBehaviour mb in list)
			{
				if (!mb.m_bStarted || !IsRunning(mb))
					continue;
				LifeMethods lm = LifeMethods.Get(mb.GetType());
				MethodInfo mi = iPhase == 0 ? lm.m_miFixedUpdate : iPhase == 1 ? lm.m_miUpdate : iPhase == 2 ? lm.m_miLateUpdate : lm.m_miOnGUI;
				if (mi != null)
					Call(mb, mi, null);
			}
		}

		// calls a method of a behaviour; an exception is logged and the frame goes on, as in Unity
		internal static object Call(MonoBehaviour mb, MethodInfo mi, object[] arrArg)
		{
			if (mi == null)
				return null;
			try
			{
				return mi.Invoke(mb, arrArg);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			return null;
		}

		#region coroutines
		internal static void StartCoroutine(Coroutine co)
		{
			Step(co);
			if (!co.m_bDone)
				s_listCoroutine.Add(co);
		}

		// runs the coroutine to its next yield
		static void Step(Coroutine co)
		{
			while (!co.m_bDone)
			{
				IEnumerator it = co.m_stack.Peek();
				bool bNext;
				try
				{
					bNext = it.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					co.Stop();
					return;
				}
				if (co.m_bDone)
					return;
				if (!bNext)
				{
					co.m_stack.Pop();
					if (co.m_stack.Count == 0)
					{
						co.m_bDone = true;
						ResumeWaiters(co);
					}
					continue;
				}
				object oWait = it.Current;
				if (oWait is IEnumerator)
				{
					co.m_stack.Push((IEnumerator)oWait);
					continue;
				}
				co.m_oWait = oWait;
				co.m_iYieldFrame = Time.frameCount;
				if (oWait is WaitForSeconds)
					co.m_fWakeTime = Time.time + ((WaitForSeconds)oWait).m_fSeconds;
				return;
			}
		}

		// a coroutine that yielded this one goes on as soon as it ends, as in Unity
		static void ResumeWaiters(Coroutine coDone)
		{
			foreach (Coroutine co in s_listCoroutine.ToArray())
			{
				if (!co.m_bDone && co.m_oWait == coDone)
					Step(co);
			}
		}

		static bool IsReady(Coroutine co, bool bEndOfFrame)
		{
			object oWait = co.m_oWait;
			if (oWait is WaitForEndOfFrame)
				return bEndOfFrame;
			if (bEndOfFrame || co.m_iYieldFrame >= Time.frameCount)
				return false;
			if (oWait is WaitForSeconds)
				return Time.time >= co.m_fWakeTime;
			if (oWait is Coroutine)
				return ((Coroutine)oWait).m_bDone;
			// Any other yielded value resumes the next frame, including a CustomYieldInstruction
			// whose keepWaiting is still true, unlike Unity, which keeps polling keepWaiting every
			// frame.
			return true;
		}

		static void RunCoroutines(bool bEndOfFrame)
		{
			foreach (Coroutine co in s_listCoroutine.ToArray())
			{
				if (!co.m_bDone && IsReady(co, bEndOfFrame))
					Step(co);
			}
			s_listCoroutine.RemoveAll(co => co.m_bDone);
		}

		internal static void StopCoroutines(MonoBehaviour mb, string szName)
		{
			foreach (Coroutine co in s_listCoroutine)
			{
				if (co.m_mbOwner == (object)mb && (szName == null || co.m_szName == szName))
					co.Stop();
			}
		}

		internal static void StopCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			foreach (Coroutine co in s_listCoroutine)
			{
				if (co.m_mbOwner == (object)mb && co.m_routine == routine)
					co.Stop();
			}
		}
		#endregion

		#region invoke
		internal static void AddInvoke(MonoBehaviour mb, string szMethod, float fTime, float fRate)
		{
			InvokeEntry ie = new InvokeEntry();
			ie.m_mb = mb;
			ie.m_szMethod = szMethod;
			ie.m_fTime = Time.time + fTime;
			ie.m_fRate = fRate;
			s_listInvoke.Add(ie);
		}

		internal static void CancelInvokes(MonoBehaviour mb, string szMethod)
		{
			s_listInvoke.RemoveAll(ie => ie.m_mb == (object)mb && (szMethod == null || ie.m_szMethod == szMethod));
		}

		internal static bool IsInvoking(MonoBehaviour mb, string szMethod)
		{
			foreach (InvokeEntry ie in s_listInvoke)
			{
				if (ie.m_mb == (object)mb && (szMethod == null || ie.m_szMethod == szMethod))
					return true;
			}
			return false;
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry ie in s_listInvoke.ToArray())
			{
				if (Time.time < ie.m_fTime || !s_listInvoke.Contains(ie))
					continue;
				if (ie.m_fRate > 0f)
					ie.m_fTime += ie.m_fRate;
				else
					s_listInvoke.Remove(ie);
				if (ie.m_mb.m_bDestroyed)
					continue;
				MethodInfo mi = MonoBehaviour.FindMethod(ie.m_mb.GetType(), ie.m_szMethod);
				if (mi == null || mi.GetParameters().Length != 0)
				{
					Debug.LogError("Trying to Invoke method: " + ie.m_mb.GetType().Name + "." + ie.m_szMethod + " couldn't be called.");
					continue;
				}
				object oRet = Call(ie.m_mb, mi, null);
				if (oRet is IEnumerator && ie.m_mb.m_gameObject.activeInHierarchy)
					ie.m_mb.StartCoroutine((IEnumerator)oRet);
			}
		}
		#endregion

		#region destroy
		internal static void AddDestroy(Object obj, float fTime)
		{
			s_listDestroy.Add(new KeyValuePair<Object, float>(obj, fTime));
		}

		static void RunDestroys()
		{
			List<KeyValuePair<Object, float>> listDue = new List<KeyValuePair<Object, float>>();
			for (int i = s_listDestroy.Count - 1; i >= 0; i--)
			{
				if (s_listDestroy[i].Value <= Time.time)
				{
					listDue.Insert(0, s_listDestroy[i]);
					s_listDestroy.RemoveAt(i);
				}
			}
			foreach (KeyValuePair<Object, float> kv in listDue)
			{
				if (!kv.Key.m_bDestroyed)
					kv.Key.DestroyNow();
			}
		}
		#endregion

		// the player stops: OnApplicationQuit on every behaviour, as Unity does
		static void Quit()
		{
			s_bHasQuit = true;
			// Only OnApplicationQuit is called, and no OnDisable or OnDestroy follows, unlike
			// Unity's shutdown.
			foreach (MonoBehaviour mb in Collect())
				Call(mb, LifeMethods.Get(mb.GetType()).m_miOnApplicationQuit, null);
		}
	}
}
