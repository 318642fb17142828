/*
 * An on-screen buff icon with a live countdown. Event buffs come from server params, and
 * association buffs use IDs of 10000 and up. Both setters store an absolute expiry time and start
 * StartCoolTime, which rebuilds the period text every frame and then hides the icon. A click shows
 * that text in the matching description popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ILSCtrlEventBuff : ILSCtrl
{
    //----< variables >----
    private int				m_iBuffType;
    /// <summary>
    /// Rebuilt every frame by StartCoolTime, so a click shows the current remaining time.
    /// </summary>
    private string			m_strDesc;
    /// <summary>
    /// Holds an absolute expiry on the Time.time clock, not a remaining duration.
    /// </summary>
    private float			m_fRemainTime;
    public UISprite			m_sprIcon;
    public ILSCtrlBuffDesc	m_popupBuffDesc;
    private int				m_iBuffLevel;

    //----< functions >----------------
    void Awake()
    {
        if(m_popupBuffDesc)
        {
            m_popupBuffDesc.gameObject.SetActive(false);
        }
    }

    void OnClickBuffInfo()
    {
        if(m_popupBuffDesc)
        {
            // IDs below 10000 are event buffs, and the rest are association buffs.
            if(m_iBuffType < 10000)
            {
                m_popupBuffDesc.SetEventBuff(m_iBuffType, m_strDesc, 0.0f, null);
            }
            else
            {
                m_popupBuffDesc.SetAssosiationBuff(m_iBuffType, m_strDesc, m_iBuffLevel, 0.0f, null);
            }
        }
    }

    public void SetEventBuffData(CBuffEventInfo cBuffEventInfo)
    {
        base.gameObject.SetActive(true);
        m_iBuffType				= System.Convert.ToInt32(cBuffEventInfo.param[0]);
        int	iDuration			= System.Convert.ToInt32(cBuffEventInfo.param[1]);
        int	iAddValue			= System.Convert.ToInt32(cBuffEventInfo.param[2]);
        m_sprIcon.spriteName	= string.Format("Icon_Item_BuffEvent{0}", m_iBuffType);
        // The duration from param[1] is taken as seconds and added to the current Time.time.
        m_fRemainTime			= iDuration + Time.time;
        StartCoroutine("StartCoolTime");
    }

    public void SetAssosiationBuffData(int iBuffID, int level, int adjustTime)
    {
        base.gameObject.SetActive(true);
        m_iBuffType				= iBuffID;
        m_iBuffLevel			= level;
        // The icon number is the ID minus 10000; for example, 10003 gives "Icon_Buff3".
        m_sprIcon.spriteName	= string.Format("Icon_Buff{0}", iBuffID - 10000);
        m_fRemainTime			= adjustTime + Time.time;
        StartCoroutine("StartCoolTime");
    }

    public IEnumerator StartCoolTime()
    {
        int	remainDayOrigin			= System.Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo.param[56]);
        while(m_fRemainTime > 0)
        {
            // Clamps to zero. At zero the expiry is set to 0, so the loop ends after this frame's
            // text is written.
            float remain			= System.Math.Max(0, m_fRemainTime - Time.time);
            if(remain == 0)
            {
                m_fRemainTime		= 0;
            }

            // Splits the seconds into parts. For example, 90061 becomes 1 day, 1 hour, 1 minute
            // and 1 second.
            int day					= (int)(remain / (3600*24));
            remain					= (int)(remain % (3600*24));
            int hour				= (int)(remain / 3600);
            remain					= (int)(remain % 3600);
            int min					= (int)(remain / 60);
            int sec					= (int)(remain % 60);

            m_strDesc				= ILSSingleton<ILSDataManager>.inst.GetString("label", "period") + ": ";
            // Under an hour shows minutes and seconds, under a day uses the hour format, and
            // anything longer uses the day format.
            if(day == 0 && hour == 0)
            {
                m_strDesc += string.Format("{0}{1} {2}{3}", min,
                    ILSSingleton<ILSDataManager>.inst.GetString("time", "min"),
                    sec,
                    ILSSingleton<ILSDataManager>.inst.GetString("time", "sec"));
            }
            else if(day == 0)
            {
                m_strDesc += string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "hour"), hour, min);
            }
            else
            {
                m_strDesc += string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "day"), day, hour);
            }

            yield return null;
        }
        // Hides the icon once the buff expires; the last text written shows 0 minutes and 0
        // seconds.
        this.gameObject.SetActive(false);
        yield break;
    }
}
