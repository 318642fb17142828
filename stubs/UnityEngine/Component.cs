// Stands in for UnityEngine.Component and UnityEngine.Behaviour: the parts attached to a
// GameObject, reaching their object, its transform and its other components.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;

		/// <summary>
		/// On a destroyed component this still returns its object, whereas Unity throws a
		/// MissingReferenceException.
		/// </summary>
		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }

		public override string name
		{
			get { return m_gameObject.name; }
			set { m_gameObject.name = value; }
		}

		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }

		public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }

		internal override void DestroyNow()
		{
			if (m_bDestroyed)
				return;
			if (this is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
				return;
			}
			DestroyComponent();
		}

		// OnDisable and OnDestroy where due, then off the object
		internal void DestroyComponent()
		{
			MonoBehaviour mb = this as MonoBehaviour;
			if (mb != null)
				mb.OnDestroyed();
			m_bDestroyed = true;
			if (!(this is Transform))
				m_gameObject.m_listComponent.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		internal bool m_bEnabled = true;

		public bool enabled
		{
			get { return m_bEnabled; }
			set
			{
				if (m_bEnabled == value)
					return;
				m_bEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null)
					mb.OnEnabledChanged();
			}
		}
	}
}
