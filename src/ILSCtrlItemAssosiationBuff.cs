/*
 * Fills one buff row of a list from a buff index, a level, a remaining adjust time and a leader
 * flag. SetData stores the level and tags all three buttons with the index, so a click reports
 * which buff it belongs to. It picks the icon and name text from the index. Level 0 shows only the
 * learn button and the plain description, while any higher level shows upgrade and adjust plus a
 * benefit text. A nonzero adjust time adds a countdown label and hides the adjust button again.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemAssosiationBuff : ILSCtrl
{
	public UISprite m_sprIcon;
	public UILabel m_lblBuffName;
	public UILabel m_lblBuffLevel;
	public UILabel m_lblBuffTime;
	public UILabel m_blbBuffDesc;
	public ILSButtonMessage m_btnLearning;
	public ILSButtonMessage m_btnUpgrade;
	public ILSButtonMessage m_btnAdjust;
	
	public int iBuffLevel;
	
    public void SetData(int index, int level, int adjustTime, bool bLeader)
    {
		iBuffLevel = level;
		m_btnLearning.parameter = index;
		m_btnUpgrade.parameter = index;
		m_btnAdjust.parameter = index;
		
		m_btnLearning.gameObject.GetComponent<UIImageButton>().isEnabled = bLeader;
		m_btnUpgrade.gameObject.GetComponent<UIImageButton>().isEnabled = bLeader;
		// The adjust button is enabled only for a leader, and only when no adjust time is running.
		m_btnAdjust.gameObject.GetComponent<UIImageButton>().isEnabled = adjustTime == 0 ? bLeader : false;

		m_sprIcon.spriteName = string.Format("Icon_Buff{0}", index);
		m_lblBuffName.text = ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("assBuff{0}", index));
		
		if (iBuffLevel == 0)
		{
			m_btnLearning.gameObject.SetActive(true);
			m_btnUpgrade.gameObject.SetActive(false);
			m_btnAdjust.gameObject.SetActive(false);
			
			m_lblBuffLevel.text = string.Empty;
			m_blbBuffDesc.text = ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("assBuff{0}Desc", index));
		}
		else
		{
			m_btnLearning.gameObject.SetActive(false);
			m_btnUpgrade.gameObject.SetActive(true);
			m_btnAdjust.gameObject.SetActive(true);
			
			m_lblBuffLevel.text = string.Format("[030303]Lv.[-]{0}", iBuffLevel);
			// The benefit value is level times the upgrade step for this buff, and the index is
			// 1-based, so index 1 reads the first entry; for example, level 3 with a step of 5
			// formats 15 into the text.
			m_blbBuffDesc.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("assBuff{0}Benefit", index)), (iBuffLevel * ILSGlobal.m_assosiationUpgrade[index - 1]));
		}
		
		m_lblBuffTime.text = string.Empty;
		
		if (adjustTime != 0)
		{
			// One second is taken off before splitting, clamped at zero, so 90061 becomes 90060,
			// which is 1 day, 1 hour, 1 min and 0 sec. Under an hour shows minutes and seconds,
			// under a day shows hours and minutes, and anything longer shows days and hours.
			int remain = Mathf.Max(0, adjustTime - 1);
			int day = (int)(remain / 86400f);
			remain = (int)(remain % 86400f);
			int hour = (int)(remain / 3600f);
			remain = (int)(remain % 3600f);
			int min = (int)(remain / 60f);
			int sec = (int)(remain % 60);
			
			if (day == 0 && hour == 0)
			{
				m_lblBuffTime.text += string.Format("{0}{1} {2}{3}", min, ILSSingleton<ILSDataManager>.inst.GetString("time", "min"), sec, ILSSingleton<ILSDataManager>.inst.GetString("time", "sec"));
			}
			else if (day == 0)
			{
				m_lblBuffTime.text += string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "hour"), hour, min);
			}
			else
			{
				m_lblBuffTime.text += string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "day"), day, hour);
			}

			m_btnAdjust.gameObject.SetActive(false);
		}
    }
}
