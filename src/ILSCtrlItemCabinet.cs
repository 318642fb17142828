/*
 * Fills one cabinet row for an equipment item from a CCabinet record and keeps that record, its
 * type and its grade in public fields. SetData computes eight ability values through
 * ILSGlobal.CalcItemAbility and lists the nonzero ones. It builds a colored description line when
 * a content label exists and feeds the same item values to an ILSCtrlFieldItemEquip icon. The
 * record key at position 0 becomes the parameter of the description button and of the row's own
 * ILSButtonMessage, and displayID sets m_category.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemCabinet : ILSCtrl
{
	public UILabel m_lblContent;
	public UILabel m_lblAbility;

	public ILSButtonMessage m_btnDesc;
	public Transform m_trmAttach;
	public ILSCtrlFieldItemEquip m_ctrlPrefabIcon;

	public CCabinet m_data;
	public int m_iType;
	public int m_iGrade;

	protected string[] fileName = new string[] { "upper", "lower", "shoes"};

    public void SetData(CCabinet data)
    {
		m_data = data;
		
		m_iType = System.Convert.ToInt32(data.param[1]);
		int displayID = System.Convert.ToInt32(data.param[2]);
		int position = System.Convert.ToInt32(data.param[3]);
		m_iGrade = System.Convert.ToInt32(data.param[4]);
		int reinforce = System.Convert.ToInt32(data.param[5]);
		int transfer = System.Convert.ToInt32(data.param[6]);

		// A grade of 5 or more completes Achievement7 on every fill of such a row.
		if (m_iGrade >= 5)
		{
			ILSSingleton<ILSGPGSManager>.inst.AchievementComplete(eILSGPGSAchievement.Achievement7);
		}

		float[] fValue = new float[8];
		
		for (int i = 0; i < 8; ++i)
		{
			fValue[i] = 0f;
		}
		
		// CalcItemAbility fills the zeroed array by reference with the values for this type,
		// display ID, position, grade and reinforcement.
		ILSGlobal.CalcItemAbility(ref fValue, m_iType, displayID, position, m_iGrade, reinforce, 0, 0, -1);		
		
		m_lblAbility.text = string.Empty;
		
		int counter = 0;
		
		// Only nonzero values are listed, one per line, with a newline before every entry but the
		// first. For example, two nonzero slots give two lines, each an ability name followed by a
		// value such as +3.5.
		for (int i = 0; i < 8; ++i)
		{
			if (fValue[i] != 0f)
			{
				if (counter != 0)
				{
					m_lblAbility.text += "\n";
				}
				
				m_lblAbility.text += ILSSingleton<ILSDataManager>.inst.GetString("ability", i) + " " + string.Format("+{0:F1}", fValue[i]);

				++counter;
			}
		}
		
		if (m_lblContent != null)
		{
			Color32 positionColor = ILSSingleton<ILSCardManager>.inst.m_PositionColor[position];
			// Colors are written as NGUI hex tags built from the r, g and b bytes, so a color of
			// 255, 0, 0 gives FF0000.
			string szPosition = string.Format("[{0}]{1}[-]", positionColor.r.ToString("X2") + positionColor.g.ToString("X2") + positionColor.b.ToString("X2"), (eILSPosition)position);

			Color32 typeColor = ILSSingleton<ILSColorManager>.inst.GetEquipItemTypeColors(m_iType - 1);
			// Type colors are looked up with m_iType - 1, so type 1 reads the first color, while
			// the grade indexes the grade names directly.
			string szType = string.Format("[{0}][{1} {2}][-]", typeColor.r.ToString("X2") + typeColor.g.ToString("X2") + typeColor.b.ToString("X2"), ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("itemType{0}", m_iType)), ILSGlobal.m_szGradeName[m_iGrade]);
			
			string szReinfore = string.Format("[FF0000]+{0}[-]", reinforce);
			
			// Items with displayID 2 leave out the position tag, and a nonzero reinforcement adds
			// a red +N tag after the type.
			if (displayID != 2)
			{
				if (reinforce == 0)
				{
					m_lblContent.text = string.Format("{0} {1} {2}", szType, szPosition, ILSSingleton<ILSDataManager>.inst.GetString("item", displayID));
				}
				else
				{
					m_lblContent.text = string.Format("{0} {1} {2} {3}", szType, szReinfore, szPosition, ILSSingleton<ILSDataManager>.inst.GetString("item", displayID));
				}
			}
			else
			{
				if (reinforce == 0)
				{
					m_lblContent.text = string.Format("{0} {1}", szType, ILSSingleton<ILSDataManager>.inst.GetString("item", displayID));
				}
				else
				{
					m_lblContent.text = string.Format("{0} {1} {2}", szType, szReinfore, ILSSingleton<ILSDataManager>.inst.GetString("item", displayID));
				}
			}
		}
		
		if (m_lblContent != null)
		{
			m_szItemName = m_lblContent.text;
		}
		
		// The icon is created under m_trmAttach only while it has no child; later fills reuse the
		// first child, so refilling a row does not stack icons.
		if (m_trmAttach.childCount == 0)
		{
			GameObject ctrlIcon = NGUITools.AddChild(m_trmAttach.gameObject, m_ctrlPrefabIcon.gameObject);
			ILSCtrlFieldItemEquip fieldItem = ctrlIcon.GetComponent<ILSCtrlFieldItemEquip>();
			fieldItem.SetData(m_iType, displayID, position, m_iGrade, reinforce, -1, 0);
		}
		else
		{
			ILSCtrlFieldItemEquip fieldItem = m_trmAttach.GetChild(0).gameObject.GetComponent<ILSCtrlFieldItemEquip>();
			fieldItem.SetData(m_iType, displayID, position, m_iGrade, reinforce, -1, 0);
		}
		
		int key = System.Convert.ToInt32(data.param[0]);

		if (m_btnDesc != null)
		{
			m_btnDesc.parameter = key;
		}
		
		ILSButtonMessage ilsBtnMessage = gameObject.GetComponent<ILSButtonMessage>();
		
		if (ilsBtnMessage)
		{
			ilsBtnMessage.parameter = key;
		}
		
		// displayID 0, 1 and 2 map to categories 1, 2 and 3, and any other value leaves m_category
		// as it was.
		if (displayID == 0)
		{
			m_category  = 1;
		}
		else if (displayID == 1)
		{
			m_category  = 2;
		}
		else if (displayID == 2)
		{
			m_category  = 3;
		}
    }
}
