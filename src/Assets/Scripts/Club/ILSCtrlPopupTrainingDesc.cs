/*
 * Shows the details of one training slot of a player: SetPopup reads that slot's camp, start time,
 * end time and socket from the player's param array, fills the item control and labels, and shows
 * either a re-train button at a fixed 30 GP or an immediate-finish button whose GP cost comes from
 * the remaining time. Both buttons open the shared GP price popup, which calls back
 * OnPopupReTraining or OnPopupImmediately on this transform by name. Those callbacks close this
 * popup and the socket info popup, check the club's GP, and then pass the request to the parent or
 * to the web server. SetPopup must run before any click handler, because it stores m_parent,
 * m_playerID and m_socketIndex. Socket expansion goes through a confirm popup whose OK comes back
 * to OnPopupOK with handle 0.
 */
using UnityEngine;

public class ILSCtrlPopupTrainingDesc : ILSCtrl
{
    public UILabel m_lblName;
    public UILabel m_lblContent1;
    public UILabel m_lblContent2;
    public UILabel m_lblContent2Title;
    public ILSCtrlFieldItemTraining m_ctrlItem;

    protected Transform m_parent;
    /// <summary>
    /// Stays -1 until SetPopup stores the player this popup describes.
    /// </summary>
    protected int m_playerID = -1;
    /// <summary>
    /// Training slot index, passed to SetPopup as type. It picks the block of four params read for
    /// the slot and is sent to the parent and to the server.
    /// </summary>
    protected int m_socketIndex;

    public UIImageButton m_btnReTraining;
    public UIImageButton m_btnImmediately;
    public UIButtonMessage m_btnSocketExpantion;

    /// <summary>
    /// Socket value read for the slot. -1 means no socket is fitted, which is the only case where
    /// the expansion button can appear.
    /// </summary>
    int m_iSocket;
    int m_iPlayerGrade;
    int m_iCardType;

    public void OnClickExit()
    {
        // Closing this popup also closes the socket info popup, if that control exists.
        ILSCtrlPopupSocketInfo ctrlPopupSocketInfo = (ILSCtrlPopupSocketInfo)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupSocketInfo);
        if (ctrlPopupSocketInfo) ctrlPopupSocketInfo.OnClickExit();

