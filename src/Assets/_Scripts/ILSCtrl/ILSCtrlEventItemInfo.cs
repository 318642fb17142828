/*
 * Fills one event or inventory row with the item icon and name, counts, and a remaining-time label
 * that a coroutine refreshes every frame. The two SetData overloads and SetEventData read
 * positional params from the event records and store the cooldowns in fields. They then start
 * StartCoolTime, which reads m_iEventCool together with the shared
 * ILSClubManager.m_fLastUpdateTimeEvent. SetEventData also sets the detail button's parameter to
 * the item and flags an open event popup for refresh, and OnClickEventDetail later hands the
 * stored cooldowns to that popup. SetInvenData is separate and fills only the name and count.
 */
using System;
using System.Collections;
using UnityEngine;

public class ILSCtrlEventItemInfo : ILSCtrl
{
    public UILabel m_lblItemName;
    public UILabel m_lblItemDesc;
    public UISprite m_sprIcon;
    /// <summary>
    /// Cooldown in seconds from param[2] (param[1] for bingo), counted by StartCoolTime from
    /// ILSClubManager.m_fLastUpdateTimeEvent.
    /// </summary>
    private int m_iEventCool;
    /// <summary>
    /// Exchange cooldown from param[3]; it is not shown here, only passed to the popup in
    /// OnClickEventDetail.
    /// </summary>
    private int m_iEventExchangeCool;
    public UILabel m_lblCount;
    public UILabel m_lblTotal;

    public ILoveSoccer.ILSButtonMessage m_btnDetail;

    /// <summary>
    /// Values of the event record's param[1] flag; SetEventData tests only for 0 and for Progress.
    /// </summary>
    private enum eEventFlag
    {
        None, Progress, OnlyExchagne
    }

    /// <summary>
    /// Activates the row before StartCoroutine because Unity cannot start a coroutine on an
    /// inactive object. It expects at least six numeric params (0 item ID, 2 and 3 cooldowns, 4 and
    /// 5 counts), and Convert.ToInt32 throws on a non-numeric one.
    /// </summary>
    public bool SetData(CEvent eventInfo)
    {
        gameObject.SetActive(true);
        int itemID = Convert.ToInt32(eventInfo.param[0]);
        int flag = Convert.ToInt32(eventInfo.param[1]);
        int iCurrent = Convert.ToInt32(eventInfo.param[4]);
        int iTotal = Convert.ToInt32(eventInfo.param[5]);
        m_iEventCool = Convert.ToInt32(eventInfo.param[2]);
        m_iEventExchangeCool = Convert.ToInt32(eventInfo.param[3]);
        sDataItem itemInfo = ILSSingleton<ILSDataManager>.inst.GetItem(itemID);
        m_sprIcon.spriteName = string.Format("Icon_Item_{0}", itemInfo.szKeyName);
        m_lblItemName.text = ILSSingleton<ILSDataManager>.inst.GetString("item", itemInfo.szKeyName);
        StartCoroutine("StartCoolTime");

        return false;
    }

    /// <summary>
    /// Bingo variant: it uses a fixed bingo icon and label and takes the cooldown from param[1]. It
    /// retargets the ILSButtonMessage on this same GameObject to call OnClickEventBingo here, so
    /// that component must be present.
    /// </summary>
    public bool SetData(CBingoInfo eventInfo)
    {
        gameObject.SetActive(true);
        int itemID = Convert.ToInt32(eventInfo.param[0]);
        m_iEventCool = Convert.ToInt32(eventInfo.param[1]);

        m_sprIcon.spriteName = string.Format("iconSet_Bingo");
        m_lblItemName.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "eventBingo");
        StartCoroutine("StartCoolTime");

