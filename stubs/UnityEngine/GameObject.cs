// Stands in for UnityEngine.GameObject: components, activation (runs Awake/OnEnable/OnDisable as
// Unity does), SendMessage by reflection, and Find among the active objects.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver,
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_listComponent = new List<Component>();
		internal bool m_bActiveSelf = true;
		internal bool m_bHold;	// set while Instantiate builds the clone: the tree counts as inactive

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true, false)
		{
		}

		internal GameObject(string szName, bool bActive, bool bHold)
		{
			name = szName;
			m_bActiveSelf = bActive;
			m_bHold = bHold;
			Transform tr = new Transform();
			tr.m_gameObject = this;
			m_listComponent.Add(tr);
			PlayerLoop.s_listRoot.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)m_listComponent[0]; } }

		#region activation
		public bool activeSelf { get { return m_bActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!m_bActiveSelf || m_bHold || m_bDestroyed)
					return false;
				Transform trParent = transform.m_trParent;
				return trParent == null || trParent.gameObject.activeInHierarchy;
			}
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			// A destroyed object ignores SetActive here and nothing happens, whereas Unity throws
			// a MissingReferenceException.
			if (m_bActiveSelf == value || m_bDestroyed)
				return;
			bool bWas = activeInHierarchy;
			m_bActiveSelf = value;
			bool bNow = activeInHierarchy;
			if (bNow && !bWas)
				Activate();
			else if (bWas && !bNow)
				Deactivate();
		}

		// the tree has just become active in hierarchy: Awake, then OnEnable, parents first
		internal void Activate()
		{
			Component[] arr = m_listComponent.ToArray();
			foreach (Component c in arr)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.m_bDestroyed && activeInHierarchy)
					mb.OnBecameActive();
			}
			Transform[] arrChild = transform.m_listChild.ToArray();
			foreach (Transform tr in arrChild)
			{
				GameObject go = tr.gameObject;
				if (go.m_bActiveSelf && activeInHierarchy && go.transform.m_trParent == transform)
					go.Activate();
			}
		}

		// the tree has just become inactive: OnDisable, coroutines stopped
		internal void Deactivate()
		{
			Component[] arr = m_listComponent.ToArray();
			foreach (Component c in arr)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.m_bDestroyed)
					mb.OnBecameInactive();
			}
			Transform[] arrChild = transform.m_listChild.ToArray();
			foreach (Transform tr in arrChild)
			{
				if (tr.gameObject.m_bActiveSelf)
					tr.gameObject.Deactivate();
			}
		}
		#endregion

		#region components
		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component c = AddComponentRaw(componentType);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && activeInHierarchy)
				mb.OnBecameActive();
			return c;
		}

		internal Component AddComponentRaw(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_gameObject = this;
			m_listComponent.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_listComponent)
			{
				if (c is T)
					return (T)(object)c;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			GetComponentsTo(list, false, false);
			return list.ToArray();
		}

		void GetComponentsTo<T>(List<T> list, bool bChildren, bool bIncludeInactive)
		{
			foreach (Component c in m_listComponent)
			{
				if (c is T)
					list.Add((T)(object)c);
			}
			if (!bChildren)
				return;
			foreach (Transform tr in transform.m_listChild)
			{
				if (bIncludeInactive || tr.gameObject.activeInHierarchy)
					tr.gameObject.GetComponentsTo(list, true, bIncludeInactive);
			}
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return default(T);
			T t = GetComponent<T>();
			if (t != null)
				return t;
			foreach (Transform tr in transform.m_listChild)
			{
				t = tr.gameObject.GetComponentInChildren<T>(includeInactive);
				if (t != null)
					return t;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			if (includeInactive || activeInHierarchy)
				GetComponentsTo(list, true, includeInactive);
			return list.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform tr = transform; tr != null; tr = tr.m_trParent)
			{
				if (!tr.gameObject.activeInHierarchy)
					continue;
				T t = tr.gameObject.GetComponent<T>();
				if (t != null)
					return t;
			}
			return default(T);
		}
		#endregion

		#region messages
		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		// calls the method on every MonoBehaviour of this object (disabled ones too), as Unity does
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy)
				return;
			bool bFound = false;
			foreach (Component c in m_listComponent.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.m_bDestroyed && CallMessage(mb, methodName, value))
					bFound = true;
			}
			if (!bFound && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		static bool CallMessage(MonoBehaviour mb, string szMethod, object value)
		{
			bool bNeedsArg = false;
			MethodInfo miNoArg = null;		// with a value, an overload that takes it goes first
			for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name != szMethod)
						continue;
					ParameterInfo[] arrParam = mi.GetParameters();
					object[] arrArg = null;
					if (arrParam.Length == 1 && value == null)
					{
						bNeedsArg = true;
						continue;
					}
					if (arrParam.Length > 1 || (arrParam.Length == 1 && !ConvertArg(value, arrParam[0].ParameterType, out arrArg)))
						continue;
					if (arrParam.Length == 0 && value != null)
					{
						miNoArg = miNoArg ?? mi;
						continue;
					}
					Call(mb, mi, arrArg);
					return true;
				}
			}
			if (miNoArg != null)
			{
				Call(mb, miNoArg, null);
				return true;
			}
			if (bNeedsArg)
				Debug.LogError("Failed to call function " + szMethod + " of class " + mb.GetType().Name + ". Calling function " + szMethod + " with no parameters but the function requires 1.");
			return bNeedsArg;
		}

		static void Call(MonoBehaviour mb, MethodInfo mi, object[] arrArg)
		{
			object oRet = PlayerLoop.Call(mb, mi, arrArg);
			if (oRet is System.Collections.IEnumerator)
				mb.StartCoroutine((System.Collections.IEnumerator)oRet);
		}

		// a value of the parameter's type goes as it is; numbers, text and enums convert
		static bool ConvertArg(object value, Type type, out object[] arrArg)
		{
			arrArg = null;
			object oArg = value;
			try
			{
				if (type.IsInstanceOfType(value))
					oArg = value;
				else if (type.IsEnum)
					oArg = value is string ? Enum.Parse(type, (string)value) : Enum.ToObject(type, value);
				else if (type == typeof(string))
					oArg = value.ToString();
				else if (type.IsPrimitive && value is IConvertible)
					oArg = Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
				else
					return false;
				arrArg = new object[] { oArg };
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion

		#region find
		// by name anywhere among active objects, or by path "a/b" from a root ("/a/b": a is a root)
		public static GameObject Find(string name)
		{
			if (name.IndexOf('/') >= 0)
			{
				string szPath = name.TrimStart('/');
				int iSlash = szPath.IndexOf('/');
				string szRoot = iSlash < 0 ? szPath : szPath.Substring(0, iSlash);
				foreach (GameObject go in PlayerLoop.s_listRoot)
				{
					if (go.name != szRoot || !go.activeInHierarchy)
						continue;
					if (iSlash < 0)
						return go;
					Transform tr = go.transform.Find(szPath.Substring(iSlash + 1));
					if (tr != null && tr.gameObject.activeInHierarchy)
						return tr.gameObject;
				}
				if (name[0] == '/')
					return null;
				foreach (GameObject go in PlayerLoop.s_listRoot)
				{
					GameObject goFound = FindPath(go, name);
					if (goFound != null)
						return goFound;
				}
				return null;
			}
			foreach (GameObject go in PlayerLoop.s_listRoot)
			{
				GameObject goFound = FindName(go, name);
				if (goFound != null)
					return goFound;
			}
			return null;
		}

		static GameObject FindName(GameObject go, string szName)
		{
			if (!go.activeInHierarchy)
				return null;
			if (go.name == szName)
				return go;
			foreach (Transform tr in go.transform.m_listChild)
			{
				GameObject goFound = FindName(tr.gameObject, szName);
				if (goFound != null)
					return goFound;
			}
			return null;
		}

		static GameObject FindPath(GameObject go, string szPath)
		{
			if (!go.activeInHierarchy)
				return null;
			Transform tr = go.transform.Find(szPath);
			if (tr != null && tr.gameObject.activeInHierarchy)
				return tr.gameObject;
			foreach (Transform trChild in go.transform.m_listChild)
			{
				GameObject goFound = FindPath(trChild.gameObject, szPath);
				if (goFound != null)
					return goFound;
			}
			return null;
		}
		#endregion

		#region destroy
		internal override void DestroyNow()
		{
			if (m_bDestroyed)
				return;
			if (activeInHierarchy)
				Deactivate();
			DestroyTree();
			Transform tr = transform;
			if (tr.m_trParent != null)
				tr.m_trParent.m_listChild.Remove(tr);
			else
				PlayerLoop.s_listRoot.Remove(this);
			tr.m_trParent = null;
		}

		// OnDestroy on every awoken behaviour, children first as Unity does
		void DestroyTree()
		{
			foreach (Transform trChild in transform.m_listChild.ToArray())
				trChild.gameObject.DestroyTree();
			foreach (Component c in m_listComponent.ToArray())
				c.DestroyComponent();
			m_bDestroyed = true;
		}
		#endregion
	}
}
