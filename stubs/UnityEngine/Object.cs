// Stands in for UnityEngine.Object: names, the null test of destroyed objects, Instantiate
// (clones a GameObject tree, copying the serialized fields and remapping references inside the
// tree to the clones), Destroy, DestroyImmediate and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_bDestroyed;
		string m_szName = "";

		public virtual string name
		{
			get { return m_szName; }
			set { m_szName = value; }
		}

		public override string ToString()
		{
			return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";
		}

		#region null test
		// destroyed, or a component made with new and never attached: null to the game, as in Unity
		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.m_bDestroyed || (o is Component && ((Component)o).m_gameObject == null);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool bNullA = IsNull(a), bNullB = IsNull(b);
			if (bNullA || bNullB)
				return bNullA && bNullB;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			if (o == null)
				return IsNull(this);
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}
		#endregion

		// the first component of type T, on an active object if there is one
		public static T FindObjectOfType<T>() where T : Object
		{
			T found = null;
			foreach (GameObject go in PlayerLoop.roots)
			{
				T[] arr = go.GetComponentsInChildren<T>(true);
				for (int i = 0; i < arr.Length; i++)
				{
					Component c = arr[i] as Component;
					if (c != null && c.gameObject.activeInHierarchy)
						return arr[i];
					if (found == null)
						found = arr[i];
				}
			}
			// When no matching component is on an active object, this returns one on an inactive
			// object, unlike Unity, where FindObjectOfType without includeInactive returns only
			// components on active objects and gives null otherwise.
			return found;
		}

		#region destroy
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
				return;
			PlayerLoop.AddDestroy(obj, Time.time + t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj))
				return;
			obj.DestroyNow();
		}

		internal virtual void DestroyNow()
		{
			m_bDestroyed = true;
		}

		// no scene is ever unloaded here, so every object already outlives a scene change
		public static void DontDestroyOnLoad(Object target)
		{
		}
		#endregion

		#region instantiate
		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			Transform tr = go != null ? go.transform : null;
			return CloneObject(original, tr != null ? tr.position : Vector3.zero, tr != null ? tr.rotation : Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return CloneObject(original, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		// the clone is a root at the given place, active if the original is
		static Object CloneObject(Object original, Vector3 vPos, Quaternion qRot)
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject goSrc = original as GameObject;
			Component cmpSrc = original as Component;
			if (goSrc == null && cmpSrc != null)
				goSrc = cmpSrc.gameObject;
			if (goSrc == null)
			{
				// an asset (material, texture...): a copy of its fields
				Object objCopy = (Object)original.MemberwiseClone();
				objCopy.name = original.name + "(Clone)";
				return objCopy;
			}

			Dictionary<Object, Object> dicMap = new Dictionary<Object, Object>();
			GameObject goClone = CloneTree(goSrc, dicMap);
			goClone.name = goSrc.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> kv in dicMap)
			{
				if (kv.Key is Component && !(kv.Key is Transform))
					CopyFields(kv.Key, kv.Value, dicMap);
			}
			goClone.transform.localPosition = vPos;
			goClone.transform.localRotation = qRot;
			goClone.m_bHold = false;
			if (goClone.activeInHierarchy)
				goClone.Activate();
			if (cmpSrc != null)
				return dicMap[cmpSrc];
			return goClone;
		}

		static GameObject CloneTree(GameObject goSrc, Dictionary<Object, Object> dicMap)
		{
			GameObject goNew = new GameObject(goSrc.name, goSrc.activeSelf, true);
			dicMap[goSrc] = goNew;
			Transform trSrc = goSrc.transform, trNew = goNew.transform;
			dicMap[trSrc] = trNew;
			trNew.localPosition = trSrc.localPosition;
			trNew.localRotation = trSrc.localRotation;
			trNew.localScale = trSrc.localScale;
			List<Component> listSrc = goSrc.m_listComponent;
			for (int i = 1; i < listSrc.Count; i++)
			{
				if (listSrc[i].m_bDestroyed)
					continue;
				Component cmpNew = goNew.AddComponentRaw(listSrc[i].GetType());
				Behaviour bhSrc = listSrc[i] as Behaviour;
				if (bhSrc != null)
					((Behaviour)cmpNew).m_bEnabled = bhSrc.m_bEnabled;
				dicMap[listSrc[i]] = cmpNew;
			}
			for (int i = 0; i < trSrc.childCount; i++)
			{
				GameObject goChild = CloneTree(trSrc.GetChild(i).gameObject, dicMap);
				goChild.transform.SetParentRaw(trNew);
				goChild.m_bHold = false;
			}
			return goNew;
		}

		#region serialized field copy
		static Dictionary<Type, List<FieldInfo>> s_dicFields = new Dictionary<Type, List<FieldInfo>>();

		// the fields Unity serializes: public or [SerializeField], not static, readonly or [NonSerialized]
		internal static List<FieldInfo> GetSerializedFields(Type type)
		{
			List<FieldInfo> list;
			if (s_dicFields.TryGetValue(type, out list))
				return list;
			list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (fi.IsInitOnly || fi.IsDefined(typeof(NonSerializedAttribute), false))
						continue;
					if (!fi.IsPublic && fi.GetCustomAttribute<SerializeField>() == null)
						continue;
					if (!IsSerializableType(fi.FieldType))
						continue;
					list.Add(fi);
				}
			}
			s_dicFields[type] = list;
			return list;
		}

		static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return IsSerializableType(t.GetGenericArguments()[0]);
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericType)
				return false;
			if (t.Namespace == "UnityEngine" && t.IsValueType)
				return true;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> dicMap)
		{
			foreach (FieldInfo fi in GetSerializedFields(src.GetType()))
				fi.SetValue(dst, CopyValue(fi.GetValue(src), dicMap));
		}

		static object CopyValue(object val, Dictionary<Object, Object> dicMap)
		{
			if (val == null)
				return null;
			Object obj = val as Object;
			if (obj != null || val is Object)
			{
				Object objClone;
				if (dicMap.TryGetValue((Object)val, out objClone))
					return objClone;
				return val;
			}
			Type t = val.GetType();
			if (t.IsPrimitive || t.IsEnum || t.IsValueType || val is string)
				return val;
			if (t.IsArray)
			{
				Array arrSrc = (Array)val;
				Array arrNew = Array.CreateInstance(t.GetElementType(), arrSrc.Length);
				for (int i = 0; i < arrSrc.Length; i++)
					arrNew.SetValue(CopyValue(arrSrc.GetValue(i), dicMap), i);
				return arrNew;
			}
			if (val is IList && t.IsGenericType)
			{
				IList listSrc = (IList)val;
				IList listNew = (IList)Activator.CreateInstance(t);
				for (int i = 0; i < listSrc.Count; i++)
					listNew.Add(CopyValue(listSrc[i], dicMap));
				return listNew;
			}
			object objNew = Activator.CreateInstance(t, true);
			CopyFields(val, objNew, dicMap);
			return objNew;
		}
		#endregion
		#endregion
	}
}
