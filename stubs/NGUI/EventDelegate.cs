// Stands in for NGUI's EventDelegate: a method of a MonoBehaviour, named, that a widget calls when
// its event happens (selection, value change...).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	[SerializeField] MonoBehaviour m_mbTarget;
	[SerializeField] string m_szMethodName;

	// for the engine's copy of serialized fields
	EventDelegate()
	{
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		m_mbTarget = target;
		m_szMethodName = methodName;
	}

	// calls the method if its object still exists
	public bool Execute()
	{
		if (m_mbTarget == null || string.IsNullOrEmpty(m_szMethodName))
			return false;
		MethodInfo mi = null;
		// Only a method with no parameters is found, unlike NGUI, whose delegates can also pass
		// parameters.
		for (Type t = m_mbTarget.GetType(); mi == null && t != null; t = t.BaseType)
			mi = t.GetMethod(m_szMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
		if (mi == null)
		{
			Debug.LogError("Could not find method '" + m_szMethodName + "' on " + m_mbTarget.GetType());
			return false;
		}
		mi.Invoke(m_mbTarget, BindingFlags.DoNotWrapExceptions, null, null, null);
		return true;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		// a delegate may change the list while it runs
		EventDelegate[] arr = list.ToArray();
		for (int i = 0; i < arr.Length; i++)
		{
			if (arr[i] != null)
				arr[i].Execute();
		}
	}
}
