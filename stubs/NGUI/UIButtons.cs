// Stands in for NGUI's buttons: UIButtonMessage (sends its message on a click), UIImageButton
// (enabled or not) and UIToggle (checked state, groups of which one is checked at a time).
using System.Collections.Generic;
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick && UIImageButton.IsClickable(gameObject))
			Send();
	}

	// sends functionName to the target (its own object when none is set), with this object as argument
	protected virtual void Send()
	{
		if (string.IsNullOrEmpty(functionName))
			return;
		if (target == null)
			target = gameObject;
		target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIImageButton : MonoBehaviour
{
	[SerializeField] bool m_bEnabled = true;

	// a disabled button takes no clicks (NGUI switches its collider off)
	public bool isEnabled
	{
		get { return m_bEnabled; }
		set
		{
			m_bEnabled = value;
			Collider col = GetComponent<Collider>();
			if (col != null)
				col.enabled = value;
		}
	}

	internal static bool IsClickable(GameObject go)
	{
		UIImageButton btn = go.GetComponent<UIImageButton>();
		return btn == null || btn.isEnabled;
	}
}

public class UIToggle : MonoBehaviour
{
	// the enabled toggles
	public static BetterList<UIToggle> list = new BetterList<UIToggle>();

	public int group = 0;
	public bool startsActive = false;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool m_bActive = true;
	bool m_bStarted = false;

	public bool value
	{
		get { return m_bStarted ? m_bActive : startsActive; }
		set
		{
			if (!m_bStarted)
				startsActive = value;
			else if (group == 0 || value || optionCanBeNone)	// a checked option of a group stays checked
				Set(value);
		}
	}

	public bool isChecked
	{
		get { return value; }
		set { this.value = value; }
	}

	void OnEnable()
	{
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	void Start()
	{
		m_bActive = !startsActive;
		m_bStarted = true;
		Set(startsActive);
	}

	void OnClick()
	{
		if (enabled && UIImageButton.IsClickable(gameObject))
			value = !value;
	}

	// checking one toggle of a group unchecks the others, then onChange is told
	void Set(bool bState)
	{
		if (!m_bStarted)
		{
			m_bActive = bState;
			startsActive = bState;
			return;
		}
		if (m_bActive == bState)
			return;
		if (group != 0 && bState)
		{
			for (int i = 0, iMax = list.size; i < iMax; )
			{
				UIToggle tgl = list[i];
				if (tgl != this && tgl.group == group)
					tgl.Set(false);
				// a handler changed the list: start over
				if (list.size != iMax)
				{
					iMax = list.size;
					i = 0;
				}
				else
					i++;
			}
		}
		m_bActive = bState;
		EventDelegate.Execute(onChange);
	}
}