        gameObject.SetActive(false);
        ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
    }

    void OnClickReTraining()
    {
        ILSCtrlPopupPriceGP popup = (ILSCtrlPopupPriceGP)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupPriceGP);
        if (popup)
        {
            // 30 is the re-training price. The same number is checked in OnPopupReTraining and
            // shown in SetPopup, so all three must change together.
            popup.SetPopup(transform, ILSSingleton<ILSDataManager>.inst.GetString("label", "e158"), ILSSingleton<ILSDataManager>.inst.GetString("label", "reTraining"), 30, "OnPopupReTraining");
        }
    }

    void OnPopupReTraining()
    {
        // The popup is closed before the GP check, so it closes whether or not the purchase goes
        // ahead.
        OnClickExit();

        if (ILSSingleton<ILSClubManager>.inst.GetGP() < 30)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActivePopup(101, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughGP"));
            return;
        }

        // The parent receives the slot index and handles starting the new training for that slot.
        m_parent.SendMessage("OnClickTrainingField", m_socketIndex);
    }

    int CalcImmediateGP()
    {
        CPlayer player = ILSSingleton<ILSClubManager>.inst.GetPlayerbyPlayerID(m_playerID);
        // Remaining seconds are param[57] plus the time of the last card update minus the current
        // time, clamped at zero. For example, 7200 + 100 - 1000 gives 6300 s, which truncates to 1
        // whole hour.
        float targetRemainTime = Mathf.Max(0, (System.Convert.ToInt32(player.param[57]) + ILSCardManager.m_fLastUpdateTime - Time.time));
        int skipHours = (int)(targetRemainTime / 3600);
        int indexImmediateGP = -1;

        // Picks the first tier whose m_trainingImmediateTime threshold is greater than the whole
        // hours left. The GP and time arrays are read in parallel by index.
        for (int i = 0; i < ILSGlobal.m_trainingImmediateGP.Length; i++)
        {
            if (skipHours < ILSGlobal.m_trainingImmediateTime[i])
            {
                indexImmediateGP = i;
                break;
            }
        }

        return ILSGlobal.m_trainingImmediateGP[indexImmediateGP];
    }

    void OnClickImmediately()
    {
        ILSCtrlPopupPriceGP popup = (ILSCtrlPopupPriceGP)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupPriceGP);
        if (popup)
        {
            popup.SetPopup(transform, ILSSingleton<ILSDataManager>.inst.GetString("label", "immediate"), ILSSingleton<ILSDataManager>.inst.GetString("label", "immediateDesc"), CalcImmediateGP(), "OnPopupImmediately");
        }
    }

    void OnPopupImmediately()
    {
        OnClickExit();

        // The cost is recalculated at confirm time, so it reflects any time that passed while the
        // price popup was open.
        if (ILSSingleton<ILSClubManager>.inst.GetGP() < CalcImmediateGP())
        {
            ILSSingleton<ILSCtrlManager>.inst.ActivePopup(101, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughGP"));
            return;
        }

        ILSSingleton<ILSWebServer>.inst.RequestWebServerTrainingCampEarlyComplete(m_playerID);
    }

    void OnClickSocketInfo()
    {
        ILSCtrlPopupSocketInfo ctrlPopupSocketInfo = (ILSCtrlPopupSocketInfo)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupSocketInfo);
        if (ctrlPopupSocketInfo)
        {
            ctrlPopupSocketInfo.SetSocketInfo(eILSSocketType.Training, m_playerID, m_iPlayerGrade, m_iSocket, m_socketIndex, m_iCardType);
        }
    }

    public void SetPopup(Transform parent, int playerID, int type, eILSFormation curFmt)
    {
        m_parent = parent;
        m_playerID = playerID;
        m_socketIndex = type;

        CPlayer player = ILSSingleton<ILSClubManager>.inst.GetPlayerbyPlayerID(m_playerID);
        // Each slot uses four consecutive params starting at 58: camp, start time, end time,
        // socket. Slot 1, for example, reads params 62 to 65.
        int campID = System.Convert.ToInt32(player.param[58 + type * 4]);
        int startTime = System.Convert.ToInt32(player.param[59 + type * 4]);
        int endTime = System.Convert.ToInt32(player.param[60 + type * 4]);
        m_iSocket = System.Convert.ToInt32(player.param[61 + type * 4]);
        m_iCardType = System.Convert.ToInt32(player.param[4]);
        m_iPlayerGrade = System.Convert.ToInt32(player.param[5]);

        m_ctrlItem.SetData(campID, startTime, endTime, m_iSocket, m_iCardType, m_iPlayerGrade);

        sDataTraining traingCamp = ILSSingleton<ILSDataManager>.inst.GetTraingCamp(campID);
        m_lblName.text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("nation", traingCamp.iNation));

        // When no socket is fitted, the expansion button is shown only if the inventory holds at
        // least one socket item.
        if (m_iSocket == -1)
		{
			int count = ILSSingleton<ILSClubManager>.inst.GetInvenCount((int)eILSInventory.Socket);
			m_btnSocketExpantion.gameObject.SetActive(count == 0 ? false : true);
		}
		else
        {
            m_btnSocketExpantion.gameObject.SetActive(false);

            ILSCtrlPopupSocketInfo ctrlPopupSocketInfo = (ILSCtrlPopupSocketInfo)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupSocketInfo);
            // The socket info popup is refreshed only if it is already open.
            if (ctrlPopupSocketInfo && ctrlPopupSocketInfo.gameObject.activeInHierarchy)
            {
                ctrlPopupSocketInfo.SetSocketInfo(eILSSocketType.Training, m_playerID, m_iPlayerGrade, m_iSocket, m_socketIndex, m_iCardType);
            }

            // The buff display is shown only when this popup was not already active, so it appears
            // on opening and not on a refresh.
            if (ILSSingleton<ILSClubManager>.inst.IsEnableBuff(eILSBuffEventID.SocketEnhance) && !gameObject.activeInHierarchy)
            {
                ILSCtrlPopupBuffDisplay popup = (ILSCtrlPopupBuffDisplay)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupBuffDisplay);
                popup.SetPopupEventBuff(eILSBuffEventID.SocketEnhance, 0.5f);
            }
        }

        // The buffer is zeroed and then filled by reference by CalcTrainingAbility with the bonus
        // for each stat.
        float[] bonusStat = new float[(int)eStatDefine.Num];
        for (int i = 0; i < (int)eStatDefine.Num; i++)
            bonusStat[i] = 0;

        ILSGlobal.CalcTrainingAbility(ref bonusStat, campID, startTime, endTime, m_iSocket, m_iCardType);
        m_lblContent1.text = string.Empty;

        // Lists only the nonzero stats. j counts the lines already written, so a newline goes only
        // between entries. Positive values get a "+" and one decimal, so 2.5 becomes "+2.5".
        for (int i = 0, j = 0; i < (int)eStatDefine.Num; i++)
        {
            if (bonusStat[i] != 0)
            {
                if (j != 0) m_lblContent1.text += "\n";
                m_lblContent1.text += string.Format("{0} {1}{2:F1}", ILSSingleton<ILSDataManager>.inst.GetString("ability", i), bonusStat[i] < 0 ? string.Empty : "+", bonusStat[i]);
                j++;
            }
        }

        // Both times being zero is treated as training in progress. The stat list is replaced by
        // the in-progress text and the immediate-finish cost is shown; otherwise the re-train cost
        // is shown.
        if (startTime == 0 && endTime == 0)
        {
            m_lblContent1.text = ILSSingleton<ILSDataManager>.inst.GetString("player", "training") + "...";
            m_btnReTraining.gameObject.SetActive(false);
            m_btnImmediately.gameObject.SetActive(true);
            m_lblContent2Title.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "immediatelyCost");
            m_lblContent2.text = string.Format("{0:n0} GP", CalcImmediateGP());
        }
        else
        {
            m_btnReTraining.gameObject.SetActive(true);
            m_btnImmediately.gameObject.SetActive(false);
            m_lblContent2Title.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "retrainingCost");
            m_lblContent2.text = string.Format("{0:n0} GP", 30);
        }

        gameObject.SetActive(true);
        ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
    }

    void OnClickSocketExpantion()
    {
        int count = ILSSingleton<ILSClubManager>.inst.GetInvenCount((int)eILSInventory.Socket);
		// The message is formatted with the number of socket items held. Handle 0 and this
		// gameObject route the OK to OnPopupOK.
		ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, gameObject, ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("socketExtention"), count));
    }

    void OnPopupOK(int handle)
    {
        if (handle == 0)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerSocketExpansion(m_playerID, 2, m_socketIndex);
        }
    }
}
