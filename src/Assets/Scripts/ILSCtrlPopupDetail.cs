/*
 * Drives a player card's detail popup. SetDetailData copies one player's param array into labels,
 * sliders, socket icons and slot items, and totals the ability bonuses of the training, skill and
 * equipment slots on top of the base stats. In live squad mode it shows only the private tactics
 * pane. Tactics are kept as an 18-digit string (param[15]) parsed into arrayTactics, edited by the
 * sliders and buttons, and written back as digits on apply; save also sends them to the web
 * server. Click handlers send web server requests and set ILSCardManager.bChangedJustProperty.
 * OnUpdatePopupData waits until SetDetailData clears m_bIsUpdating, then shows the result and
 * reopens whichever description popup is open.
 */
using System.Collections;
using UnityEngine;

//-------------------------------------------------------------------
//  내 선수 상세보기 Control
//-------------------------------------------------------------------
public class ILSCtrlPopupDetail : ILSCtrl
{
    /// <summary>
    /// Set only by SetDetailData and true only for LiveSquad. While true, closing tactics goes
    /// through OnClickExit, and tactics are read from and written to the live manager's player list
    /// instead of the club list.
    /// </summary>
    bool m_IsLivePanel = false;

    /// <summary>
    /// Card control holding the shown player's copied data. Its GetID is the key for every server
    /// request here, and its fixed formation decides the training camp and release states.
    /// </summary>
    public ILSCtrlCard m_fpCardDetail;
    public ILSCtrlField m_ctrlFieldEquip;                   // 장비 소켓 슬롯
    public ILSCtrlField m_ctrlFieldSkill;                   // 기술 소켓 슬롯
    public ILSCtrlField m_ctrlFieldTraining;                // 보강 소켓 슬롯
    public UIImageButton m_btnTrainingComplete;             // 보강 완료 버튼
    public UIImageButton m_btnTrainingCancel;               // 훈련캠프 취소 버튼
    public UILabel m_lblTrainingState;                      // 교체/휴식 텍스트
    public UISlider m_ctrlSliderLevel;                      // 선수 레벨 Slider
    public UISlider m_ctrlSliderGrade;                      // 선수 등급 Slider
    public UIInput m_inpName;                               // 선수 이름
    public UILabel m_lblGrade;
    public UILabel m_lblGradeExp;
    public UILabel m_lblCardType;
    public UILabel m_lblLevel;
    public UILabel m_lblLevelExp;
    public UILabel m_lblPosition;
    public UILabel m_lblNation;
    public UILabel m_lblNo;
    public UILabel m_lblHeight;
    public UILabel m_lblWeight;
    public UILabel m_lblAge;
    /// <summary>
    /// Per-slot arrays here are indexed 0 to 2 by SetDetailData. m_ctrlSliderAbility needs 8
    /// entries, and m_btnLock needs 2, indexed by m_iLock.
    /// </summary>
    public UILabel[] m_lblItemSlotName;
    public ILSCtrlFieldItemEquip[] m_ctrlItemIcon;          // 장비슬롯 아이콘
    public ILSCtrlProgressIcon[] m_ctrlItemSokectIcon;      // 장비슬롯 소켓아이콘
    public ILSCtrlProgressIcon[] m_ctrlTrainingSokectIcon;  // 보강슬롯 소켓아이콘
    public ILSCtrlAbiltySlider[] m_ctrlSliderAbility;       // 선수 능력치
    public ILoveSoccer.ILSButtonMessage[] m_btnLock;

    //// Tactics: Private
    public GameObject m_ctrlDetail;
    /// <summary>
    /// Shown in place of m_ctrlDetail; the two panes are always toggled as a pair.
    /// </summary>
    public GameObject m_ctrlTactics;
    /// <summary>
    /// Scaled vertically by slider 0 in OnDrawRange1, and moved sideways and recoloured by slider 1
    /// in OnDrawRange2; m_sprCenter follows the same sideways position.
    /// </summary>
    public GameObject m_sprRange;
    public GameObject m_sprCenter;
    /// <summary>
    /// Entry 0 labels slider 0 and entry 1 labels slider 1.
    /// </summary>
    public UILabel[] m_lblRange;
    public UIImageButton m_btnTactics;
    /// <summary>
    /// Visible only for the Normal popup type, and enabled under the same three conditions that
    /// OnClickSell checks.
    /// </summary>
    public UIImageButton m_btnRelease;
    public GameObject m_btnExit;
    /// <summary>
    /// Visible only in live squad mode.
    /// </summary>
    public GameObject m_btnApply;

    // 장착 잠금/해제상태
    // 잠금: 1, 해제:0
    private int m_iLock = 0;
    /// <summary>
    /// 1 when the card came from the sub lineup. Together with m_iLock it blocks release and sell
    /// whenever it is nonzero.
    /// </summary>
    private int m_iInterLock = 0;

    /// <summary>
    /// Stored by the skill, equip and training item clicks, so OnUpdatePopupData can reopen the
    /// same slot after a refresh.
    /// </summary>
    private int m_iSelectedSocketIndex;
    /// <summary>
    /// Entry 0 is the popup's scene position captured in Awake and used in normal mode; entry 1 is
    /// the origin, used in live mode.
    /// </summary>
    Vector3[] m_pos;

    // 전술버튼
    public ILSCtrlTacticsButton[] m_ctrlTacticsButtons;

    /// <summary>
    /// Handshake flag. OnUpdatePopupData sets it and waits; only the non-live path of SetDetailData
    /// reaches the line that clears it, because the live branch returns early.
    /// </summary>
    bool m_bIsUpdating = false;
    private int m_playerIndex = -1;

    /// <summary>
    /// Slider 0 mirrors arrayTactics[1] and slider 1 mirrors arrayTactics[0], each in five steps of
    /// 0.25.
    /// </summary>
    public UISlider[] m_sliderRange;

    /// <summary>
    /// One character per tactics entry, 18 in all. It is read from param[15] and rebuilt from
    /// arrayTactics on apply.
    /// </summary>
    string szTactics = string.Empty;
    /// <summary>
    /// Created lazily with 18 entries by either OnUpdatePrivateTactics or
    /// OnClickPrivateTacticsInit. The OnDrawRange and OnChange handlers assume it already exists.
    /// </summary>
    int[] arrayTactics;

