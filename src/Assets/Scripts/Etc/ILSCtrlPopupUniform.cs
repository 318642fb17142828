/*
 * Lets the player choose three uniform parts. Each part has a preview control and a scroll list of
 * available sets, built in SetPopup from the team's current uniform. Parts 0 and 1 may not hold
 * the same index: choosing a value already used by the other part swaps that part to the previous
 * value. Random picks and apply work on m_iCurSet, and apply joins the three indexes into one
 * number and sends it to the web server.
 */
using UnityEngine;
using System.Collections.Generic;

public class ILSCtrlPopupUniform : ILSCtrl
{
	public GameObject m_prefab = null;

	public ILSCtrlUniform[] m_ctrlPreivew;
	public ILSCtrlList[] m_ctrlView;

	int[] m_iCurSet;

	void Awake()
	{
		m_prefab.gameObject.SetActive(false);

		// Three parts, indexed in the same order as m_ctrlPreivew and m_ctrlView.
		m_iCurSet = new int[3];
		for (int i = 0; i < 3; i++)
		{
			m_iCurSet[i] = 0;
		}
	}

	void OnClickExit()
	{
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}

	public void SetPopup()
	{
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
		
		int iTeamUniform = ILSSingleton<ILSClubManager>.inst.GetTeamUniform();

		for (int i = 0; i < (int)eUniformSets.Count; i++)
		{
			// The starting selection for each part is derived from the team uniform value.
			m_iCurSet[i] = ILSSingleton<ILSUniformManager>.inst.GetUniformSet((eUniformSets)i, iTeamUniform);
			m_ctrlPreivew[i].SetUniform(m_iCurSet[i]);
		}

		for (int setIndex = 0; setIndex < (int)eUniformSets.Count; setIndex++)
		{
			List<sDataUniformSet> buffer = new List<sDataUniformSet>();
			buffer = ILSSingleton<ILSUniformManager>.inst.GetSetsList((eUniformSets)setIndex, true);

			m_ctrlView[setIndex].DeleteAllItem();
			m_ctrlView[setIndex].BeginAdd();

			for (int i = 0; i < buffer.Count; i++)
			{
				GameObject clone = m_ctrlView[setIndex].Adding(m_prefab.gameObject);
				sDataUniformSet buf = buffer[i];
				// An item starts checked when its index equals the current selection for its part.
				SetUniformItem((eUniformSets)setIndex, clone, ref buf, i, m_iCurSet[setIndex] == buffer[i].iIndex ? true : false);
			}

			m_ctrlView[setIndex].EndAdd();
			ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView[setIndex].m_grid, true);
		}
	}

	void SetUniformItem(eUniformSets ePart, GameObject clone, ref sDataUniformSet data, int count, bool isSelected)
	{
		// The clone is named after its index; OnClickRandom parses the name back into that index.
		clone.name = string.Format("{0}", data.iIndex);

		UIToggle toggle = clone.GetComponent<UIToggle>();
		if (toggle)
		{
			// Each part gets its own toggle group, offset by 10, so checking an item in one list
			// does not uncheck items in another.
			toggle.group = (int)ePart + 10;
			toggle.isChecked = isSelected;
		}

		UIDragScrollView dragscroll = clone.GetComponent<UIDragScrollView>();
		dragscroll.scrollView = m_ctrlView[(int)ePart].m_grid.transform.parent.gameObject.GetComponent<UIScrollView>();

		ILoveSoccer.ILSButtonMessage message = clone.GetComponent<ILoveSoccer.ILSButtonMessage>();
		// A click calls OnClickUniformSets1, 2 or 3 by name, passing the item's index.
		message.functionName = string.Format("OnClickUniformSets{0}", (int)ePart + 1);
		message.parameter = data.iIndex;

		ILSCtrlUniform ctrlUni = clone.transform.Find("ctrlUniform").gameObject.GetComponent<ILSCtrlUniform>();
		ctrlUni.SetUniform(data.iIndex);

		UILabel lblTitle = clone.transform.Find("lblTitle").gameObject.GetComponent<UILabel>();
		lblTitle.text = ILSSingleton<ILSUniformManager>.inst.GetUniformTitle(data);

		UILabel lblSubTitle = clone.transform.Find("lblSubTitle").gameObject.GetComponent<UILabel>();
		lblSubTitle.text = ILSSingleton<ILSUniformManager>.inst.GetUniformSubTitle(data);
	}

	void OnClickUniformSets1(int index)
	{
		int iPrev = m_iCurSet[0];

		m_iCurSet[0] = index;
		m_ctrlPreivew[0].SetUniform(m_iCurSet[0]);
		
		// Swap rule. With part 0 = 2 and part 1 = 5, picking 5 for part 0 moves part 1 to 2. The
		// nested call does not recurse again, because after the swap the two values differ.
		if (m_iCurSet[0] == m_iCurSet[1])
		{
			OnClickUniformSets2(iPrev);

			// Checks the other list's item for the swapped-in index, so its toggle matches the new
			// value.
			GameObject obj = m_ctrlView[1].GetListItem(iPrev);
			UIToggle toggle = obj.GetComponent<UIToggle>();
			if (toggle)
			{
				toggle.isChecked = true;
			}
		}
	}

	void OnClickUniformSets2(int index)
	{
		int iPrev = m_iCurSet[1];

		m_iCurSet[1] = index;
		m_ctrlPreivew[1].SetUniform(m_iCurSet[1]);
		
		if (m_iCurSet[0] == m_iCurSet[1])
		{
			OnClickUniformSets1(iPrev);

			GameObject obj = m_ctrlView[0].GetListItem(iPrev);
			UIToggle toggle = obj.GetComponent<UIToggle>();
			if (toggle)
			{
				toggle.isChecked = true;
			}
		}	
	}

	void OnClickUniformSets3(int index)
	{
		m_iCurSet[2] = index;
		m_ctrlPreivew[2].SetUniform(m_iCurSet[2]);
	}

	void OnClickRandom()
	{
		for (int i = 0; i < 3; i++)
		{
			// The upper bound is exclusive. With an empty list the result is 0, which the next
			// check skips.
			int nRandomIndex = UnityEngine.Random.Range(0, m_ctrlView[i].GetChildCount());
			if (nRandomIndex >= m_ctrlView[i].GetChildCount())
            {
                continue;
            }

			Transform tf = m_ctrlView[i].GetChild(nRandomIndex).transform;
			int nTFIndex = System.Convert.ToInt32(tf.name);

			// If part 1's random pick equals part 0, part 1 is retried via i--. When it has only
			// one item, part 1 is left unchanged instead.
			if (i == 1 && nTFIndex == m_iCurSet[0])
			{
				if (m_ctrlView[i].GetChildCount() > 1)
				{
					i--;
				}
				continue;
			}

			m_iCurSet[i] = nTFIndex;
			m_ctrlPreivew[i].SetUniform(m_iCurSet[i]);

			UIToggle toggle = tf.GetComponent<UIToggle>();
			if (toggle)
			{
				toggle.isChecked = true;
			}
		}
	}

	void OnClickApply()
	{
		// Each index adds its decimal digits in order, so 1, 2, 3 becomes "123" and is sent as
		// 123.
		string setMix = string.Format("{0}{1}{2}", m_iCurSet[0], m_iCurSet[1], m_iCurSet[2]);
		int iApply = System.Convert.ToInt32(setMix);

		ILSSingleton<ILSWebServer>.inst.RequestWebServerChangeUniform(iApply);
		OnClickExit();
	}
}
