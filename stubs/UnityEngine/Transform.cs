// Stands in for UnityEngine.Transform: the hierarchy (parent, children, Find by name or path) and
// local/world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_trParent;
		internal List<Transform> m_listChild = new List<Transform>();
		Vector3 m_vLocalPosition = Vector3.zero;
		Quaternion m_qLocalRotation = Quaternion.identity;
		Vector3 m_vLocalScale = Vector3.one;

		#region hierarchy
		public Transform parent
		{
			get { return m_trParent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == m_trParent)
				return;
			GameObject go = gameObject;
			bool bWas = go.activeInHierarchy;
			Vector3 vPos = position;
			Quaternion qRot = rotation;
			Vector3 vScale = lossyScale;
			SetParentRaw(p);
			if (worldPositionStays)
			{
				position = vPos;
				rotation = qRot;
				Vector3 vParentScale = p == null ? Vector3.one : p.lossyScale;
				m_vLocalScale = new Vector3(Div(vScale.x, vParentScale.x), Div(vScale.y, vParentScale.y), Div(vScale.z, vParentScale.z));
			}
			bool bNow = go.activeInHierarchy;
			if (bNow && !bWas)
				go.Activate();
			else if (bWas && !bNow)
				go.Deactivate();
		}

		static float Div(float a, float b)
		{
			return b == 0f ? a : a / b;
		}

		internal void SetParentRaw(Transform p)
		{
			if (m_trParent != null)
				m_trParent.m_listChild.Remove(this);
			else
				PlayerLoop.s_listRoot.Remove(gameObject);
			m_trParent = p;
			if (p != null)
				p.m_listChild.Add(this);
			else
				PlayerLoop.s_listRoot.Add(gameObject);
		}

		public Transform root
		{
			get
			{
				Transform tr = this;
				while (tr.m_trParent != null)
					tr = tr.m_trParent;
				return tr;
			}
		}

		public int childCount { get { return m_listChild.Count; } }

		public int GetChildCount()
		{
			return m_listChild.Count;
		}

		public Transform GetChild(int index)
		{
			// An index out of range throws ArgumentOutOfRangeException from the list, where Unity
			// throws a UnityException for a child out of bounds.
			return m_listChild[index];
		}

		public IEnumerator GetEnumerator()
		{
			return m_listChild.ToArray().GetEnumerator();
		}

		public bool IsChildOf(Transform p)
		{
			for (Transform tr = this; tr != null; tr = tr.m_trParent)
			{
				if (tr == p)
					return true;
			}
			return false;
		}

		// a direct child by name, or a path of names "a/b/c"; inactive children count too
		public Transform Find(string n)
		{
			Transform tr = this;
			foreach (string szPart in n.Split('/'))
			{
				if (szPart.Length == 0)
					continue;
				Transform trFound = null;
				foreach (Transform trChild in tr.m_listChild)
				{
					if (trChild.name == szPart)
					{
						trFound = trChild;
						break;
					}
				}
				if (trFound == null)
					return null;
				tr = trFound;
			}
			return tr;
		}

		#endregion

		#region position, rotation, scale
		public Vector3 localPosition
		{
			get { return m_vLocalPosition; }
			set { m_vLocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return m_qLocalRotation; }
			set { m_qLocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return m_vLocalScale; }
			set { m_vLocalScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return m_qLocalRotation.eulerAngles; }
			set { m_qLocalRotation = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return m_trParent == null ? m_vLocalPosition : m_trParent.TransformPoint(m_vLocalPosition); }
			set { m_vLocalPosition = m_trParent == null ? value : m_trParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_trParent == null ? m_qLocalRotation : m_trParent.rotation * m_qLocalRotation; }
			set { m_qLocalRotation = m_trParent == null ? value : Quaternion.Inverse(m_trParent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return m_trParent == null ? m_vLocalScale : Vector3.Scale(m_trParent.lossyScale, m_vLocalScale); }
		}

		// setting turns the transform to look along the direction, keeping world up
		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set
			{
				if (value.magnitude < 1e-6f)
					return;
				Vector3 v = value.normalized;
				rotation = Quaternion.Euler(-(float)System.Math.Asin(v.y) * Mathf.Rad2Deg, (float)System.Math.Atan2(v.x, v.z) * Mathf.Rad2Deg, 0f);
			}
		}

		public Vector3 TransformPoint(Vector3 v)
		{
			Vector3 vWorld = m_qLocalRotation * Vector3.Scale(m_vLocalScale, v) + m_vLocalPosition;
			return m_trParent == null ? vWorld : m_trParent.TransformPoint(vWorld);
		}

		public Vector3 InverseTransformPoint(Vector3 v)
		{
			Vector3 vLocal = m_trParent == null ? v : m_trParent.InverseTransformPoint(v);
			vLocal = Quaternion.Inverse(m_qLocalRotation) * (vLocal - m_vLocalPosition);
			return new Vector3(Div(vLocal.x, m_vLocalScale.x), Div(vLocal.y, m_vLocalScale.y), Div(vLocal.z, m_vLocalScale.z));
		}

		// around an axis given in local space
		public void Rotate(Vector3 axis, float angle)
		{
			m_qLocalRotation = m_qLocalRotation * Quaternion.AngleAxis(angle, axis);
		}

		#endregion
	}
}