    /// <summary>
    /// Hidden on every SetDetailData call and toggled by OnClickCard. m_lblHistory must hold at
    /// least 6 labels.
    /// </summary>
    public GameObject m_objHistory;
    public UILabel[] m_lblHistory;

    /// <summary>
    /// Captures the scene position before SetDetailData can move the popup. It also registers this
    /// object as the detail card's button target.
    /// </summary>
    void Awake()
    {
        m_pos = new Vector3[2];
        m_pos[0] = transform.localPosition;
        m_pos[1] = Vector3.zero;

        m_fpCardDetail.SetButtonTarget(this.gameObject);
    }

   /// <summary>
   /// Hides the popup only when the current panel is not the Player panel; on that panel the click
   /// does nothing. OnClickPrivateTacticsClose also routes here in live mode.
   /// </summary>
   public void OnClickExit()
   {
        if (ILSSingleton<ILSPanelManager>.inst.GetCurPanel() != eILSPanel.Player)
        {
            transform.gameObject.SetActive(false);
        }
   }

    #region  훈련캠프 관련 함수

    // 훈련캠프 보강 완료 버튼
    void OnClickTrainingComplete()
    {
        // The changed flag is set right after the request is sent, without waiting for a reply.
        ILSSingleton<ILSWebServer>.inst.RequestWebServerTrainingCampComplete(m_fpCardDetail.GetID());
        ILSCardManager.bChangedJustProperty = true;      
    }
    // 훈련캠프 훈련 취소 버튼
    void OnClickTrainingCancel()
    {
        // Handle 4 matches the training camp cancel branch of OnPopupOK on this object, so the
        // cancel request is sent only after confirmation.
        ILSSingleton<ILSCtrlManager>.inst.ActivePopup(4, this.gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("cancelTraining"));
    }
    // 훈련캠프 훈련취소 콜백
    public void OnSuccessTrainingCampCancel(int iResult)
    {
        // iResult is not checked here; the list is refreshed on every call.
        ILSSingleton<ILSWebServer>.inst.RequestWebServerTrainingCampList();
        ILSCardManager.bChangedJustProperty = true;
    }
    // 훈련캠프 보강완료 콜백
    public void OnSuccessTrainingCampComplete(int iResult)
    {
        ILSSingleton<ILSWebServer>.inst.RequestWebServerTrainingCampList();
        ILSCardManager.bChangedJustProperty = true;

        // The completion message appears only for result 0; any other result still refreshes the
        // list silently.
        if (iResult == 0)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("complete"));
        }
    }

    #endregion

    // 데이터 갱신
    public IEnumerator OnUpdatePopupData(eILSMessage eType, int iParam = -1)
    {
        // Set before waiting, then polled every frame, so the result message and popup refresh
        // appear only after SetDetailData has reloaded the data and cleared the flag.
        m_bIsUpdating = true;
        ILSCardManager.bChangedJustProperty = true;

        while (m_bIsUpdating)
        {
            yield return null;
        }

        if (eType == eILSMessage.SocketEnhance)
        {
            // 0 counts as success; every other value takes the failure branch.
            if (iParam == 0)  // 0 : 성공 시 
            {
                ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.PlayAudioClip(ILoveSoccer.eILSAudioClip.Success, 1.0f, 1.0f);
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetString("label", "socketEnchanceSuccess"));
            }
            else              // 1 : 실패 시
            {
                ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.PlayAudioClip(ILoveSoccer.eILSAudioClip.Fail, 1.0f, 1.0f);
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetString("label", "socketEnchanceFailed"));
            }
        }
        else if (eType == eILSMessage.SocketExpansion)
        {
            ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.PlayAudioClip(ILoveSoccer.eILSAudioClip.Success, 1.0f, 1.0f);
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("complete"));
        }
        else if (eType == eILSMessage.SocketRemove)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("delete"), ILSSingleton<ILSDataManager>.inst.GetString("label", "socket")));
        }
        else if (eType == eILSMessage.ChangePlayerSkill)
        {
            ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.PlayAudioClip(ILoveSoccer.eILSAudioClip.Success, 1.0f, 1.0f);
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("complete"));

            // TUTORIAL_TYPE : 카드세팅
            ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5011);
        }
        else if (eType == eILSMessage.PlayerUpgradeEquipment)
        {
            // 이쪽 세팅은 Bottom에 있는 GradeUp 과 Refine 쪽에서 해줌.
        }

        // Only the first active description popup is refreshed, checked in the order skill, item,
        // training. Each reopens with m_iSelectedSocketIndex from the last item click so it shows
        // the reloaded data.
        if (ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupSkillDesc).gameObject.activeInHierarchy)
            OnClickSkillItem(m_iSelectedSocketIndex);
        else if (ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupItemDesc).gameObject.activeInHierarchy)
            OnClickEquipItem(m_iSelectedSocketIndex);
        else if (ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTrainingDesc).gameObject.activeInHierarchy)
            OnClickTrainingItem(m_iSelectedSocketIndex);
    }

    /// <summary>
    /// Training countdown coroutine, started by SetDetailData for TrainingCamp cards.
    /// m_fTrainingRemainTime is treated as an end time on the Time.time clock, and the loop yields
    /// once per frame while the card stays in the camp with a positive end time.
    /// </summary>
    IEnumerator CalcTraining()
    {
        while (m_fpCardDetail != null && m_fpCardDetail.GetFixedFormation() == eILSFormation.TrainingCamp && m_fpCardDetail.m_fTrainingRemainTime > 0.0f)
        {
            // Clamped at zero, so an end time already passed yields exactly 0.0 and takes the
            // finish branch.
            float remain = System.Math.Max(0.0f, m_fpCardDetail.m_fTrainingRemainTime - Time.time);
            if (remain == 0.0f)
            {
                // Zeroing the end time makes the while condition fail for any later loop. The
                // cancel button is then swapped for the state label and the complete button.
                m_fpCardDetail.m_fTrainingRemainTime = 0.0f;
                m_btnTrainingCancel.gameObject.SetActive(false);
                m_lblTrainingState.gameObject.SetActive(true);
                m_btnTrainingComplete.gameObject.SetActive(true);
                yield break;
            }
            else
            {
                // Example: remain 7325 s gives iHour 2 and iRemain 125, so iMin is 2 and iSec is
                // 5, shown as "<2:02:05>".
                int iHour = (int)(remain / 3600);
                int iRemain = (int)(remain % 3600);
                int iMin = (int)(iRemain / 60);
                int iSec = (int)(iRemain % 60);
                // The label is found by the child name "lblTitle" on every frame.
                m_btnTrainingCancel.transform.Find("lblTitle").gameObject.GetComponent<UILabel>().text = ILSSingleton<ILSDataManager>.inst.GetString("label", "e158_1") + "\n" +
                    string.Format("<{0}:{1:D2}:{2:D2}>", iHour, iMin, iSec);
                m_lblTrainingState.gameObject.SetActive(false);
                m_btnTrainingComplete.gameObject.SetActive(false);
                yield return null;
            }
        }
    }

    void OnClickSkillField(int idx)
    {
        // The field click only logs the index.
        Debug.Log(string.Format("OnClickSkillField {0}", idx));
    }

    void OnClickSkillItem(int idx)
    {
        // Stored so OnUpdatePopupData can reopen this slot after a refresh.
        m_iSelectedSocketIndex = idx;
                
        ILSCtrlPopupSkillDesc ctrlPopupSkill = (ILSCtrlPopupSkillDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupSkillDesc);
        if (ctrlPopupSkill)
            ctrlPopupSkill.SetPopup(transform, m_fpCardDetail.GetID(), idx);
    }

    // 장비슬롯 아이템 선택
    void OnClickEquipField(int idx)
    {
        // Opens the cabinet popup for this player and slot; nothing happens if that control is
        // missing.
        ILSCtrlPopupCabinet ctrlPopupCabinet = (ILSCtrlPopupCabinet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCabinet);
        if (ctrlPopupCabinet)
            ctrlPopupCabinet.SetPopup(m_fpCardDetail.GetID(), idx);
    }

    // 장비슬롯 탈착
    void OnClickEquipDetach(int idx)
    {
        // Free cabinet count from club data. Example: max 20 and expansion 20 give 0, which blocks
        // detaching. The check tests only for equality with zero.
        int maxCount = ILSSingleton<ILSClubManager>.inst.GetClubCabinetMaxCount()
            - ILSSingleton<ILSClubManager>.inst.GetClubExpansionCabinetCount();

        if (0 == maxCount)
        {
            // 캐비넷이 더 이상 없으면 선수장비 탈착 불가
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage(eILSServerErrorMessage.DetachEquipment_CabinetFull));
            return;
        }

        ILSSingleton<ILSWebServer>.inst.RequestWebServerDetachEquipment(m_fpCardDetail.GetID(), idx);
        ILSCardManager.bChangedJustProperty = true;
    }

    // 장비슬롯 아이템 선택
    void OnClickEquipItem(int idx)
    {
        m_iSelectedSocketIndex = idx;

        ILSCtrlPopupItemDesc ctrlPopupItem = (ILSCtrlPopupItemDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupItemDesc);
        if (ctrlPopupItem)
            ctrlPopupItem.SetPopupByPlayer(transform, m_fpCardDetail.GetID(), idx);
    }

    // 보강슬롯 아이템 선택
    void OnClickTrainingField(int idx)
    {
        // Checks run in order: a pending lineup change first, then whether the card is in the
        // lineup. Only a reserve card with no pending change opens the training popup.
        if (ILSCardManager.m_bChangedLineup)
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(80));
        else if (m_fpCardDetail.IsLineup())
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("onlyReserve"));
        else
        {
            ILSCtrlPopupTraining ctrlPopupTraining = (ILSCtrlPopupTraining)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTraining);
            if (ctrlPopupTraining)
                ctrlPopupTraining.SetPopup(transform, m_fpCardDetail.GetID(), idx);
        }
    }

    // 보강슬롯 아이템 선택
    void OnClickTrainingItem(int type)
    {
        // The parameter is named type but is stored as the selected slot index, like the other
        // item clicks.
        m_iSelectedSocketIndex = type;

        ILSCtrlPopupTrainingDesc ctrlpopupDesc = (ILSCtrlPopupTrainingDesc)(ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTrainingDesc));
        // Also passes the fixed formation, so the description popup gets the card's training camp
        // state.
        if (ctrlpopupDesc)
            ctrlpopupDesc.SetPopup(transform,
                m_fpCardDetail.GetID(), type, m_fpCardDetail.GetFixedFormation());
    }

    /// <summary>
    /// Fills the whole popup for one card. Market cards use the card's own player struct, and other
    /// types index the club's player list. In live squad mode it switches to the tactics pane and
    /// returns early; otherwise it fills all labels, slot items, ability bars and button states,
    /// starts the countdown if needed, and clears m_bIsUpdating last.
    /// </summary>
    public void SetDetailData(ILSCtrlCard ctrlPlayer, eDetailPopupType eType)
    {
        int idx = ctrlPlayer.GetIndex();
        m_playerIndex = idx;

        // Runs with m_IsLivePanel from the previous call, so it either restores the detail pane or
        // goes through OnClickExit. SetActive(true) on the next line re-shows the popup in either
        // case.
        OnClickPrivateTacticsClose();
        gameObject.SetActive(true);
        m_objHistory.gameObject.SetActive(false);

        CPlayer player;

        // Market players are copied from the card's struct. Every other type reads the club list
        // at the card's index, so that index must be valid there.
        if (eType == eDetailPopupType.Market)
        {
            player = ctrlPlayer.temp.playerStruct;
            m_fpCardDetail.SetPlayerData(eDisplayCardType.Detail, player); // playerStruct 정보 복사
        }
        else
        {
            player = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[idx];
            m_fpCardDetail.CopyPlayerData(eDisplayCardType.Detail, idx); // myPlayerList 정보 복사
        }

        // The sub lineup flag is copied from the source card, and m_iInterLock is taken from it
        // below.
        m_fpCardDetail.m_bSubLineup = ctrlPlayer.m_bSubLineup;

        // Each history label shows two param entries as "x/y", fixed pairs per label. The null
        // checks do not cover the array length, which must be at least 6.
        if (null != m_objHistory && null != m_lblHistory)
        {
            m_lblHistory[0].text = string.Format("{0}/{1}", player.param[74], player.param[71]);
            m_lblHistory[1].text = string.Format("{0}/{1}", player.param[75], player.param[72]);
            m_lblHistory[2].text = string.Format("{0}/{1}", player.param[73], player.param[70]);
            m_lblHistory[3].text = string.Format("{0}/{1}", player.param[80], player.param[77]);
            m_lblHistory[4].text = string.Format("{0}/{1}", player.param[81], player.param[78]);
            m_lblHistory[5].text = string.Format("{0}/{1}", player.param[79], player.param[76]);
        }

        // Live mode moves the popup to the origin and enables the "collider" child. Normal mode
        // restores the Awake position and disables it.
        m_IsLivePanel = (eType == eDetailPopupType.LiveSquad) ? true : false;

        if (m_IsLivePanel)
        {
            m_ctrlDetail.gameObject.SetActive(false);
            m_ctrlTactics.gameObject.SetActive(true);

            transform.localPosition = m_pos[1];
            transform.Find("collider").gameObject.SetActive(true);

			// A goalkeeper gets no tactics. Because m_IsLivePanel is already true, the close call
			// ends in OnClickExit; non-GK players open the tactics pane.
			if (m_fpCardDetail.GetPosition() == eILSPosition.GK)
                OnClickPrivateTacticsClose();
            else
                OnClickPrivateTacticsOpen();

            m_btnApply.SetActive(true);
            return;
        }
        else
        {
            m_ctrlTactics.gameObject.SetActive(false);
            m_ctrlDetail.gameObject.SetActive(true);

            transform.localPosition = m_pos[0];
            transform.Find("collider").gameObject.SetActive(false);
            m_btnApply.SetActive(false);
        }

        // The display name is built from param[7] and the player id in param[3].
        m_inpName.value = ILSGlobal.GetRealPlayerCardName(player.param[7], System.Convert.ToInt32(player.param[3]));

        // The level below comes from data for the next level and card type. It is the denominator
        // of the level experience bar.
        int cardLevel = ILSSingleton<ILSDataManager>.inst.GetPlayerLevel(m_fpCardDetail.GetLevel() + 1, (int)m_fpCardDetail.GetCardType());

        m_lblPosition.text = m_fpCardDetail.m_lblPosition.text;

        // Lock state comes from param[82]: 1 means locked, 0 unlocked.
        m_iLock = System.Convert.ToInt32(player.param[82]);            // 잠금여부
        m_iInterLock = ctrlPlayer.m_bSubLineup ? 1 : 0;              // 내부잠금여부
        if (eType != eDetailPopupType.Market)
        {
            // Only the lock button whose index equals m_iLock is shown. Market popups leave both
            // buttons as they were.
            for (int i = 0; i < 2; ++i)
                m_btnLock[i].gameObject.SetActive((i == m_iLock) ? true : false);
        }


        int cardGradeExp = System.Convert.ToInt32(player.param[6]);   // 진화경험치

        // Per-grade maximum evolution experience; 0 is treated as already maxed.
        int nMaxExp = ILSGlobal.m_gradeExp[m_fpCardDetail.GetGrade()];          // 등급별 최대 진화경험치

        int iGrade = System.Convert.ToInt32(player.param[5]);                // 선수 등급

        eILSCardType eCardType = (eILSCardType)System.Convert.ToInt32(player.param[4]);  // 카드타입

        m_lblGrade.text = ILSGlobal.m_szGradeName[iGrade];

        // The name is indexed by grade but the colour by grade - 1, so the grade is expected to be
        // at least 1.
        m_lblGrade.color = ILSSingleton<ILSCardManager>.inst.m_GradeColor[iGrade - 1];
        // Example: experience 30 and max 120 give "30/120" and a slider value of 30 / 120.0001,
        // about 0.25. The 0.0001 keeps the divisor nonzero.
        m_lblGradeExp.text = (nMaxExp == 0) ? "MAX" : string.Format("{0}/{1}", cardGradeExp, nMaxExp);
        m_ctrlSliderGrade.sliderValue = (nMaxExp == 0) ? 1.0f : ((float)cardGradeExp) / ((float)nMaxExp + 0.0001f);

        // Carries the same 0.0001 offset; the label below casts it back to int.
        float fMaxExp = System.Convert.ToInt32(player.param[11]) + 0.0001f;   // 레벨업경험치

        int cardLevelMax = System.Convert.ToInt32(player.param[12]);                              // 선수레벨MAX

        m_lblLevel.text = string.Format("{0}/{1}", m_fpCardDetail.GetLevel(), cardLevelMax);
        // Shows "MAX" when the level equals the cap in param[12]; otherwise param[11] over the
        // next-level figure.
        m_lblLevelExp.text = (m_fpCardDetail.GetLevel() == cardLevelMax) ? "MAX" : string.Format("{0}/{1}", (int)fMaxExp, cardLevel);
        // Example: 50 and 200 give 0.25. A zero next-level figure fills the bar.
        m_ctrlSliderLevel.sliderValue = (cardLevel == 0) ? 1.0f : (fMaxExp / (float)cardLevel);


        // 선수 프로필
        sDataPlayer playerDB = ILSSingleton<ILSDataManager>.inst.GetPlayer(System.Convert.ToInt32(player.param[3]));
        // Profile fields come from the static player table, keyed by the player id in param[3].
        m_lblNation.text = ILSSingleton<ILSDataManager>.inst.GetString("nation", playerDB.iNation);
        m_lblHeight.text = string.Format("{0} cm", playerDB.iHeight);
        m_lblWeight.text = string.Format("{0} kg", playerDB.iWeight);
        m_lblNo.text = string.Format("No.{0}", playerDB.iNo);
        m_lblAge.text = string.Format("{0}", playerDB.iAge);

        // 성장 치 보너스(훈련슬롯) 보유 능력치 토탈보기: 그래프 +보너스수치
        float[] fTempAbility = new float[8];
        // fTempAbility collects bonuses through ref calls: three training slots, then three skill
        // slots, then three equipment slots. It starts from zeros.
        for (int i2 = 0; i2 < 8; ++i2)
            fTempAbility[i2] = 0;
        for (int i = 0; i < 3; ++i)
        {
            // Training slot i reads four consecutive entries from 58 + 4i: slot 0 uses 58..61,
            // slot 1 uses 62..65 and slot 2 uses 66..69.
            int iKind = System.Convert.ToInt32(player.param[58 + i * 4]);                       // 훈련종류
            int iRartTime = System.Convert.ToInt32(player.param[59 + i * 4]);                   // 누적시간
            int iTrainingID = System.Convert.ToInt32(player.param[60 + i * 4]);                 // ID
            int iSocket = System.Convert.ToInt32(player.param[61 + i * 4]);                     // 소켓속성값
            // Each slot's item component is on the "Item" child of the field's child i.
            ILSCtrlFieldItemTraining ctrlFieldItem = m_ctrlFieldTraining.GetChild(i).Find("Item").gameObject.GetComponent<ILSCtrlFieldItemTraining>();
            ctrlFieldItem.SetData(iKind, iRartTime, iTrainingID, iSocket, (int)eCardType, iGrade);
            m_ctrlTrainingSokectIcon[i].gameObject.SetActive(false);
            // The progress icon shows only when the socket value is not -1 and the kind is 0,
            // capped at the per-grade maximum.
            if (iSocket != -1 && iKind == 0)  // 보강용(iKind == 0) && 개방슬롯(-1)이 아니면
            {
                m_ctrlTrainingSokectIcon[i].gameObject.SetActive(true);
                m_ctrlTrainingSokectIcon[i].SetProgress(ILSGlobal.m_socketEnchanceMAX[iGrade], iSocket);
            }
            ILSGlobal.CalcTrainingAbility(ref fTempAbility, iKind, iRartTime, iTrainingID, iSocket, (int)eCardType);
        }

        // 기술슬롯
        for (int i = 0; i < 3; i++)
        {
            // 기술카드 ID,  mid, sid
            int iSkillID = System.Convert.ToInt32(player.param[48 + i * 3]);
            // Skill slot i reads three entries from 48 + 3i: 48..50, 51..53 and 54..56.
            int iSkillMainIndex = System.Convert.ToInt32(player.param[49 + i * 3]);   // 기술 main index
            int iSkillSubIndex = System.Convert.ToInt32(player.param[50 + i * 3]);   // 기술 sub index

            ILSCtrlFieldItemSkill ctrlFieldItem = m_ctrlFieldSkill.GetChild(i).Find("Item").gameObject.GetComponent<ILSCtrlFieldItemSkill>();
            ctrlFieldItem.SetData(iSkillID, iSkillMainIndex, iSkillSubIndex, (int)eCardType, iGrade);

            ILSGlobal.CalcSkillAbility(ref fTempAbility, iSkillID, iSkillMainIndex, iSkillSubIndex, (int)eCardType);
        }

        for (int i = 0; i < 3; ++i)
        {
            // Equipment slot i reads six entries from 16 + 6i: 16..21, 22..27 and 28..33.
            int iItemNO = System.Convert.ToInt32(player.param[16 + i * 6]);          // 장비아이템 번호 
            int iItemLv = System.Convert.ToInt32(player.param[17 + i * 6]);          // 장비아이템 레벨
            int iSlotKind = System.Convert.ToInt32(player.param[18 + i * 6]);        // 슬롯종류
            int iSlotClass = System.Convert.ToInt32(player.param[19 + i * 6]);       // 슬롯클래스
            int iSlotPosition = System.Convert.ToInt32(player.param[20 + i * 6]);    // 슬롯포지션 타입
            int iSocket = System.Convert.ToInt32(player.param[21 + i * 6]);       // 소켓정보

            m_ctrlItemIcon[i].SetData(iItemNO, i, iItemLv, iSlotKind, iSlotClass, iSocket, iGrade);

            m_ctrlItemSokectIcon[i].gameObject.SetActive(false);
            // The socket icon shows only for slot kinds at or below 0 that have a socket value
            // other than -1.
            if (iSocket != -1 && iSlotKind <= 0) // 장비슬롯 아이템이 있고 개방되어있으면
            {
                m_ctrlItemSokectIcon[i].gameObject.SetActive(true);
                m_ctrlItemSokectIcon[i].SetProgress(ILSGlobal.m_socketEnchanceMAX[iGrade], iSocket);
            }

            // 개방슬롯이면
            if (iSlotKind <= 0)
                m_lblItemSlotName[i].text = string.Format("[929292]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("item", i));
            else
                m_lblItemSlotName[i].text = string.Empty;

            // 착용중인 장비 계산
            ILSGlobal.CalcItemAbility(ref fTempAbility, iItemNO, i, iItemLv, iSlotKind, iSlotClass, iSocket, (int)eCardType, (int)m_fpCardDetail.GetPosition());
        }

        // 선방력은 GK만 있음.
        bool bGK = (eILSPosition.GK == m_fpCardDetail.GetPosition()) ? true : false;

        // Highest base-plus-bonus over all eight stats. The bars use it plus 15 as their scale, so
        // 70 + 5 as the top total gives a scale of 90.
        float fMaxValue = 0;
        float[] fStatValue = new float[8];
        for (int i = 0; i < 8; ++i)
        {
            // 선수 기본 능력치
            fStatValue[i] = System.Convert.ToSingle(player.param[40 + i]);

            // Base stats come from param[40] through param[47].
            if (fMaxValue < (fStatValue[i] + fTempAbility[i]))
                fMaxValue = (fStatValue[i] + fTempAbility[i]);
        }

        for (int i = 0; i < 8; ++i)
        {
            // 선수 능력치
            m_ctrlSliderAbility[i].SetValue((int)fStatValue[i], (int)fTempAbility[i], (int)fMaxValue + 15, true);
            // Base value is shown with one decimal place.
            m_ctrlSliderAbility[i].m_lblContent1.text = string.Format("{0:F1}", fStatValue[i]);
            // Bonus 2.5 shows as "+2.5[-]" and -1 as "-1.0[-]", with the sign from the number
            // itself; a zero bonus shows nothing.
            m_ctrlSliderAbility[i].m_lblContent2.text = string.Format("{0}", (fTempAbility[i] != 0) ? string.Format("{0}{1:F1}[-]", (fTempAbility[i] > 0) ? "+" : string.Empty, fTempAbility[i]) : string.Empty);
            // The bonus marker is hidden at zero and coloured blue for negative or red for
            // positive bonuses.
            m_ctrlSliderAbility[i].m_lblContent3.gameObject.SetActive((fTempAbility[i] != 0) ? true : false);
            m_ctrlSliderAbility[i].m_lblContent3.gameObject.GetComponent<UISprite>().color = (fTempAbility[i] < 0) ? new Color(0, 0.58f, 1) : new Color(0.7f, 0, 0);
        }

        // Bar 1 is hidden for goalkeepers, and bar 7 is shown only for them.
        m_ctrlSliderAbility[1].transform.parent.gameObject.SetActive(!bGK); // GK 수비력 표시안함
        m_ctrlSliderAbility[7].transform.parent.gameObject.SetActive(bGK);  // GK만 선방력 표시

        // A card in the training camp shows the cancel button instead of the state label. The
        // complete button stays hidden until CalcTraining reaches zero.
        m_lblTrainingState.gameObject.SetActive((m_fpCardDetail.GetFixedFormation() == eILSFormation.TrainingCamp) ? false : true);
        m_btnTrainingCancel.gameObject.SetActive((m_fpCardDetail.GetFixedFormation() == eILSFormation.TrainingCamp) ? true : false);
        m_btnTrainingComplete.gameObject.SetActive(false);

        // Reserve cards get trainingstate0 text; any other formation gets trainingstate1.
        m_lblTrainingState.text = (m_fpCardDetail.GetFixedFormation() == eILSFormation.Reserve) ? ILSSingleton<ILSDataManager>.inst.GetString("player", "trainingstate0") : ILSSingleton<ILSDataManager>.inst.GetString("player", "trainingstate1");

        // Release is visible only for the Normal type. It is enabled only for an unlocked reserve
        // card not taken from the sub lineup, and tactics are disabled for goalkeepers.
        m_btnRelease.gameObject.SetActive((eDetailPopupType.Normal == eType) ? true : false);
        m_btnRelease.isEnabled = (m_fpCardDetail.GetFixedFormation() == eILSFormation.Reserve && m_iLock == 0 && m_iInterLock == 0) ? true : false;
        m_btnTactics.isEnabled = (m_fpCardDetail.GetPosition() != eILSPosition.GK) ? true : false;

        if (eType != eDetailPopupType.Market)
        {
            // The exit button is hidden on the Player panel, where OnClickExit would do nothing.
            m_btnExit.SetActive((ILSSingleton<ILSPanelManager>.inst.GetCurPanel() != eILSPanel.Player) ? true : false);
        }

        if (m_fpCardDetail.GetFixedFormation() == eILSFormation.TrainingCamp)
            StartCoroutine(CalcTraining());

        // TUTORIAL_TYPE : 보유 선수 상세정보
        ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5009);

        // Cleared last so a waiting OnUpdatePopupData sees fully reloaded data.
        m_bIsUpdating = false;
    }

    public void OnClickNameChange()
    {
        // 선수 이름체크
        string szName = m_inpName.text;
        // An invalid name returns silently, with no request sent.
        if (false == ILSGlobal.IsValidString(szName, true, true))
            return;

        // The name goes through Fa.faConvert before it is sent.
        ILSSingleton<ILSWebServer>.inst.RequestWebServerChangePlayerName(m_fpCardDetail.GetID(), Fa.faConvert(szName));

        // TUTORIAL_TYPE : 이름변경
        ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5010);

        ILSCardManager.bChangedJustProperty = true;
    }

    // 판매,육성 Popup 콜백
    void OnPopupOK(int handle)
    {
        // Handle 3 sells through the Player panel when it is enabled; otherwise it requests the
        // sale directly by card id.
        if (3 == handle)    // 선수 판매
        {
            ILSPanelPlayer panelPlayer = (ILSPanelPlayer)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Player);
            if (panelPlayer != null)
                panelPlayer.OnSellCurrentPlayer();
            else
                ILSSingleton<ILSWebServer>.inst.RequestWebServerSellPlayerCard(m_fpCardDetail.GetID());
        }

        else if (4 == handle)    // 훈련캠프 취소
        {
            // The cancel message is shown as soon as the request is sent, not on reply.
            ILSSingleton<ILSWebServer>.inst.RequestWebServerTrainingCampCancel(m_fpCardDetail.GetID());
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("cancel"));
        }
    }

    void OnClickRelease()
    {
        // Looks up the registered PopupDetail control and sends it OnClickSell, so release goes
        // through the same sell checks.
        ILSCtrlPopupDetail ctrlPopupDetail = (ILSCtrlPopupDetail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDetail);
        if (ctrlPopupDetail)
            ctrlPopupDetail.SendMessage("OnClickSell");
    }

    // 선수 판매
    void OnClickSell()
    {
        // Same conditions as m_btnRelease.isEnabled; otherwise the click does nothing. Handle 3
        // leads to the sale in OnPopupOK.
        if (m_fpCardDetail.GetFixedFormation() == eILSFormation.Reserve && m_iLock == 0 && m_iInterLock == 0)
        {
            // The sale price is taken from the per-grade table and inserted into the confirm
            // message.
            ILSSingleton<ILSCtrlManager>.inst.ActivePopup(3, this.gameObject, ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("sellPlayer"), ILSGlobal.m_playerSellSP[m_fpCardDetail.GetGrade()]));
        }
    }

    void OnClickLock()
    {
        // Sends the flipped state (0→1, 1→0), then flips the local copy right away without waiting
        // for a reply.
        ILSSingleton<ILSWebServer>.inst.RequestWebServerLockPlayerCard(m_fpCardDetail.GetID(), 1 - m_iLock);
        ILSCardManager.bChangedJustProperty = true;
        m_iLock = 1 - m_iLock;
    }

    #region PrivateTactic
    /// <summary>
    /// Swaps the panes first, then loads the stored tactics into the controls.
    /// </summary>
    void OnClickPrivateTacticsOpen()
    {
        m_ctrlDetail.gameObject.SetActive(false);
        m_ctrlTactics.gameObject.SetActive(true);

        OnUpdatePrivateTactics();
    }

    /// <summary>
    /// In live mode closing means exiting the popup; otherwise it just swaps back to the detail
    /// pane.
    /// </summary>
    void OnClickPrivateTacticsClose()
    {
        if (m_IsLivePanel == true)
        {
            OnClickExit();
        }
        else
        {
            m_ctrlDetail.gameObject.SetActive(true);
            m_ctrlTactics.gameObject.SetActive(false);
        }
    }

    void OnUpdatePrivateTactics()
    {
        // 선수데이터
        CPlayer player = null;
        // In live mode the player is found by matching param[0] to the card id in the live list.
        // Otherwise the club lookup by id is used.
        if (m_IsLivePanel == true)
        {
            for (int i = 0; i < ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.listMyPlayer.Count; i++)
            {
                player = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.listMyPlayer[i];
                int id = System.Convert.ToInt32(player.param[0]);

                if (id == m_fpCardDetail.GetID()) break;
            }
        }
        else
        {
            player = ILSSingleton<ILSClubManager>.inst.GetPlayerbyPlayerID(m_fpCardDetail.GetID());
        }

        // Tactics are stored as a digit string in param[15].
        szTactics = player.param[15];

        // A string that is empty or not 18 long is replaced by the defaults, and the loop below
        // then parses that default string.
        if (szTactics == string.Empty || szTactics.Length != 18)
            OnClickPrivateTacticsInit();

        // Allocated once and reused by later calls.
        if (arrayTactics == null)
        {
            arrayTactics = new int[18];
        }

        for (int i = 0; i < 18; ++i)
        {
            // Each character is parsed as one digit, and a 0 is raised to 1, so stored values
            // start at 1.
            int intValue = System.Convert.ToInt32(string.Format("{0}", szTactics[i]));
            if (intValue == 0)
                intValue = 1;
            arrayTactics[i] = intValue;
        }

        // Values 1..5 map to slider 0 positions 0, 0.25, 0.5, 0.75 and 1; any other value leaves
        // the slider as it is.
        int drawRange = arrayTactics[1];
        if (drawRange == 1)
        {
            m_sliderRange[0].value = 0.0f;
        }
        else if (drawRange == 2)
        {
            m_sliderRange[0].value = 0.25f;
        }
        else if (drawRange == 3)
        {
            m_sliderRange[0].value = 0.5f;
        }
        else if (drawRange == 4)
        {
            m_sliderRange[0].value = 0.75f;
        }
        else if (drawRange == 5)
        {
            m_sliderRange[0].value = 1.0f;
        }

        // Reverse of the mapping above: 1 sets slider 1 to 1.0 and 5 sets it to 0.0.
        int postureRange = arrayTactics[0];
        if (postureRange == 1)
        {
            m_sliderRange[1].value = 1.0f;
        }
        else if (postureRange == 2)
        {
            m_sliderRange[1].value = 0.75f;
        }
        else if (postureRange == 3)
        {
            m_sliderRange[1].value = 0.5f;
        }
        else if (postureRange == 4)
        {
            m_sliderRange[1].value = 0.25f;
        }
        else if (postureRange == 5)
        {
            m_sliderRange[1].value = 0.0f;
        }

        // Each button shows the value of its fixed array index.
        m_ctrlTacticsButtons[0].SetSelected(arrayTactics[2]);
        m_ctrlTacticsButtons[1].SetSelected(arrayTactics[9]);
        m_ctrlTacticsButtons[2].SetSelected(arrayTactics[4]);
        m_ctrlTacticsButtons[3].SetSelected(arrayTactics[16]);
        m_ctrlTacticsButtons[4].SetSelected(arrayTactics[8]);
        m_ctrlTacticsButtons[5].SetSelected(arrayTactics[5]);
        m_ctrlTacticsButtons[6].SetSelected(arrayTactics[15]);
        m_ctrlTacticsButtons[7].SetSelected(arrayTactics[17]);
    }

    void OnClickPrivateTacticsInit()
    {
        // Sliders go to the middle, 0.5, which matches the value 3 the default string holds at
        // indices 0 and 1.
        for (int i = 0; i < m_sliderRange.Length; ++i)
            m_sliderRange[i].value = 0.5f;

        // These defaults match the string below at each button's index, for example button 4 →
        // index 8 → 5 and button 7 → index 17 → 1.
        m_ctrlTacticsButtons[0].SetSelected(2);
        m_ctrlTacticsButtons[1].SetSelected(2);
        m_ctrlTacticsButtons[2].SetSelected(2);
        m_ctrlTacticsButtons[3].SetSelected(2);
        m_ctrlTacticsButtons[4].SetSelected(5);
        m_ctrlTacticsButtons[5].SetSelected(2);
        m_ctrlTacticsButtons[6].SetSelected(3);
        m_ctrlTacticsButtons[7].SetSelected(1);

        if (arrayTactics == null)
            arrayTactics = new int[18];

        // Each character becomes one array entry, so index 0 is 3, index 2 is 2 and index 8 is 5.
        szTactics = "332522345233121321";
        for (int i = 0; i < 18; ++i)
        {
            arrayTactics[i] = System.Convert.ToInt32(string.Format("{0}", szTactics[i]));
        }
    }

    void OnClickPrivateTacticsApply()
    {
        // Rebuilt one digit per entry; with values 1..5 the result is 18 characters long.
        szTactics = string.Empty;

        for (int i = 0; i < 18; ++i)
        {
            szTactics += string.Format("{0}", arrayTactics[i]);
        }

        // In live mode the first live player whose param[0] matches the card id gets the new
        // string, and the live squad control is told to refresh. Outside live mode only szTactics
        // changes here.
        if (m_IsLivePanel == true)
        {
            for (int i = 0; i < ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.listMyPlayer.Count; i++)
            {
                CPlayer player = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.listMyPlayer[i];
                int id = System.Convert.ToInt32(player.param[0]);

                if (id == m_fpCardDetail.GetID())
                {
                    player.param[15] = szTactics;
                    break;
                }
            }

            ILSPanelLive panelTemp = (ILSPanelLive)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Live);
            panelTemp.m_ctrlSquad.SendMessage("OnUpdatePersonalTactics");
        }

        // Closing runs last; in live mode it exits the popup.
        OnClickPrivateTacticsClose();
    }

    void OnClickPrivateTacticsSave()
    {
        // Apply runs first so szTactics holds the current array before it is sent.
        OnClickPrivateTacticsApply();

        ILSSingleton<ILSWebServer>.inst.RequestWebServerChangePrivateTactics(m_fpCardDetail.GetID(), szTactics);
        ILSCardManager.bChangedJustProperty = true;
    }

    public void OnDrawRange1()
    {
        // Exact float comparisons, so only the five step values 0, 0.25, 0.5, 0.75 and 1 change
        // anything.
        float _v = m_sliderRange[0].value;

        if (_v == 0.0f)
        {
            m_sprRange.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            m_lblRange[0].text = ILSSingleton<ILSDataManager>.inst.GetString("label", "pt_1_opt1");
            // Index 11 always receives the same value as index 1.
            arrayTactics[1] = 1;
            arrayTactics[11] = 1;
        }
        else if (_v == 0.25f)
        {
            m_sprRange.transform.localScale = new Vector3(1.0f, 0.8f, 1.0f);
            m_lblRange[0].text = ILSSingleton<ILSDataManager>.inst.GetString("label", "pt_1_opt2");
            arrayTactics[1] = 2;
            arrayTactics[11] = 2;
        }
        else if (_v == 0.5f)
        {
            m_sprRange.transform.localScale = new Vector3(1.0f, 0.5f, 1.0f);
            m_lblRange[0].text = ILSSingleton<ILSDataManager>.inst.GetString("label", "pt_normal");
            arrayTactics[1] = 3;
            arrayTactics[11] = 3;
        }
        else if (_v == 0.75f)
        {
            m_sprRange.transform.localScale = new Vector3(1.0f, 0.4f, 1.0f);
            m_lblRange[0].text = ILSSingleton<ILSDataManager>.inst.GetString("label", "pt_1_opt3");
            arrayTactics[1] = 4;
            arrayTactics[11] = 4;
        }
        else if (_v == 1.0f)
        {
            m_sprRange.transform.localScale = new Vector3(1.0f, 0.3f, 1.0f);
            m_lblRange[0].text = ILSSingleton<ILSDataManager>.inst.GetString("label", "pt_1_opt4");
            arrayTactics[1] = 5;
            arrayTactics[11] = 5;
        }
    }

    public void OnDrawRange2()
    {
        // Reverse mapping: 0 stores 5 and 1 stores 1, in both index 0 and index 10. The range
        // moves from x -45 to 45 and shifts from blue to red at alpha 0.7.
        float _v = m_sliderRange[1].value;

        UISprite spr = m_sprRange.gameObject.GetComponent<UISprite>();

        if (_v == 0.0f)
        {
            m_sprRange.transform.localPosition = new Vector3(-45.0f, 0.0f, 0.0f);
            m_sprCenter.transform.localPosition = new Vector3(-45.0f, 0.0f, 0.0f);
            spr.color = new Color(0.0f, 0.0f, 1.0f, 0.7f);
            m_lblRange[1].text = ILSSingleton<ILSDataManager>.inst.GetString("label", "pt_2_opt1");
            arrayTactics[0] = 5;
            arrayTactics[10] = 5;
        }
        else if (_v == 0.25f)
        {
            m_sprRange.transform.localPosition = new Vector3(-20.0f, 0.0f, 0.0f);
            m_sprCenter.transform.localPosition = new Vector3(-20.0f, 0.0f, 0.0f);
            spr.color = new Color(0.2f, 0.0f, 0.8f, 0.7f);
            m_lblRange[1].text = ILSSingleton<ILSDataManager>.inst.GetString("label", "pt_2_opt2");
            arrayTactics[0] = 4;
            arrayTactics[10] = 4;
        }
        else if (_v == 0.5f)
        {
            m_sprRange.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            m_sprCenter.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            spr.color = new Color(0.5f, 0.0f, 0.5f, 0.7f);
            m_lblRange[1].text = ILSSingleton<ILSDataManager>.inst.GetString("label", "pt_normal");
            arrayTactics[0] = 3;
            arrayTactics[10] = 3;
        }
        else if (_v == 0.75f)
        {
            m_sprRange.transform.localPosition = new Vector3(20.0f, 0.0f, 0.0f);
            m_sprCenter.transform.localPosition = new Vector3(20.0f, 0.0f, 0.0f);
            spr.color = new Color(0.8f, 0.0f, 0.2f, 0.7f);
            m_lblRange[1].text = ILSSingleton<ILSDataManager>.inst.GetString("label", "pt_2_opt3");
            arrayTactics[0] = 2;
            arrayTactics[10] = 2;
        }
        else if (_v == 1.0f)
        {
            m_sprRange.transform.localPosition = new Vector3(45.0f, 0.0f, 0.0f);
            m_sprCenter.transform.localPosition = new Vector3(45.0f, 0.0f, 0.0f);
            spr.color = new Color(1.0f, 0.0f, 0.0f, 0.7f);
            m_lblRange[1].text = ILSSingleton<ILSDataManager>.inst.GetString("label", "pt_2_opt4");
            arrayTactics[0] = 1;
            arrayTactics[10] = 1;
        }
    }

    // 드리블링
    void OnChangeDribble(int index)
    {
        // Each OnChange handler stores a button's new selection at that button's fixed index,
        // matching the mapping in OnUpdatePrivateTactics.
        arrayTactics[2] = index;
    }
    // 오버래핑
    void OnChangeOverlapping(int index)
    {
        arrayTactics[9] = index;
    }
    // 쓰로우패스
    void OnChangeThroughPass(int index)
    {
        arrayTactics[4] = index;
    }
    // 적극태클
    void OnChangeTackle(int index)
    {
        arrayTactics[16] = index;
    }
    // 패스
    void OnChangePass(int index)
    {
        arrayTactics[8] = index;
    }
    //  크로스
    void OnChangeCross(int index)
    {
        arrayTactics[5] = index;
    }
    // 압박범위
    void OnChangePressRange(int index)
    {
        arrayTactics[15] = index;
    }
    // 오프사이드트랩
    void OnChangeOffsideTrap(int index)
    {
        // Index 17 belongs to button 7, the last one.
        arrayTactics[17] = index;
    }
    #endregion PrivateTactic

    #region History
    void OnClickCard()
    {
        // Does nothing without a history object; otherwise it flips the object's visibility.
        // SetDetailData hides it again on every call.
        if (!m_objHistory) return;

        bool a = !m_objHistory.gameObject.active;
        m_objHistory.gameObject.SetActive(a);
    }
    #endregion History
}
