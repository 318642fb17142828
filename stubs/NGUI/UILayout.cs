// Stands in for NGUI's layout and event parts: UIGrid (lays its children out in cells),
// UIScrollView with its UIScrollBar, UIDragScrollView, SpringPanel, UICenterOnClick, UIAnchor and
// UICamera. Nothing is drawn; positions and values are kept.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted = false;
	public bool hideInactive = true;
	public bool repositionNow = false;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	// the children (active ones only with hideInactive, by name when sorted) placed cell by cell
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		Transform myTrans = transform;
		for (int i = 0; i < myTrans.childCount; i++)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf)
				list.Add(t);
		}
		if (sorted)
			list.Sort(delegate(Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); });

		int x = 0, y = 0;
		for (int i = 0; i < list.Count; i++)
		{
			Transform t = list[i];
			float fDepth = t.localPosition.z;
			t.localPosition = (arrangement == Arrangement.Horizontal) ?
				new Vector3(cellWidth * x, -cellHeight * y, fDepth) :
				new Vector3(cellWidth * y, -cellHeight * x, fDepth);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}

public class UIScrollBar : MonoBehaviour
{
	[SerializeField] float m_fValue = 0f;

	// 0 at the top or left, 1 at the bottom or right
	public float scrollValue
	{
		get { return m_fValue; }
		set { m_fValue = Mathf.Clamp01(value); }
	}
}

public class UIScrollView : MonoBehaviour
{
	public UIScrollBar horizontalScrollBar;
	public UIScrollBar verticalScrollBar;

	Vector2 m_vDragAmount = Vector2.zero;

	// moves the content: (0, 0) shows its top left, (1, 1) its bottom right; the bars follow
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		m_vDragAmount = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
		UpdateScrollbars(false);
	}

	// sets the bars to where the content is
	public void UpdateScrollbars(bool recalculateBounds)
	{
		if (horizontalScrollBar != null)
			horizontalScrollBar.scrollValue = m_vDragAmount.x;
		if (verticalScrollBar != null)
			verticalScrollBar.scrollValue = m_vDragAmount.y;
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

// present on a scroll view while it springs into place
public class SpringPanel : MonoBehaviour
{
}

public class UICenterOnClick : MonoBehaviour
{
}

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera;
}

public class UICamera : MonoBehaviour
{
	// the camera that sends the UI events
	public static Camera currentCamera;

	// what the last event's ray hit: a console send clicks its object just inside its left edge
	public static RaycastHit lastHit
	{
		get
		{
			RaycastHit hit = new RaycastHit();
			if (Host.lastTarget != null)
				hit.point = Host.lastTarget.transform.position + new Vector3(0.01f, 0f, 0f);
			return hit;
		}
	}

	void Awake()
	{
		if (currentCamera == null)
			currentCamera = GetComponent<Camera>();
	}
}