        ILoveSoccer.ILSButtonMessage btnDetail = gameObject.GetComponent<ILoveSoccer.ILSButtonMessage>();
        btnDetail.target = gameObject;
        // The method is reached by this name string, so renaming OnClickEventBingo breaks the
        // click.
        btnDetail.functionName = "OnClickEventBingo";
        btnDetail.parameter = 0;
        return false;
    }

    /// <summary>
    /// Fetches the bingo popup through the control manager and opens it.
    /// </summary>
    void OnClickEventBingo()
    {
        ILSCtrlPopupEventBingo bingo = ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEventBingo).gameObject.GetComponent<ILSCtrlPopupEventBingo>();
        bingo.SetPopup();
    }

    /// <summary>
    /// A flag of 0 hides the row. Any other flag prefixes the name with a state tag: "progress" for
    /// flag 1 and "end" for any other nonzero value.
    /// </summary>
    public void SetEventData(CEvent eventInfo)
    {
        int itemID = Convert.ToInt32(eventInfo.param[0]);
        int flag = Convert.ToInt32(eventInfo.param[1]);
        int iCurrent = Convert.ToInt32(eventInfo.param[4]);
        int iTotal = Convert.ToInt32(eventInfo.param[5]);
        m_iEventCool = Convert.ToInt32(eventInfo.param[2]);
        m_iEventExchangeCool = Convert.ToInt32(eventInfo.param[3]);

        gameObject.SetActive(flag == 0 ? false : true);

        string szState = string.Format("({0}) ", ILSSingleton<ILSDataManager>.inst.GetString("eventState", flag == (int)eEventFlag.Progress ? "progress" : "end"));

        sDataItem itemInfo = ILSSingleton<ILSDataManager>.inst.GetItem(itemID);
        m_sprIcon.spriteName = string.Format("Icon_Item_{0}", itemInfo.szKeyName);
        m_lblItemName.text = szState + ILSSingleton<ILSDataManager>.inst.GetString("item", itemInfo.szKeyName);

        // Unity will not start a coroutine on an inactive object, so only visible rows get a
        // timer.
        if (gameObject.active)
        {
            StartCoroutine("StartCoolTime");
        }
        // n0 adds group separators and no decimals, e.g. 12345 shows as 12,345 and the total as
        // 12,345P under an English culture.
        m_lblCount.text = string.Format("{0:n0}", iCurrent);
        m_lblTotal.text = string.Format("{0:n0}P", iTotal);
        // The detail button carries the item ID as its parameter.
        m_btnDetail.parameter = itemID;

        ILSCtrlPopupEvent popupEvent = (ILSCtrlPopupEvent)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEvent);
        // Only a popup that is open is flagged for refresh; a hidden one is left alone.
        if (popupEvent.gameObject.activeInHierarchy)
        {
            popupEvent.bUpdateCtrl = true;
        }
    }

    /// <summary>
    /// Opens the event popup for the given ID with the cooldowns stored by the most recent
    /// SetEventData or SetData call on this row.
    /// </summary>
    void OnClickEventDetail(int eventID)
    {
        ILSCtrlPopupEvent popupEvent = (ILSCtrlPopupEvent)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEvent);

        popupEvent.SetPopup(eventID, m_iEventCool, m_iEventExchangeCool);
    }

    /// <summary>
    /// Inventory mode: appends the localized description in parentheses when szKeyDes1 is set, and
    /// shows the count either alone or as count/max.
    /// </summary>
    public void SetInvenData(int itemID, int itemCount, int maxCount)
    {
        sDataItem itemInfo = ILSSingleton<ILSDataManager>.inst.GetItem(itemID);
        m_sprIcon.spriteName = string.Format("Icon_Item_{0}", itemInfo.szKeyName);
        if (itemInfo.szKeyDes1 != string.Empty)
        {
            m_lblItemName.text = string.Format("{0}({1})", ILSSingleton<ILSDataManager>.inst.GetString("item", itemInfo.szKeyName), ILSSingleton<ILSDataManager>.inst.GetString("item", itemInfo.szKeyDes1));
        }
        else
        {
            m_lblItemName.text = ILSSingleton<ILSDataManager>.inst.GetString("item", itemInfo.szKeyName);
        }
        // A maxCount of 0 drops the cap, so count 7 shows as 7 plus the unit text, while count 7
        // with max 10 shows as 7/10 plus the unit.
        if (maxCount == 0)
        {
            m_lblCount.text = string.Format("{0:n0} {1}", itemCount, ILSSingleton<ILSDataManager>.inst.GetString("item", "EA"));
        }
        else
        {
            m_lblCount.text = string.Format("{0:n0}/{1:n0} {2}", itemCount, maxCount, ILSSingleton<ILSDataManager>.inst.GetString("item", "EA"));
        }
    }

    /// <summary>
    /// The target end time is the cooldown plus the last event update time, both in Time.time
    /// seconds. Each frame the remainder is split into days, hours, minutes and seconds, and only
    /// the two largest units, starting from the first nonzero one, are shown.
    /// </summary>
    public IEnumerator StartCoolTime()
    {
        float fRemainTime = m_iEventCool + ILSClubManager.m_fLastUpdateTimeEvent;

        while (fRemainTime > 0f)
        {
            float remain = Math.Max(0, fRemainTime - Time.time);
            // Zeroing the target ends the loop after this frame still renders 0 min 0 sec.
            if (remain == 0f)
            {
                fRemainTime = 0f;
            }
            // Example: cooldown 90000, last update 10 and Time.time 100 leave 89910 s. That is day
            // 1 with 3510 s left, i.e. hour 0, min 58, sec 30, so the day branch prints day 1,
            // hour 0.
            int day = (int)(remain / (60 * 60 * 24));
            remain = (int)(remain % (60 * 60 * 24));
            int hour = (int)(remain / (60 * 60));
            remain = (int)(remain % (60 * 60));
            int min = (int)(remain / 60);
            int sec = (int)(remain % 60);
            m_lblItemDesc.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "period") + ": ";

            if (day == 0 && hour == 0)
            {
                m_lblItemDesc.text += string.Format("{0}{1} {2}{3}", min, ILSSingleton<ILSDataManager>.inst.GetString("time", "min"), sec, ILSSingleton<ILSDataManager>.inst.GetString("time", "sec"));
            }
            else if (day == 0)
            {
                m_lblItemDesc.text += string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "hour"), hour, min);
            }
            else
            {
                m_lblItemDesc.text += string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "day"), day, hour);
            }

            yield return null;
        }

        // Reached once the remainder hits zero, or immediately when the target time is not
        // positive.
        m_lblItemDesc.text = ILSSingleton<ILSDataManager>.inst.GetString("eventState", "end");
    }
}
