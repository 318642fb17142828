/*
 * Fills one arcade step entry from sDataArcade and a progress count. data.iID is split two ways:
 * iID / 1000 picks the grade, its color and its step label, and iID % 1000 picks the team name,
 * the number and the photo.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemMatchArcade : ILSCtrl
{
	public UISprite			m_sprPhoto;
	public UISprite			m_sprBG;
	public UISprite			m_sprCompl;
	public UILabel			m_lblNumber;
	public UILabel			m_lblGrade;
	public UILabel			m_lblTeamName;
	public UILabel			m_lblLevel;
	public UILabel			m_lblProgress;
	public UISprite[]		m_sprProgress;
	public Color[]			m_tabColor;

	public void	SetArcadeData(sDataArcade data, int missionProgress, bool isEvent)
	{
		// The team name is looked up in the player strings by the last three digits of the id.
		m_lblTeamName.text = ILSSingleton<ILSDataManager>.inst.GetString("player", data.iID % 1000);
        m_lblLevel.text = string.Format("[030303]Lv.[-]{0}", data.iLevel);

		// In event mode, all five pips light as soon as progress is above 0. Completion shows at
		// progress 1, and the label is fixed at 100.
		if (isEvent == true)
		{
        	for (int i = 0; i < 5; ++i)
			{
				m_sprProgress[i].gameObject.SetActive((missionProgress > 0) ? true : false);
			}
			m_sprCompl.gameObject.SetActive((missionProgress == 1) ? true : false);

			m_lblProgress.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("arcademission", "progress"), 100);
		}
		else
		{
			// In normal mode, the first missionProgress pips light. For example, progress 3 lights
			// pips 0 to 2 and formats 60. Completion shows at 5.
			for (int i = 0; i < 5; ++i)
			{
				m_sprProgress[i].gameObject.SetActive((missionProgress > i) ? true : false);
			}
			m_sprCompl.gameObject.SetActive((missionProgress == 5) ? true : false);
			m_lblProgress.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("arcademission", "progress"), missionProgress * 20);
		}
		
		// The number shown is 1-based; for example, iID 2004 displays "5".
		m_lblNumber.text = string.Format("{0}", (data.iID % 1000) + 1);

		// Grade is iID / 1000 - 1, so 2004 gives grade 1 and "Step 2". The value must index
		// m_tabColor, which needs iID of at least 1000. The background keeps its existing alpha.
		int iGrade = (data.iID / 1000) - 1;
		m_sprBG.color = new Color(m_tabColor[iGrade].r, m_tabColor[iGrade].g, m_tabColor[iGrade].b, m_sprBG.color.a);
		
		m_lblGrade.text = string.Format("Step {0}", iGrade + 1);

        // Grade 6, meaning ids from 7000 to 7999, replaces the step label with "Event".
        if (iGrade == 6)
        {
            m_lblGrade.text = "Event";
        }
        
		int nID = data.iID;		
		nID = nID % 1000;

		if (m_sprPhoto != null)
		{
			m_sprPhoto.spriteName = string.Format("{0}", nID);
		}			
	}
}
