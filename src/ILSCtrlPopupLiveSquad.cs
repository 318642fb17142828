/*
 * Runs the in-match squad popup, where a working copy of the tactics is edited as cards are
 * swapped on a field grid and is written to the live team data only when applied. That copy holds
 * the styles, the remaining changes, the changed IDs, the swap pairs and nine role IDs. SetPopup
 * snapshots the live state into m_kSrcTactics only while m_bCopyTempSquad is false, then sets that
 * flag. It then copies the snapshot into m_kDestTactics and builds a card for each sorted player
 * whose formation is below 999. Card taps fill the static source and destination slots on
 * ILSPanelSquad, and OnSwapCard and OnMoveField check and move cards, updating m_kDestTactics and
 * ILSCardManager.m_listFMT. OnClickApply pushes the styles and swap pairs into the live manager,
 * rebuilds personal tactics and copies the result back into the snapshot, while OnClickExit
 * restores m_listFMT from the snapshot.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
/// <summary>
/// Value type whose list, dictionary and array fields are references, so Initialize must run before
/// use, and a copy made by plain assignment shares those collections.
/// </summary>
public struct sTempTactics
{
    public int m_iStrategyAttack;
    public int m_iStrategyDefense;
    /// <summary>
    /// Remaining cross-group changes: Initialize sets 3, and OnSwapCard takes one per accepted swap
    /// and refuses further ones at 0.
    /// </summary>
    public int m_iChangeCount;
    /// <summary>
    /// Formation value per card index, in the same layout as ILSCardManager.m_listFMT.
    /// </summary>
    public List<eILSFormation> m_listFMT;
    /// <summary>
    /// IDs of players already changed; a swap across the 26 boundary is refused if either card's ID
    /// is in this list.
    /// </summary>
    public List<int> m_listChagnedID;
    /// <summary>
    /// For each counted swap, maps the ID of the card whose formation was 26 or above to the ID of
    /// the card below 26; OnClickApply replays every pair on the live models.
    /// </summary>
    public Dictionary<int, int> m_mSwapIndex;
    /// <summary>
    /// Nine player IDs, one per role slot; GetRollPos casts the slot index to eILSRollPos, and
    /// ChangePersonalTactics maps slots 0 to 8 to the set-piece roles.
    /// </summary>
    public int[] m_RoleID;

    /// <summary>
    /// Allocates new collections, so earlier contents are dropped rather than shared; CopyTo relies
    /// on this before filling.
    /// </summary>
    public void Initialize()
    {
        m_listFMT = new List<eILSFormation>();
        m_listChagnedID = new List<int>();
        m_mSwapIndex = new Dictionary<int, int>();
        m_iStrategyAttack = 0;
        m_iStrategyDefense = 0;
        m_iChangeCount = 3;
        m_RoleID = new int[9];
    }

    /// <summary>
    /// Fills this instance from temp. With bUseFMT true the formation list comes from the global
    /// ILSCardManager.m_listFMT instead of temp, which is how OnClickApply captures the grid as it
    /// stands. The swap map always ends up empty, so pending swap pairs are never carried over.
    /// </summary>
    public void CopyTo(sTempTactics temp, bool bUseFMT = false)
    {
        // Re-creating the collections keeps the copy from sharing lists with temp.
        Initialize();
        m_iChangeCount = temp.m_iChangeCount;
        m_iStrategyAttack = temp.m_iStrategyAttack;
        m_iStrategyDefense = temp.m_iStrategyDefense;
        if (bUseFMT == false)
        {
            for (int i = 0; i < temp.m_listFMT.Count; i++)
            {
                m_listFMT.Add(temp.m_listFMT[i]);
            }
        }
        else
        {
            for (int i = 0; i < ILSCardManager.m_listFMT.Count; i++)
            {
                m_listFMT.Add(ILSCardManager.m_listFMT[i]);
            }
        }
        for (int i = 0; i < temp.m_listChagnedID.Count; i++)
        {
            m_listChagnedID.Add(temp.m_listChagnedID[i]);
        }
        // temp.m_RoleID must hold at least 9 entries, i.e. temp must have been initialized.
        for (int i = 0; i < 9; i++)
        {
            m_RoleID[i] = temp.m_RoleID[i];
        }
        m_mSwapIndex.Clear();
    }
}

public class ILSCtrlPopupLiveSquad : ILSCtrl
{   
    public ILSCtrlField m_ctrlField;    
    public UILabel m_lblChangeCount;
    /// <summary>
    /// Five toggles per array, indexed directly by style value 0 to 4.
    /// </summary>
    public UIToggle[] m_toogleAttack;
    public UIToggle[] m_toogleDefense;
    /// <summary>
    /// Hidden every frame while the detail popup is active.
    /// </summary>
    public GameObject[] m_btnApplys;       

    /// <summary>
    /// True once SetPopup has captured the live state; while it stays set, reopening keeps the old
    /// snapshot and OnClickExit restores m_listFMT from it.
    /// </summary>
    public bool m_bCopyTempSquad = false;
    /// <summary>
    /// Baseline state that the working copy is rebuilt from on each open and that OnClickApply
    /// refreshes.
    /// </summary>
    protected sTempTactics m_kSrcTactics;
    /// <summary>
    /// Working copy changed by the toggles and swaps; nothing reaches the live team data until
    /// OnClickApply.
    /// </summary>
    protected sTempTactics m_kDestTactics;
    /// <summary>
    /// Set only on the tactics-refresh path, so ChangePersonalTactics shows its confirmation then
    /// and not when OnClickApply calls it.
    /// </summary>
    private bool bChangePersonalTactics = false;
    private bool bSave = false;
    /// <summary>
    /// Both tactics copies need their collections before SetPopup or any click handler touches
    /// them.
    /// </summary>
    void Awake()
    {
        m_kSrcTactics.Initialize();
        m_kDestTactics.Initialize();            
    }

    /// <summary>
    /// Undoes grid moves that were not applied by restoring the global formation list from the
    /// snapshot, then clears the highlights and hides the popup.
    /// </summary>
    public void OnClickExit()
    {
        if (m_bCopyTempSquad == true)
        {
            ILSCardManager.m_listFMT.Clear();
            for (int i = 0; i < m_kSrcTactics.m_listFMT.Count; i++)
            {
                ILSCardManager.m_listFMT.Add(m_kSrcTactics.m_listFMT[i]);
            }
        }        
        FocusClear();
        ILSCardManager.m_bChangedLineup = false;
        this.transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// 현재 팝업창을 세팅시킨다.
    /// </summary>    
    public void SetPopup()
    {
        this.gameObject.SetActive(true);
        // Sorting has to come first because the card loop below walks ILSCardManager.m_listSorted.
        ILSSingleton<ILSCardManager>.inst.InitialSort();        
        // The snapshot is taken only on the first open; later opens rebuild the working copy from
        // it, so edits to m_kDestTactics that were not applied are dropped.
        if (m_bCopyTempSquad == false)
        {
            m_kSrcTactics.Initialize();
            // Team slot 0 is used as the own team throughout this popup.
            m_kSrcTactics.m_iStrategyAttack = ILSLiveTeam.m_pkTeamData[0].kTactics.iAttackStyle;
            m_kSrcTactics.m_iStrategyDefense = ILSLiveTeam.m_pkTeamData[0].kTactics.iDefenseStyle;
            for (int i = 0; i < 9; i++)
            {
                m_kSrcTactics.m_RoleID[i] = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.m_MyRoleID[i];
            }                        
           
            for (int i = 0; i < ILSCardManager.m_listFMT.Count; i++)
            {
                m_kSrcTactics.m_listFMT.Add(ILSCardManager.m_listFMT[i]);
            }
            m_bCopyTempSquad = true;
        }
        m_kDestTactics.Initialize();
        // The working copy starts equal to the snapshot, including its change count and changed-ID
        // list.
        m_kDestTactics.CopyTo(m_kSrcTactics);
        // Going through the click handlers keeps the toggles and the stored style values in step.
        this.OnClickStrategyAttack(m_kDestTactics.m_iStrategyAttack);
        this.OnClickStrategyDefense(m_kDestTactics.m_iStrategyDefense);
        m_ctrlField.DeleteAllItem();
        // Example: with m_listSorted [4, 0] and m_listFMT[4] equal to 1000, card 4 is skipped and
        // only card 0 is attached at its formation slot.
        for (int i = 0; i < ILSCardManager.m_listSorted.Count; i++)
        {
            int index = ILSCardManager.m_listSorted[i];
            int fmt = (int)ILSCardManager.m_listFMT[index];
            if (fmt >= 999)
            {
                continue;
            }
            GameObject item = m_ctrlField.AddItem(ILSSingleton<ILSCardManager>.inst.m_pfCardSlot.gameObject);
            m_ctrlField.Attach(item, fmt);            
            // ILSCtrlCard 셋팅            
            ILSCtrlCard card = item.GetComponent<ILSCtrlCard>();
            card.SetRollPosition(ILSSingleton<ILSClubManager>.inst.GetPlayerRollPosByIndex(index));
            card.SetPlayerData(eDisplayCardType.Slot, index, this.gameObject, m_ctrlField);
            // Cards whose ID is already in the changed list are flagged, so earlier substitutions
            // stay visible after reopening.
            bool changed = false;
            for (int j = 0; j < m_kDestTactics.m_listChagnedID.Count; j++)
            {
                if (m_kDestTactics.m_listChagnedID[j] == card.GetID())
                {
                    changed = true;
                }
            }
            card.SetChanged(changed);
        }
        ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlField.m_grid, true);
        // Replaces the role position taken from the club manager with the one from
        // m_kDestTactics.m_RoleID.
        UpdateRollPosition();
        // The localized format string is filled with the remaining change count.
        m_lblChangeCount.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("live", "swapCount"),m_kDestTactics.m_iChangeCount);
    }

    protected override void Update()
    {
        // Button Active
        base.Update();        
        // Hiding the apply buttons while the detail popup is open keeps apply and save out of
        // reach during the detail view.
        ILSCtrlPopupDetail ctrlPopupDetail = (ILSCtrlPopupDetail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDetail);
        for (int i = 0; i < m_btnApplys.Length; i++)
        {            
            m_btnApplys[i].SetActive(!ctrlPopupDetail.gameObject.activeInHierarchy);
        }        
    }

    /// <summary>
    /// Stores the chosen style and switches on only the toggle at that index; an idx outside 0 to 4
    /// leaves all five off.
    /// </summary>
    void OnClickStrategyAttack(int idx)
    {
        m_kDestTactics.m_iStrategyAttack = idx;
        for (int i = 0; i < 5; i++)
        {
            m_toogleAttack[i].value = idx == i ? true : false;
        }
    }

    void OnClickStrategyDefense(int idx)
    {
        m_kDestTactics.m_iStrategyDefense = idx;
        for (int i = 0; i < 5; i++)
        {
            m_toogleDefense[i].value = idx == i ? true : false;
        }
    }

    /// <summary>
    /// Tapping the card that is already the source does nothing. Otherwise the tapped card becomes
    /// the source, the destination is cleared and valid targets are highlighted, and an open detail
    /// popup is refreshed for the new card.
    /// </summary>
    void OnClickCard()
    {
        if (ILSPanelSquad.m_srcPlayer != null && ILSPanelSquad.m_srcPlayer.gameObject == m_ctrlField.m_checkbox.kSelected)
        {
            return;
        }
        ILSPanelSquad.SetPlayer(ref ILSPanelSquad.m_srcPlayer, m_ctrlField.m_checkbox.kSelected);
        ILSPanelSquad.ClearPlayer(ref ILSPanelSquad.m_destPlayer);
        FocusEnable();        
        ILSCtrlPopupDetail ctrlPopupDetail = (ILSCtrlPopupDetail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDetail);
        if (ctrlPopupDetail && ctrlPopupDetail.gameObject.activeInHierarchy)
        {
            OnClickDetailView();
        }
    }

    void OnClickDetailView()
    {
        // Nothing is passed until a source card has been chosen.
        if (ILSPanelSquad.m_srcPlayer != null)
        {
            // 패널에 선수 데이터가 선택된 경우 상세보기팝업에 선수정보를 넘겨준다.
            ILSCtrlPopupDetail ctrlPopupDetail = (ILSCtrlPopupDetail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDetail);
            if (ctrlPopupDetail)
            {
                ctrlPopupDetail.SetDetailData(ILSPanelSquad.m_srcPlayer, eDetailPopupType.LiveSquad);
            }
        }
    }

    /// <summary>
    /// 교체 가능 위치를 활성화 시킨다.
    /// </summary>
    protected void FocusEnable()
    {
        // Starts with every slot disabled, so only the targets for this selection end up lit.
        FocusClear();
        bool isChangedTeam = false;
        bool isActive = true;
        if (isActive)
        {            
            // Reads the source card, so m_srcPlayer must be set before this runs.
            eILSPosition srcPos = ILSPanelSquad.m_srcPlayer.GetPosition();
            eILSFormation srcFormation = ILSPanelSquad.m_srcPlayer.GetFormation();
            // Walks slots 0 to 32, so the grid root needs at least 33 children. A GK source may
            // target slot 0 or slots 26 to 32, any other source may target slots 1 to 32, and the
            // source's own slot is excluded. Example: a GK source marks slots 26 to 32 as
            // candidates and disables slots 1 to 25.
            for (int i = 0; i <= 32; i++)
            {                
                bool isAvailableItem = false;                
                if ((int)srcFormation != i)
                {
                    if (srcPos == eILSPosition.GK)
                    {
                        if (i == 0 || (i >= 26 && i <= 32))
                        {
                            isAvailableItem = true;
                        }
                    }
                    else
                    {
                        if (i >= 1 && i <= 32)
                        {
                            isAvailableItem = true;
                        }
                    }
                }
                Transform slot = m_ctrlField.GetGridRoot().GetChild(i);
                ILSCtrlFieldItem item = slot.gameObject.GetComponent<ILSCtrlFieldItem>();                
                if (isAvailableItem == true)
                {
                    if (item.GetCard() != null)
                    {
                        // When the source is in the Player_GK formation, an occupied candidate is
                        // enabled only if it holds a GK card; otherwise every occupied candidate
                        // is enabled.
                        int reserveConvert = srcFormation == eILSFormation.Player_GK ? 1 : 0;
                        if (reserveConvert != 0)
                        {
                            if (item.GetCard().GetPosition() != eILSPosition.GK)
                            {
                                item.SetEnable(false, isChangedTeam);
                            }
                            else
                            {
                                item.SetEnable(true, isChangedTeam);
                            }
                        }
                        else
                        {
                            item.SetEnable(true, isChangedTeam);    
                        }                        
                    }
                    else
                    {
                        // Empty candidate slots are marked as available to the source card.
                        item.SetAvailable(ILSPanelSquad.m_srcPlayer, isChangedTeam);
                    }
                }
                else
                {
                    item.SetEnable(false, false);
                }

                // The source's own slot, disabled above, is then shown as available as well.
                if (srcFormation == (eILSFormation)i)
                {
                    item.SetAvailable(ILSPanelSquad.m_srcPlayer, isChangedTeam);
                }
            }
        }
    }

    /// <summary>
    /// 교체 가능 위치를 비활성화 시킨다.
    /// </summary>
    protected void FocusClear()
    {
        // Covers the same 33 slots as FocusEnable, so every slot it can light is reset.
        for (int i = 0; i <= 32; i++)
        {            
            Transform slot = m_ctrlField.GetGridRoot().GetChild(i);
            ILSCtrlFieldItem item = slot.gameObject.GetComponent<ILSCtrlFieldItem>();            
            {
                item.SetEnable(false, false);
            }            
        }
    }

    /// <summary>
    /// Reads both m_srcPlayer and m_destPlayer, so both must be set. Goalkeeper rules are checked
    /// only when the source is on this grid and at least one of the two formations is below 26, and
    /// a refusal shows the "impossible" message here.
    /// </summary>
    protected bool IsSwapEnable()
    {
        bool bResult = true;
        // The checks apply only when the source card's third ancestor is this field's grid root.
        if (ILSPanelSquad.m_srcPlayer.transform.parent.parent.parent == m_ctrlField.GetGridRoot())
        {
            if ((int)ILSPanelSquad.m_srcPlayer.GetFormation() < 26 || (int)ILSPanelSquad.m_destPlayer.GetFormation() < 26)
            {                
                // GK source with non-GK destination: the only accepted case is a GK outside
                // Player_GK paired with a non-GK card that occupies Player_GK.
                if (ILSPanelSquad.m_srcPlayer.GetPosition() == eILSPosition.GK && ILSPanelSquad.m_destPlayer.GetPosition() != eILSPosition.GK)
                {
                    if (ILSPanelSquad.m_srcPlayer.GetFormation() == eILSFormation.Player_GK)
                    {
                        bResult = false;
                    }
                    else if (ILSPanelSquad.m_destPlayer.GetFormation() != eILSFormation.Player_GK)
                    {
                        bResult = false;
                    }
                }
                else if (ILSPanelSquad.m_srcPlayer.GetPosition() != eILSPosition.GK && ILSPanelSquad.m_destPlayer.GetPosition() == eILSPosition.GK)
                {
                    if (ILSPanelSquad.m_destPlayer.GetFormation() == eILSFormation.Player_GK)
                    {
                        bResult = false;
                    }
                    else if ((int)ILSPanelSquad.m_srcPlayer.GetFormation() < 26)
                    {
                        bResult = false;
                    }
                }
            }
        }
        if (bResult == false)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("impossible"));
        }
        return bResult;
    }

    /// <summary>
    /// Returns the role slot holding playerID in the working copy, or None if it is absent; if an
    /// ID appears twice, the lowest slot wins.
    /// </summary>
    public eILSRollPos GetRollPos(int playerID)
    {
        for (int i = 0; i < 9; i++)
        {
            if (m_kDestTactics.m_RoleID[i] == playerID)
            {
                return (eILSRollPos)i;
            }
        }
        return eILSRollPos.None;
    }

    /// <summary>
    /// Refreshes every card on the grid so its role matches m_kDestTactics.m_RoleID, then
    /// re-applies its player data with the card's own index.
    /// </summary>
    void UpdateRollPosition()
    {
        for (int i = 0; i < m_ctrlField.GetGridRoot().childCount; i++)
        {
            Transform slot = m_ctrlField.GetGridRoot().GetChild(i);
            ILSCtrlFieldItem item = slot.gameObject.GetComponent<ILSCtrlFieldItem>();
            if (item.GetCard() != null)
            {
                ILSCtrlCard card = item.GetCard();
                card.SetRollPosition(GetRollPos(card.GetID()));
                card.SetPlayerData(eDisplayCardType.Slot, card.GetIndex(), this.gameObject, m_ctrlField);
            }
        }
    }

    /// <summary>
    /// The first tap records the source. The next tap records the destination, which is cleared
    /// again if it is the same card.
    /// </summary>
    public void OnSwapCard()
    {
        if (ILSPanelSquad.m_srcPlayer == null)
        {
            ILSPanelSquad.SetPlayer(ref ILSPanelSquad.m_srcPlayer, m_ctrlField.m_checkbox.kSelected);
            ILSPanelSquad.ClearPlayer(ref ILSPanelSquad.m_destPlayer);
        }
        else
        {
            ILSPanelSquad.SetPlayer(ref ILSPanelSquad.m_destPlayer, m_ctrlField.m_checkbox.kSelected);
            if (ILSPanelSquad.m_srcPlayer == ILSPanelSquad.m_destPlayer)
            {
                ILSPanelSquad.ClearPlayer(ref ILSPanelSquad.m_destPlayer);
            }
        }
        FocusEnable();
        if (ILSPanelSquad.m_srcPlayer != null)
        {
            // IsSwapEnable runs only once a destination exists, since it reads m_destPlayer.
            // Whether or not a swap happens, both selections and the highlights are cleared at the
            // end whenever a source was present.
            if (ILSPanelSquad.m_destPlayer != null && IsSwapEnable() == true && ILSPanelSquad.m_srcPlayer.transform.parent.parent.parent == m_ctrlField.GetGridRoot())
            {
                /// Check counts for changing
                bool isSrcPlayer = (int)ILSPanelSquad.m_srcPlayer.GetFormation() < 26 ? true : false;
                // Both formations below 26 costs no change. Exactly one below 26 costs one change,
                // and both at 26 or above is rejected.
                bool isDestPlayer = (int)ILSPanelSquad.m_destPlayer.GetFormation() < 26 ? true : false;
                bool isGlobalChangingError = false;
                if (isSrcPlayer == false || isDestPlayer == false)
                {
                    // Example: with 3 changes left, a source at formation 5 and a destination at
                    // 28 leave 2 changes. The destination's ID is mapped to the source's ID and
                    // the source player is marked as changed.
                    if (m_kDestTactics.m_iChangeCount == 0)
                    {
                        ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("impossible"));
                        isGlobalChangingError = true;
                    }
                    else
                    {
                        if (isSrcPlayer == false && isDestPlayer == false)
                        {
                            isGlobalChangingError = true;
                        }
                        else
                        {
                            // Get Data
                            for (int i = 0; i < m_kDestTactics.m_listChagnedID.Count; i++)
                            {
                                if (m_kDestTactics.m_listChagnedID[i] == ILSPanelSquad.m_srcPlayer.GetID() ||
                                    m_kDestTactics.m_listChagnedID[i] == ILSPanelSquad.m_destPlayer.GetID())
                                {
                                    isGlobalChangingError = true;
                                }
                            }
                        }
                        if (isGlobalChangingError == false)
                        {
                            if (isSrcPlayer != isDestPlayer)
                            {
                                m_kDestTactics.m_iChangeCount--;
                                m_lblChangeCount.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("live", "swapCount"), m_kDestTactics.m_iChangeCount);
                                int changeTargetID = 0;
                                if (isSrcPlayer)
                                {
                                    changeTargetID = ILSPanelSquad.m_srcPlayer.GetID();
                                    m_kDestTactics.m_mSwapIndex.Add(ILSPanelSquad.m_destPlayer.GetID(), ILSPanelSquad.m_srcPlayer.GetID());
                                    ILSPanelSquad.m_srcPlayer.SetChanged(true);
                                }
                                else
                                {
                                    changeTargetID = ILSPanelSquad.m_destPlayer.GetID();
                                    m_kDestTactics.m_mSwapIndex.Add(ILSPanelSquad.m_srcPlayer.GetID(), ILSPanelSquad.m_destPlayer.GetID());
                                    ILSPanelSquad.m_destPlayer.SetChanged(true);
                                }
                                m_kDestTactics.m_listChagnedID.Add(changeTargetID);
                            }
                        }
                    }
                }

                // Swap Event
                if (isGlobalChangingError == false)
                {
                    ILSCtrlCard srcTarget = ILSPanelSquad.m_srcPlayer;
                    ILSCtrlCard destTarget = ILSPanelSquad.m_destPlayer;
                    // Reached with one side at 26 or above only for a counted swap, because
                    // both-at-26 swaps were already rejected. The two IDs trade role slots, so the
                    // incoming player takes over any role the other held. Example: if m_RoleID[0]
                    // held the source ID, it now holds the destination ID.
                    if ((int)srcTarget.GetFormation() >= 26 || (int)destTarget.GetFormation() >= 26)   // 롤포지션 교체
                    {
                        for (int i = 0; i < 9; i++)
                        {
                            if (m_kDestTactics.m_RoleID[i] == srcTarget.GetID())
                            {
                                m_kDestTactics.m_RoleID[i] = destTarget.GetID();
                            }
                            else if (m_kDestTactics.m_RoleID[i] == destTarget.GetID())
                            {
                                m_kDestTactics.m_RoleID[i] = srcTarget.GetID();
                            }
                        }
                        UpdateRollPosition();
                    }
                    // The cards trade parents, then the source's check mark and the field
                    // selection are cleared.
                    ILSPanelSquad.m_srcPlayer.SwapParent(ILSPanelSquad.m_destPlayer);
                    ILSPanelSquad.m_srcPlayer.transform.Find("sprCheckMark").gameObject.SetActive(false);
                    m_ctrlField.m_checkbox.ClearSelected();
                }
            }            
            ILSPanelSquad.ClearPlayer(ref ILSPanelSquad.m_srcPlayer);
            ILSPanelSquad.ClearPlayer(ref ILSPanelSquad.m_destPlayer);
            FocusClear();
        }
    }
    
    /// <summary>
    /// Moves the source card into the selected field slot and records that slot's ID as its new
    /// formation through ChagneFMT. A GK source gets the "impossible" message, and a formation of
    /// 26 or above is left unmoved; either way both selections are cleared.
    /// </summary>
    public void OnMoveField()
    {
        Debug.Log("OnMoveField");
        FocusClear();
        // Nothing moves unless the source card sits on this field's grid root.
        if (ILSPanelSquad.m_srcPlayer == null || ILSPanelSquad.m_srcPlayer.transform.parent.parent.parent != m_ctrlField.GetGridRoot())
        {
            return;
        }        
        if (ILSPanelSquad.m_srcPlayer.GetPosition() == eILSPosition.GK)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("impossible"));
        }
        else
        {
            if ((int)ILSPanelSquad.m_srcPlayer.GetFormation() < 26)
            {
                /// Change Field Data
                GameObject slot = (GameObject)m_ctrlField.m_checkbox.kSelected;
                ILSCtrlFieldItem item = slot.GetComponent<ILSCtrlFieldItem>();                                   
                ILSPanelSquad.m_srcPlayer.SetParent(item.m_trmCardPos);                
                ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlField.m_grid, false);
                ILSSingleton<ILSCardManager>.inst.ChagneFMT(ILSPanelSquad.m_srcPlayer.GetIndex(), slot.GetComponent<ILSCheckboxOption>().m_iID);
            }
        }
        ILSPanelSquad.ClearPlayer(ref ILSPanelSquad.m_srcPlayer);
        ILSPanelSquad.ClearPlayer(ref ILSPanelSquad.m_destPlayer);
    }

    /// <summary>
    /// Tapping the field cancels the source selection and the highlights; the destination slot is
    /// left as it is.
    /// </summary>
    void OnClickField()
    {
        FocusClear();
        ILSPanelSquad.ClearPlayer(ref ILSPanelSquad.m_srcPlayer);
    }
    
    /// <summary>
    /// The flag makes ChangePersonalTactics show its completion message once, for this path only.
    /// </summary>
    void OnUpdatePersonalTactics()
    {
        bChangePersonalTactics = true;
        ChangePersonalTactics();
    }
    /// <summary>
    /// Rebuilds team 0's live tactics from the working copy and the global formation list:
    /// set-piece roles, then per-player positions and personal tactics, then the stats of both
    /// teams, and finally both teams' tactics are passed to the live manager.
    /// </summary>
    public void ChangePersonalTactics()
    {
        // Role slots that match no live player stay 0.
        int[] arrRoleID = new int[9];

        // A role ID is matched against param[0] of a live player, and the license ID is then read
        // from krgPlayerList at the same index i, so the two lists must be in the same order.
        for (int i = 0; i < ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.listMyPlayer.Count; i++)
        {
            CPlayer player = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.listMyPlayer[i];
            for (int j = 0; j < 9; j++)
            {
                if (m_kDestTactics.m_RoleID[j] == Convert.ToInt32(player.param[0]))
                {
                    arrRoleID[j] = ILSLiveTeam.m_pkTeamData[0].krgPlayerList[i].iLicenseID;
                }
            }
        }
        ILSLiveTeam.m_pkTeamData[0].kTactics.kSetPiece.iCaptain = arrRoleID[0];
        ILSLiveTeam.m_pkTeamData[0].kTactics.kSetPiece.iTargeter = arrRoleID[1];
        ILSLiveTeam.m_pkTeamData[0].kTactics.kSetPiece.iPlayMaker = arrRoleID[2];
        ILSLiveTeam.m_pkTeamData[0].kTactics.kSetPiece.iThrowerLeft = arrRoleID[3];
        ILSLiveTeam.m_pkTeamData[0].kTactics.kSetPiece.iThrowerRight = arrRoleID[4];
        ILSLiveTeam.m_pkTeamData[0].kTactics.kSetPiece.iFreeKickerLeft = arrRoleID[5];
        ILSLiveTeam.m_pkTeamData[0].kTactics.kSetPiece.iFreeKickerRight = arrRoleID[6];
        ILSLiveTeam.m_pkTeamData[0].kTactics.kSetPiece.iCornerKickerLeft = arrRoleID[7];
        ILSLiveTeam.m_pkTeamData[0].kTactics.kSetPiece.iCornerKickerRight = arrRoleID[8];

        // Each live player is found in the club list by reference equality; its club index j then
        // indexes m_listFMT, and a value of 999 or more leaves that player unchanged.
        for (int i = 0; i < ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.listMyPlayer.Count; i++)
        {
            CPlayer target = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.listMyPlayer[i];
            for (int j = 0; j < ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.nCount; j++)
            {
                CPlayer player = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[j];
                if (player == target)
                {
                    int fmtIdx = (int)ILSCardManager.m_listFMT[j];
                    if (fmtIdx >= 999)
                    {
                        break;
                    }
                    // The formation value is turned into grid coordinates through
                    // m_iFormationCoordinates. Example: coordinates (2, 3) set X to 2 for both
                    // position and overlap, position Y to 3 and overlap Y to 2; when Y is 0 the
                    // overlap Y also stays 0.
                    byte x = (byte)ILSLiveTeam.m_iFormationCoordinates[fmtIdx].x;
                    byte y = (byte)ILSLiveTeam.m_iFormationCoordinates[fmtIdx].y;
                    // allPlayerIndex maps live player i to its slot in krgPlayer and
                    // krgPlayerList; OnClickApply swaps these entries before this runs.
                    int allIdx = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerIndex[i];
                    ILSLiveTeam.m_pkTeamData[0].kTactics.krgPlayer[allIdx].kPosition.byX = x;
                    ILSLiveTeam.m_pkTeamData[0].kTactics.krgPlayer[allIdx].kPosition.byY = y;
                    ILSLiveTeam.m_pkTeamData[0].kTactics.krgPlayer[allIdx].kOverlap.byX = x;
                    ILSLiveTeam.m_pkTeamData[0].kTactics.krgPlayer[allIdx].kOverlap.byY = y;
                    ILSLiveTeam.m_pkTeamData[0].krgPlayerList[allIdx].iFormation = fmtIdx;
                    if (y != 0)
                    {
                        ILSLiveTeam.m_pkTeamData[0].kTactics.krgPlayer[allIdx].kOverlap.byY = y - 1;
                    }
                    // Personal tactics and the 6-byte set-piece data depend on the current styles
                    // and the new coordinates, so they are rebuilt after the position is written.
                    ILSLiveTeam.MakePersonalTactics(ILSLiveTeam.m_pkTeamData[0].kTactics.iAttackStyle, ILSLiveTeam.m_pkTeamData[0].kTactics.iDefenseStyle, ref player, ref ILSLiveTeam.m_pkTeamData[0].kTactics.krgPlayer[allIdx]);
                    byte[] data = new byte[6];
                    ILSLiveTeam.MakePersonalSetPiece(ref data, (eFmtHorizon)x, (eFmtVertical)y);
                    for (int k = 0; k < 6; k++)
                    {
                        ILSLiveTeam.m_pkTeamData[0].kTactics.krgPlayer[allIdx].byrgPersonalSetPiece[k] = data[k];
                    }

                    break;
                }
            }
        }
        // Stats are rebuilt for both teams together, own team first, matching team indices 0 and 1
        // below.
        List<CPlayer>[] listPlayers = new List<CPlayer>[] { ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.listMyPlayer, ILSLiveTeam.m_OpponentTeam.listPlayer };
        CClubInfo[] clubInfos = new CClubInfo[] { ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo, ILSLiveTeam.m_OpponentTeam.cClubInfo };
        ILSLiveTeam.MakeStat(ref listPlayers, ref clubInfos, ILSLiveTeam.m_OpponentTeam.eMatchType, ILSLiveTeam.m_OpponentTeam.iLevel);
        ILSSingleton<ILSLiveManager>.inst.SetTataicsData(0, ref ILSLiveTeam.m_pkTeamData[0].kTactics);
        ILSSingleton<ILSLiveManager>.inst.SetTataicsData(1, ref ILSLiveTeam.m_pkTeamData[1].kTactics);

        if (bChangePersonalTactics)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(81));
            bChangePersonalTactics = false;
        }
    }

    /// <summary>
    /// Applys the on click.
    /// </summary>
    void OnClickApply()
    {        
        // The styles are written first because ChangePersonalTactics reads them from the team
        // data.
        ILSLiveTeam.m_pkTeamData[0].kTactics.iAttackStyle = m_kDestTactics.m_iStrategyAttack;
        ILSLiveTeam.m_pkTeamData[0].kTactics.iDefenseStyle = m_kDestTactics.m_iStrategyDefense;       

        // Each swap pair is looked up by player ID among the 18 entries of allPlayerModel. Their
        // m_iIndex and allPlayerIndex entries are then exchanged, the key's model is shown, and
        // the value's model and both its cameras are hidden.
        Dictionary<int,int>.Enumerator item = m_kDestTactics.m_mSwapIndex.GetEnumerator();
        while (item.MoveNext())
        {
            // When an ID matches no model, its index stays 0.
            int srcIndex = 0;
            int destIndex = 0;
            for (int j = 0; j < 18; j++)
            {
                if (item.Current.Key == ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[j].m_iPlayerID)
                {
                    srcIndex = j;
                }
                if (item.Current.Value == ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[j].m_iPlayerID)
                {
                    destIndex = j;
                }
            }
            int iIndex = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[srcIndex].m_iIndex;
            ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[srcIndex].m_iIndex = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[destIndex].m_iIndex;
            ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[destIndex].m_iIndex = iIndex;
            ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[srcIndex].m_kRootNC.gameObject.SetActive(true);
            ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[destIndex].m_kRootNC.gameObject.SetActive(false);
            ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[destIndex].m_camFornt.gameObject.SetActive(false);
            ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[destIndex].m_camBack.gameObject.SetActive(false);
            int iWhere = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerIndex[srcIndex];
            ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerIndex[srcIndex] = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerIndex[destIndex];
            ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerIndex[destIndex] = iWhere;
        }
        // Has to run after the index swaps so positions go to the players' new slots. The snapshot
        // then takes the working copy with the current global formation list, so the next exit
        // restores the applied layout and the swap map starts empty.
        ChangePersonalTactics();

        // Copy Temp Data   
        m_kSrcTactics.CopyTo(m_kDestTactics, true);        

        // The detail popup is closed if it exists, then the confirmation message and the normal
        // exit path run.
        ILSCtrlPopupDetail factoryPopup = (ILSCtrlPopupDetail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDetail);
        if (factoryPopup)
        {
            factoryPopup.OnClickExit();
        }

        ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(82));
        OnClickExit();
    }

    /// <summary>
    /// Saves the on click.
    /// </summary>
    void OnClickSave()
    {
        // For each occupied grid slot, records the card name parsed as an integer and the slot
        // index. A name that is not a number makes Convert.ToInt32 throw.
        int[] licenseID = new int[18];
        int[] index = new int[18];
        int saveCount = 0;
        for (int i = 0; i < m_ctrlField.GetGridRoot().childCount; i++)
        {
            Transform slot = m_ctrlField.GetGridRoot().GetChild(i);
            ILSCtrlFieldItem item = slot.gameObject.GetComponent<ILSCtrlFieldItem>();
            if (item.GetCard() != null)
            {
                licenseID[saveCount] = Convert.ToInt32(item.GetCard().name);
                index[saveCount] = i;                
                saveCount++;
            }            
        }        
        // Changes are applied before the count check, so the popup commits and closes whatever the
        // count turns out to be.
        OnClickApply();
        // The save request is sent only with exactly 18 cards on the grid, and it carries the
        // working copy's styles and role IDs.
        if (saveCount != 18)
        {            
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage("Error : Invalid Squad...");
        }
        else
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("save"));
            ILSSingleton<ILSWebServer>.inst.RequestWebServerSaveSquad(licenseID, index, m_kDestTactics.m_iStrategyAttack, m_kDestTactics.m_iStrategyDefense, m_kDestTactics.m_RoleID);
        }
        // Set on every save, whether or not the request was sent.
        ILSCardManager.bChangedJustProperty = true;
    }   
}
