// Stands in for NGUI's input controls: UIInput (a text field), UISlider and UIPopupList. They keep
// their values and tell their EventDelegates when a value changes.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	[SerializeField] string m_szValue = "";
	bool m_bSelected;

	// the text put in the field when it gets selected, if any
	public string selectedValue = "";
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public List<EventDelegate> onSelect = new List<EventDelegate>();
	public List<EventDelegate> onDeselect = new List<EventDelegate>();

	public string value
	{
		get { return m_szValue; }
		set
		{
			if (value == null)
				value = "";
			if (m_szValue == value)
				return;
			m_szValue = value;
			EventDelegate.Execute(onChange);
		}
	}

	public string text
	{
		get { return value; }
		set { this.value = value; }
	}

	public bool selected
	{
		get { return m_bSelected; }
		set
		{
			if (m_bSelected == value)
				return;
			m_bSelected = value;
			if (value)
			{
				EventDelegate.Execute(onSelect);
				if (!string.IsNullOrEmpty(selectedValue))
					this.value = selectedValue;
			}
			else
				EventDelegate.Execute(onDeselect);
		}
	}
}

public class UISlider : MonoBehaviour
{
	[SerializeField] float m_fValue = 1f;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	// 0 to 1
	public float value
	{
		get { return m_fValue; }
		set
		{
			value = Mathf.Clamp01(value);
			if (m_fValue == value)
				return;
			m_fValue = value;
			EventDelegate.Execute(onChange);
		}
	}

	public float sliderValue
	{
		get { return value; }
		set { this.value = value; }
	}
}

public class UIPopupList : MonoBehaviour
{
	// the list whose selection is changing, while its onChange runs
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] string m_szSelection;

	public string selection
	{
		get { return m_szSelection; }
		set
		{
			if (m_szSelection == value)
				return;
			m_szSelection = value;
			if (value == null)
				return;
			UIPopupList prev = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = prev;
		}
	}

	// the index of the selection in items, -1 when it is none of them
	public int GetSelected()
	{
		return m_szSelection == null ? -1 : items.IndexOf(m_szSelection);
	}
}
