/**
 * @file ILSPanelPlayer.cs
 * @brief 선수단 패널
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ILoveSoccer;

/// <summary>
/// Roster panel that turns ILSCardManager.m_listSorted into a list of player cards and switches
/// between browsing (Base) and four material-picking modes (Addup, Enhance, ExpAdd, Combine). In
/// every mode except Base, the list is filtered so that only cards usable with the static target
/// card stay visible. Clicks on list items are routed by OnClickCard according to m_curMode.
/// </summary>
public class ILSPanelPlayer : ILSPanel
{
    /// <summary> 팝업 </summary>
    public ILSCtrlPopupDetail m_ctrlPopupDetail;
    /// <summary>
    /// SetMode activates each of these popups only when m_curMode equals its own mode, so after any
    /// mode change exactly one of the five popups, detail included, is active.
    /// </summary>
    public ILSCtrlPopupAddup m_ctrlPopupAddup;
    public ILSCtrlPopupEnhance m_ctrlPopupEnhance;
    public ILSCtrlPopupExpAdd m_ctrlPopupExpAdd;
    public ILSCtrlPopupCombine m_ctrlPopupCombine;

    /// <summary> 버튼 </summary>
    public Transform m_trmBaseButtons;

    /// <summary> 리스트 </summary>
    public ILSCtrlList m_ctrlView;

    /// <summary> 소속된 선수 </summary>
    protected ILSCtrlCard m_srcPlayer;
    /// <summary>
    /// Static, so the target card is shared by every instance and survives the panel being
    /// disabled; change it only through SetTargetCard so that m_targetID stays in step.
    /// </summary>
    protected static ILSCtrlCard m_targetCard = null;

    /// <summary>
    /// SetMode takes these values as a plain int, so the implicit numbering (Base 0 through Combine
    /// 4) is what callers pass.
    /// </summary>
    public enum eMode
    {
        Base,
        Addup,
        Enhance,
        ExpAdd,
        Combine,
    };

    // Buttons
    public UIImageButton m_btnAddup;
    public UIImageButton m_btnEnhance;
    public UIImageButton m_btnTransferExp;
    public UIImageButton m_btnCombine;

    // Labels
    public UILabel m_lblCount;

    /// <summary>
    /// Index 0 holds the position/state filter and index 1 the sort order. Awake also expects
    /// element 0's object to carry a UIImageButton.
    /// </summary>
    public UIPopupList[] m_popupList;

    /// <summary>
    /// Notice object shown only when the rebuilt list has no visible item; Awake hides it until the
    /// first update.
    /// </summary>
    public GameObject m_objCardZero;

    /// <summary>
    /// ID of the target card, with 0 meaning "no previous selection". OnSellCurrentPlayer writes it
    /// directly, without SetTargetCard, so the next list rebuild reselects a neighbour of the sold
    /// card.
    /// </summary>
    protected static int m_targetID = 0;

    /// <summary>
    /// Button on the same object as m_popupList[0]. It is disabled while a material mode is active
    /// and re-enabled on return to Base.
    /// </summary>
    UIImageButton m_btnSort1;

    /// <summary>
    /// Decides how OnUpdateCard filters the list and how OnClickCard treats a click; within this
    /// class it changes only in SetMode.
    /// </summary>
    public eMode m_curMode = eMode.Base;

    /// <summary>
    /// Copies of the popup item strings, taken in OnSetSort, so the first entry can be reselected
    /// by value later (for example when SetMode returns to Base).
    /// </summary>
    List<string> m_listSortPosName;
    List<string> m_listSortTypeName;

    /// <summary>
    /// Sort position and type copied from ILSCardManager when a material mode is entered; OnSetSort
    /// resets them to All and GradeHigh.
    /// </summary>
    eCardSortPos m_eLastSortPos;
    eCardSortType m_eLastSortType;

    /// <summary>
    /// 현재 타겟 카드를 반환한다.
    /// </summary>
    /// <returns></returns>
    public static ILSCtrlCard GetTargetCard()
    {
        return m_targetCard;
    }

    /// <summary>
    /// Updating the card and its ID together keeps m_targetID consistent; a null card stores 0,
    /// which OnUpdateCard reads as "choose the first item".
    /// </summary>
    public static void SetTargetCard(ILSCtrlCard card)
    {
        m_targetCard = card;
        m_targetID = card == null ? 0 : card.GetID();
    }

    protected override void Awake()
    {
        base.Awake();

        // Hidden here so the empty-list notice does not flash before OnUpdateCard counts the
        // visible items.
        m_objCardZero.SetActive(false);

        // Both lists are created here because OnEnable, through OnSetSort, clears and refills
        // them, and Clear on an unallocated list would fail.
        m_listSortPosName = new List<string>();
        m_listSortTypeName = new List<string>();

        m_btnSort1 = m_popupList[0].gameObject.GetComponent<UIImageButton>();
    }

    /// <summary>
    /// Rebuilds both sort popups from localized strings wrapped in NGUI colour markup, copies their
    /// items into the name lists, selects the first entry of each and resets the card manager's
    /// sort. It runs on every enable.
    /// </summary>
    public void OnSetSort()
    {
        // Both popups are emptied first so that repeated enables do not append a second set of
        // entries.
        m_popupList[0].items.RemoveRange(0, m_popupList[0].items.Count);
        m_popupList[1].items.RemoveRange(0, m_popupList[1].items.Count);

        // Popup 0 ends up with seven entries in this order: total, ST, MF, DF, GK, the reserve
        // label and the active-state label.
        m_popupList[0].items.Add(ILSSingleton<ILSDataManager>.inst.GetString("label", "total"));
        Color32 kColor = ILSSingleton<ILSCardManager>.inst.m_PositionColor[(int)eILSPosition.ST];
        // Each colour channel is written as two uppercase hex digits. For example r=255, g=128,
        // b=0 gives "FF8000", and the entry becomes "[FF8000]ST[-]".
        m_popupList[0].items.Add(string.Format("[{0}]ST[-]", kColor.r.ToString("X2") + kColor.g.ToString("X2") + kColor.b.ToString("X2")));
        kColor = ILSSingleton<ILSCardManager>.inst.m_PositionColor[(int)eILSPosition.MF];
        m_popupList[0].items.Add(string.Format("[{0}]MF[-]", kColor.r.ToString("X2") + kColor.g.ToString("X2") + kColor.b.ToString("X2")));
        kColor = ILSSingleton<ILSCardManager>.inst.m_PositionColor[(int)eILSPosition.DF];
        m_popupList[0].items.Add(string.Format("[{0}]DF[-]", kColor.r.ToString("X2") + kColor.g.ToString("X2") + kColor.b.ToString("X2")));
        kColor = ILSSingleton<ILSCardManager>.inst.m_PositionColor[(int)eILSPosition.GK];
        m_popupList[0].items.Add(string.Format("[{0}]GK[-]", kColor.r.ToString("X2") + kColor.g.ToString("X2") + kColor.b.ToString("X2")));
        kColor = ILSSingleton<ILSCardManager>.inst.m_StateColor[(int)eCardFilter.Reserve];
        // Here the format arguments are swapped: {1} is the colour and {0} the localized text.
        m_popupList[0].items.Add(string.Format("[{1}]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("panel", 4), kColor.r.ToString("X2") + kColor.g.ToString("X2") + kColor.b.ToString("X2")));
        kColor = ILSSingleton<ILSCardManager>.inst.m_StateColor[(int)eCardFilter.Active];
        m_popupList[0].items.Add(string.Format("[{1}]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("player", "state2"), kColor.r.ToString("X2") + kColor.g.ToString("X2") + kColor.b.ToString("X2")));        

        kColor = ILSSingleton<ILSCardManager>.inst.m_GradeExpColor;
        // Popup 1 gets four entries: grade ▲, grade ▼, level ▲ and level ▼. The grade pair uses
        // m_GradeExpColor and the level pair uses m_LevelExpColor.
        m_popupList[1].items.Add(string.Format("[{1}]{0} ▲[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "grade"), kColor.r.ToString("X2") + kColor.g.ToString("X2") + kColor.b.ToString("X2")));
        m_popupList[1].items.Add(string.Format("[{1}]{0} ▼[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "grade"), kColor.r.ToString("X2") + kColor.g.ToString("X2") + kColor.b.ToString("X2")));
        kColor = ILSSingleton<ILSCardManager>.inst.m_LevelExpColor;
        m_popupList[1].items.Add(string.Format("[{1}]{0} ▲[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "level"), kColor.r.ToString("X2") + kColor.g.ToString("X2") + kColor.b.ToString("X2")));
        m_popupList[1].items.Add(string.Format("[{1}]{0} ▼[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "level"), kColor.r.ToString("X2") + kColor.g.ToString("X2") + kColor.b.ToString("X2")));


        // The snapshot preserves popup order, so index i in these lists names the same entry as
        // items[i].
        m_listSortPosName.Clear();
        for (int i = 0; i < m_popupList[0].items.Count; ++i)
        {
            m_listSortPosName.Add(m_popupList[0].items[i]);
        }

        m_listSortTypeName.Clear();
        for (int i = 0; i < m_popupList[1].items.Count; ++i)
        {
            m_listSortTypeName.Add(m_popupList[1].items[i]);
        }

        // Selecting the first entries matches the saved state set just below (All, GradeHigh).
        // Both lists are non-empty here because items were just added.
        m_popupList[0].selection = m_listSortPosName[0];
        m_popupList[1].selection = m_listSortTypeName[0];

        m_eLastSortPos = eCardSortPos.All;
        m_eLastSortType = eCardSortType.GradeHigh;

        ILSSingleton<ILSCardManager>.inst.InitialSort();
    }

    /// <summary>
    /// The order matters. The sort popups are reset, the target is cleared, Base mode is set, and
    /// only then are the buttons disabled. UpdateControls(true) is the only form that does not
    /// dereference the target card.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();

        OnSetSort();

        SetTargetCard(null);

        // This call works with the null target because the Base branch of SetMode only tests the
        // target for null; the Combine checks that dereference it are not reached.
        SetMode((int)eMode.Base);

        UpdateControls(true);
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// 선수 리스트를 초기화 함, ILSPanel의 Update함수에서 콜백으로 설정되어 있음.
    /// </summary>
    protected override void OnUpdateCard()
    {
            // Two paths. When only card properties changed, the existing list items are refilled
            // in place and their order is kept. Otherwise the whole list is deleted and rebuilt
            // from m_listSorted, then filtered for the current mode.
            if( ILSCardManager.bChangedJustProperty )  
            {
                for (int i = 0; i < ILSCardManager.m_listSorted.Count; i++ )
                {
                    // m_listSorted holds indices into m_cMyPlayerList.cPlayer, not player IDs.
                    int iPosition = (int)(ILSCardManager.m_listSorted[i]);

                    CPlayer cPlayer = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[iPosition];
                    // The existing item is looked up by the player's first parameter, so this path
                    // assumes every sorted player already has a list item from an earlier full
                    // rebuild.
                    ILSCtrlCard ctrlCard = m_ctrlView.GetListItem(cPlayer.param[0]).GetComponent<ILSCtrlCard>();

                    ctrlCard.SetPlayerData(eDisplayCardType.List, iPosition, this.gameObject, m_ctrlView);
                }

                // 선수 포지션 변경시엔 기존 선수단 정렬에 따라 다른 선수가 선택될 수 있음에 유의하여 선택된 선수를 갱신해주도록 한다.

                if( m_ctrlView.m_checkbox.kSelected != null )
                {
                    // Re-running the click handler on whichever item is still checked refreshes
                    // the target, the detail popup and the buttons from that item's new data.
                    OnClickCard();
                }
                else
                {
                    SetDefaultSelect();
                }
                
                // Items are rearranged after the in-place refresh; this path does not reposition
                // around the target the way the full rebuild does.
                ILSGridController.ArrangeGrid( m_ctrlView.m_grid );
            }
            else
            {
              
                // Full rebuild: the old items are removed, then one item is created per sorted
                // index between BeginAdd and EndAdd.
                m_ctrlView.DeleteAllItem();

                m_ctrlView.BeginAdd();

                for (int i = 0; i < ILSCardManager.m_listSorted.Count; i++)
                {
                    GameObject pfListCard = m_ctrlView.Adding( ILSSingleton<ILSCardManager>.inst.m_pfCardList.gameObject );
                    ILSCtrlCard ctrlCard = pfListCard.GetComponent<ILSCtrlCard>();

                    int iPosition = ILSCardManager.m_listSorted[i];

                    CPlayer cPlayer = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[iPosition];

                    // The ID is parsed to an int so it can be compared with the integer keys of
                    // each squad's player map.
                    int iHashID = System.Convert.ToInt32(cPlayer.param[(int)eILSMSGPlayer.ID]);

                    // A player counts as a sub-lineup member if any squad maps its ID to a value
                    // below 999. The break leaves only the inner loop, but the flag is already
                    // set. UpdateControls and OnClickCard read this flag to block combine and
                    // material use.
                    foreach( var iFormation in ILSSingleton<ILSDataManager>.inst.m_lisSquadList )
                    {
                        foreach( var key in iFormation.Value.m_mPlayer )
                        {
                            if( key.Key == iHashID )
                            {
                                if( key.Value < 999 )
                                {
                                    ctrlCard.m_bSubLineup = true;
                                    break;
                                }
                            }
                        }
                    }

                    ctrlCard.SetPlayerData(eDisplayCardType.List, iPosition, this.gameObject, m_ctrlView);
                    // The item is activated only after its data is set.
                    pfListCard.gameObject.SetActive(true);
                }

                m_ctrlView.EndAdd();
                

                // Base mode restores the selection. With no remembered ID, the first item is
                // chosen. Otherwise the item with the remembered ID is chosen if it exists and is
                // active; if it is inactive, the first item is chosen instead.
                if( m_curMode == eMode.Base )
                {
                    // 선수단 패널로 들어온 경우
                    if( m_targetID == 0 )
                    {
                        SetDefaultSelect();
                    }
                    else
                    {
                        // 선수단에서는 마지막으로 선택한 선수가 근처에 있어야 하기때문에 선택 선수만 다시 채워주도록 한다.
                        GameObject go = m_ctrlView.GetListItem(m_targetID);

                        if( go )
                        {
                            // 예외 상황 : 선수단 편집 중 선수가 팔린 경우
                            if( !go.gameObject.active )
                            {
                                SetDefaultSelect();
                            }
                            else
                            {
                                // The target is rebound to the item created in this rebuild,
                                // because the card held before belongs to the items that were just
                                // deleted.
                                SetTargetCard( go.GetComponent<ILSCtrlCard>() );

                                // Marking the checkbox and then calling OnClickCard makes the
                                // detail popup and the buttons follow the restored selection.
                                m_ctrlView.m_checkbox.kSelected = GetTargetCard().gameObject;
                                m_ctrlView.m_checkbox.kSelected.GetComponent<ILSCheckboxOption>().OnActivateCheckMark();
                                OnClickCard();
                            }
                        }
                    }
                }

                // Material modes hide the target's own item so it cannot be picked as its own
                // material, and repoint the target at the rebuilt item. These modes need a target;
                // SetMode dereferences it on entry to Enhance and Combine.
                if( m_curMode != eMode.Base )
                {
                    GameObject pfListItem = m_ctrlView.GetListItem(m_targetID);
                    if( pfListItem )
                    {
                        pfListItem.SetActive(false);

                        ILSCtrlCard ctrlCard = pfListItem.GetComponent<ILSCtrlCard>();
                        SetTargetCard( ctrlCard );
                    }

                    if( m_curMode == eMode.Addup )
                    {
                        // The popup receives the target's index first. Cards already placed on its
                        // field are then hidden in the list so they cannot be added twice.
                        m_ctrlPopupAddup.SetData(GetTargetCard().GetIndex());

                        // 성장 제단에 올라간 카드는 리스트에서 감춘다.
                        for( int i = 0; i < m_ctrlPopupAddup.m_ctrlField.GetGridRoot().childCount; ++i )
                        {
                            Transform grid_item = m_ctrlPopupAddup.m_ctrlField.GetGridRoot().GetChild(i);

                            ILSCtrlFieldItem ctrlField = grid_item.gameObject.GetComponent<ILSCtrlFieldItem>();
                            // Empty field slots have no card and are skipped.
                            if( ctrlField.GetCard() )
                            {
                                GameObject go_list = m_ctrlView.GetListItem(ctrlField.GetCard().GetID());
                                if( go_list )
                                {
                                    go_list.SetActive(false);
                                }
                            }
                        }

                        // 예외 상황 : 훈련된 리저브 선수단은 선택 불가
                        // 예외 상황 : 프로젝트 관련 체크
                        for( int i = 0; i < m_ctrlView.GetChildCount(); i++ )
                        {
                           // Only non-Hero cards in the Reserve formation that are not locked stay
                           // visible. For example, a Hero in Reserve is hidden, and so is a
                           // non-Hero in TrainingCamp.
                           Transform trmListItem = m_ctrlView.GetChild(i);
                            if( trmListItem )
                            {
                                ILSCtrlCard ctrlCard = trmListItem.gameObject.GetComponent<ILSCtrlCard>();

                                if( ctrlCard )
                                {
                                    if( ctrlCard.GetFixedFormation() != eILSFormation.Reserve || ctrlCard.GetCardType() == eILSCardType.Hero )
                                    {
                                        ctrlCard.gameObject.SetActive(false);
                                    }
                                }

                                if( ctrlCard.IsLock() ) 
                                {
                                    ctrlCard.gameObject.SetActive(false);
                                }
                            }
                        }
                    }
                    else if( m_curMode == eMode.ExpAdd )
                    {
                            // ExpAdd hides every real player, then appends synthetic EXP cards
                            // built from inventory. As a result, only EXP cards can be chosen
                            // here.
                            m_ctrlPopupExpAdd.SetData(GetTargetCard().GetIndex());

                            for( int i = 0; i < m_ctrlView.GetChildCount(); i++ )
                            {
                               Transform trmListItem = m_ctrlView.GetChild(i);
                                if( trmListItem )
                                {
                                    trmListItem.gameObject.SetActive(false);
                                }
                            }

                            
                            for( int i = 0; i < ILSSingleton<ILSClubManager>.inst.m_listInven.Count; ++i ) 
                            {
                                CInventory inven = ILSSingleton<ILSClubManager>.inst.m_listInven[i];

                                // CreateCards
                                int iType = System.Convert.ToInt32(inven.param[(int)eILSMSGInventory.InventoryItemID]);
                                int iCount = System.Convert.ToInt32(inven.param[(int)eILSMSGInventory.InventoryItemCount]);
                                int iID = System.Convert.ToInt32(inven.param[(int)eILSMSGInventory.InventoryItemID]);

                                // Only item IDs 201 to 209 create EXP cards. The grade is the
                                // remainder after 200; for example, item 203 gives grade 3.
                                if( iType > 200 && iType < 210 )
                                {
                                    // One list card is made per unit in the stack, so a count of 4
                                    // yields four cards.
                                    for( int c = 0; c < iCount; ++c )
                                    {
                                        int iGrade = iType % 200;
                                        GameObject pfListCard = m_ctrlView.AddItem( ILSSingleton<ILSCardManager>.inst.m_pfCardList.gameObject );
                                        ILSCtrlCard ctrlCard = pfListCard.GetComponent<ILSCtrlCard>();

                                        CPlayer cPlayer = new CPlayer();
                                        // Synthetic IDs run -1, -2, … as c counts 0, 1, … within
                                        // one inventory entry.
                                        cPlayer.param[(int)eILSMSGPlayer.ID] = string.Format ("{0}", -(c + 1) );
                                        cPlayer.param[(int)eILSMSGPlayer.Name] = ILSSingleton<ILSDataManager>.inst.GetString("player", 9000);
                                        // The licence is 9000 plus 10000 per grade, so grade 3
                                        // gives 39000.
                                        cPlayer.param[(int)eILSMSGPlayer.License] = string.Format ("{0}", 9000 + 10000 * iGrade);
                                        cPlayer.param[(int)eILSMSGPlayer.Position] = string.Format ("{0}", 11);
                                        cPlayer.param[(int)eILSMSGPlayer.Level] = string.Format ("{0}", 1);
                                        cPlayer.param[(int)eILSMSGPlayer.Formation] = string.Format ("{0}", (int)(eILSFormation.EXPCard));
                                        cPlayer.param[(int)eILSMSGPlayer.Grade] = string.Format ("{0}", (int)(iGrade));

                                        // This overload takes the built CPlayer and the stack
                                        // index c instead of a roster index.
                                        ctrlCard.SetPlayerData(eDisplayCardType.List, cPlayer, c, this.gameObject, m_ctrlView);
                                        pfListCard.gameObject.SetActive(true);
                                    }
                                }
                            }
                        
                    }
                    else if( m_curMode == eMode.Combine || m_curMode == eMode.Enhance )
                    {
                        // Combine hides the target and every card of a different grade. Enhance
                        // keeps jokers whose grade equals the target's; other cards are hidden
                        // when they are the target or carry a different licence.
                        for( int i = 0; i < m_ctrlView.GetChildCount(); i++ )
                        {
                           Transform trmListItem = m_ctrlView.GetChild(i);
                            if (trmListItem)
                            {
                                ILSCtrlCard ctrlCard = trmListItem.gameObject.GetComponent<ILSCtrlCard>();

                                if( m_curMode == eMode.Combine )
                                {
                                    if (ctrlCard.GetID() == GetTargetCard().GetID() || ctrlCard.GetGrade() != GetTargetCard().GetGrade())
                                        ctrlCard.gameObject.SetActive(false);
                                }
                                else if( m_curMode == eMode.Enhance )
                                {
                                // 조각서 아닌거 조각서로 강화 할 수 없도록
                                    if( !(ctrlCard.GetFixedFormation() == eILSFormation.JokerCard && ctrlCard.GetGrade() == GetTargetCard().GetGrade()) )
                                    {
                                        // Example: with a target of licence 12345, a different
                                        // card of licence 12345 stays visible and a card of
                                        // licence 54321 is hidden.
                                        if (ctrlCard.GetID() == GetTargetCard().GetID() || ctrlCard.GetLicense() != GetTargetCard().GetLicense())
                                            ctrlCard.gameObject.SetActive(false);
                                    }
                                }

                                // 공통 예외 사항
                                // 예외 상황 : Hero는 재료 불가
                                if( ctrlCard.GetCardType() == eILSCardType.Hero )
                                {
                                    ctrlCard.gameObject.SetActive(false);
                                }

                                // The lock check runs after the mode filter, so a locked card is
                                // hidden even if it passed every other rule.
                                if( ctrlCard.IsLock() ) 
                                {
                                    ctrlCard.gameObject.SetActive(false);
                                }
                            }
                        }

                            // In both Combine and Enhance, joker cards come from item IDs 211 to
                            // 219, with grade = ID % 210. They are added only when that grade
                            // equals the target's, so item 214 produces cards only for a grade-4
                            // target.
                            for( int i = 0; i < ILSSingleton<ILSClubManager>.inst.m_listInven.Count; ++i ) 
                            {
                                CInventory inven = ILSSingleton<ILSClubManager>.inst.m_listInven[i];

                                // CreateCards
                                int iType = System.Convert.ToInt32(inven.param[(int)eILSMSGInventory.InventoryItemID]);
                                int iCount = System.Convert.ToInt32(inven.param[(int)eILSMSGInventory.InventoryItemCount]);
                                int iID = System.Convert.ToInt32(inven.param[(int)eILSMSGInventory.InventoryItemID]);

                                if( iType > 210 && iType < 220 )
                                {
                                    for( int c = 0; c < iCount; ++c )
                                    {
                                        int iGrade = iType % 210;

                                        if( iGrade == GetTargetCard().GetGrade() )
                                        {
                                            GameObject pfListCard = m_ctrlView.AddItem( ILSSingleton<ILSCardManager>.inst.m_pfCardList.gameObject );
                                            ILSCtrlCard ctrlCard = pfListCard.GetComponent<ILSCtrlCard>();

                                            CPlayer cPlayer = new CPlayer();
                                            // Joker IDs start at -2 (c = 0 gives -2), one below
                                            // the EXP card numbering.
                                            cPlayer.param[(int)eILSMSGPlayer.ID] = string.Format ("{0}", -(c + 2) );
                                            cPlayer.param[(int)eILSMSGPlayer.Name] = ILSSingleton<ILSDataManager>.inst.GetString("player", 9001);
                                            // The licence is 9001 plus 10000 per grade, so grade 2
                                            // gives 29001.
                                            cPlayer.param[(int)eILSMSGPlayer.License] = string.Format ("{0}", 9001 + 10000 * iGrade);
                                            cPlayer.param[(int)eILSMSGPlayer.Position] = string.Format ("{0}", 12);
                                            cPlayer.param[(int)eILSMSGPlayer.Level] = string.Format ("{0}", 1);
                                            cPlayer.param[(int)eILSMSGPlayer.Formation] = string.Format ("{0}", (int)(eILSFormation.JokerCard));
                                            cPlayer.param[(int)eILSMSGPlayer.Grade] = string.Format ("{0}", (int)(iGrade));

                                            ctrlCard.SetPlayerData(eDisplayCardType.List, cPlayer, c, this.gameObject, m_ctrlView);
                                            pfListCard.gameObject.SetActive(true);
                                        }
                                    }
                                }
                            }
                    }
                }

                // With no target, null is passed and the grid is arranged without a card to
                // position around.
                GameObject go1 = GetTargetCard() ? GetTargetCard().gameObject : null;

                ILSGridController.ArrangeAndPositioningGrid(m_ctrlView, go1, 0.15f);
            }

            // This runs after both update paths, so the empty notice always reflects the current
            // visible count.
            m_objCardZero.SetActive( m_ctrlView.GetVisibleChildCount() == 0 ? true : false );
        }

    /// <summary>
    /// Selects the first grid child and processes it as a click. With no children, the detail popup
    /// is hidden and the checkbox selection and target are cleared, so later code sees no target.
    /// </summary>
    private void SetDefaultSelect()
    {
        if( m_ctrlView.GetChildCount() > 0 && m_ctrlView.GetChild(0) != null )
        {
            m_ctrlView.m_checkbox.kSelected = m_ctrlView.GetChild(0).gameObject;
            m_ctrlView.m_checkbox.kSelected.GetComponent<ILSCheckboxOption>().OnActivateCheckMark();

            OnClickCard();
        }
        else
        {
            m_ctrlPopupDetail.gameObject.SetActive(false);
            m_ctrlView.m_checkbox.kSelected = null;
            SetTargetCard( null );
        }
    }

    /// <summary>
    /// 선수단 정보 갱신(패널 콜백)
    /// </summary>
    protected override void OnUpdatePanel()
    {
        // Initial Code
        if (m_bInit)
        {
            // The first update after init requests the inventory item list once; OnUpdateCard
            // reads m_listInven to build EXP and joker cards.
            m_bInit = false;

            ILSSingleton<ILSWebServer>.inst.RequestWebServerInventoryItemList(0);
        }

        // Shows owned cards over the club's maximum, for example "35/50".
        m_lblCount.text = string.Format ("{0}/{1}", ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.nCount, ILSSingleton<ILSClubManager>.inst.GetClubPlayerCardMaxCount() );
    }

    /// <summary>
    /// 버튼 제어
    /// </summary>
    /// <param name="bInit"></param>
    private void UpdateControls(bool bInit)
    {
        // The init call disables all four buttons and returns before any target is read, because
        // OnEnable has just cleared the target. Every later call requires a non-null target.
        if (bInit)
        {
            m_btnAddup.isEnabled = false;
            m_btnEnhance.isEnabled = false;
            m_btnTransferExp.isEnabled = false;
            m_btnCombine.isEnabled = false;
            return;
        }

        eILSFormation enFormation = GetTargetCard().GetFixedFormation();

        //예외상황 : 각종 프로젝트 및 조각서인 경우
        if( (int)enFormation > 1000 )
        {
            // For formations numbered above 1000, Addup, Enhance and Transfer are always off.
            // Combine stays on unless the card is an EXP card.
            m_btnAddup.isEnabled = false;
            m_btnEnhance.isEnabled = false;
            m_btnTransferExp.isEnabled = false;

            // 조각서 인 경우 합성 가능 추가
            m_btnCombine.isEnabled = enFormation == eILSFormation.EXPCard ? false : true;
        }
        else
        {
            // For ordinary cards: Addup is off in TrainingCamp, Enhance is off once reinforce
            // equals grade, Transfer is off at max level, and Combine is on only in Reserve.
            m_btnAddup.isEnabled = enFormation == eILSFormation.TrainingCamp ? false : true;
            // Example: grade 3 with reinforce 3 disables Enhance; the same card with reinforce 2
            // enables it.
            m_btnEnhance.isEnabled = GetTargetCard().GetGrade() == GetTargetCard().GetReinforce() ? false : true;
            m_btnTransferExp.isEnabled = GetTargetCard().IsMaxLevel() ? false : true;
            m_btnCombine.isEnabled = enFormation == eILSFormation.Reserve ? true : false;
        }

        //예외상황 : Hero는 추가, 합성 못하고 강화는 한도까지만 가능하도록 설정
        if (GetTargetCard().GetCardType() == eILSCardType.Hero)
        {
            // The Hero rules override the formation rules above. Addup and Combine are always off,
            // and Enhance depends only on the per-grade limit.
            m_btnAddup.isEnabled = false;
            m_btnCombine.isEnabled = false;

            // The limit array is indexed by grade. For example, if the limit for grade 2 is 5, a
            // grade-2 Hero at reinforce 5 or more cannot be enhanced.
            if (GetTargetCard().GetReinforce() >= ILSGlobal.m_iLimitHeroReinforce[GetTargetCard().GetGrade()])
            {
                m_btnEnhance.isEnabled = false;
            }
            else
            {
                m_btnEnhance.isEnabled = true;
            }
        }
        else
        {
            //예외상황 : 등급별 추가 경험치가 없는 선수는 "추가"버튼을 비활성화 시킨다.
            if (ILSGlobal.m_gradeExp[GetTargetCard().GetGrade()] == 0)
            {
                // A non-Hero whose grade has zero extra experience cannot be added up, even if the
                // formation rules allowed it.
                m_btnAddup.isEnabled = false;
            }
        }
        //예외상황 : 포지션 순서 변경에 해당되는 선수는 탈퇴 못하도록 설정
        if(GetTargetCard().m_bSubLineup)
        {
            // This check runs last, so a sub-lineup member loses Combine even if every earlier
            // rule enabled it.
            m_btnCombine.isEnabled = false;
        }

        m_srcPlayer = null;
    }

    /// <summary>
    /// 그리드위에 특정 카드가 클릭되면
    /// 선수단 편집 상세 정보창에 해당 선수 목록이 뜨도록 한다.
    /// </summary>
    private void OnClickCard()
    {
        // Reads the card of the currently checked item, so every caller must have set kSelected
        // first.
        m_srcPlayer = m_ctrlView.m_checkbox.kSelected.transform.gameObject.GetComponent<ILSCtrlCard>();

        if (m_curMode == eMode.Base)   //------------------------------------------------------------선수단 편집 모드
        {
            if (m_srcPlayer != null)
            {
                // In Base mode the clicked card becomes the target. Formations above 1000 get no
                // detail popup, and the buttons are recomputed for the new target.
                SetTargetCard(m_srcPlayer);

                if ((int)m_srcPlayer.GetFormation() > 1000)
                {
                    m_ctrlPopupDetail.gameObject.SetActive(false);
                }
                else
                {
                    m_ctrlPopupDetail.SetDetailData(m_srcPlayer, eDetailPopupType.Player);
                }

                UpdateControls(false);
            }
        }
        else if (m_curMode == eMode.Addup)    ///< 선수 성장리스트의 카드 아래에 놓이면 (선수를 성장제단에 올림)
        {
            // The rules are checked in order: formation below 999, TrainingCamp, then lock. The
            // first match shows its message and the card is neither added nor removed.
            if (m_srcPlayer != null)
            {
                //예외상황 : 훈련된 리저브 선수단만 성장 제단에 놓을 수 있다.
                if ((int)m_srcPlayer.GetFormation() < 999  )
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("onlyReserve"));
                }
                else if (m_srcPlayer.GetFormation() == eILSFormation.TrainingCamp) 
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("onlyReserve"));
                }
                //예외상황 : Lock된 선수는 등록 불가능
                else if( m_srcPlayer.IsLock() )
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(69));
                }
						    else if (m_srcPlayer.transform.parent == m_ctrlView.GetGridRoot())
						    {
                    //예외상황 : 포지션 순서 변경중에는 성장 등록 불가능
                    if( !m_srcPlayer.m_bSubLineup )
                    {
                        // A card whose parent is the list grid root is moved onto the Addup field,
                        // unless it is a sub-lineup member.
                        m_ctrlPopupAddup.AddCard(ref m_srcPlayer, this);
                    }
						    }
						    else if (m_srcPlayer.transform.parent.parent.parent == m_ctrlPopupAddup.m_ctrlField.GetGridRoot())
						    {
							    // A card three levels below the field's grid root is already on
							    // the field, so clicking it takes it back off.
							    m_ctrlPopupAddup.DeleteCard(ref m_srcPlayer, this);
						    }
                // Cleared after every click so no stale card is kept between clicks.
                m_srcPlayer = null;
            }
        }
        else if (m_curMode == eMode.Enhance)                             ///< 조각서강화리스트의 카드 아래에 놓이면 (선수를 조각서강화제단에 올림 / 조각서일 경우는 단일 로운트로 강화)
        {
            // Clicks are ignored until the Enhance popup reports it is ready.
            if (m_srcPlayer != null && m_ctrlPopupEnhance.m_bReady)
            {
				    // Jokers skip the formation and licence checks; non-jokers must be out of
				    // squad formations and share the target's licence. Equipped cards match the
				    // empty branch below, so nothing happens and no message is shown.
				    if(m_srcPlayer.GetFixedFormation() != eILSFormation.JokerCard && (int)m_srcPlayer.GetFormation() < 999)
				    {
                    ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("onlyReserve"));
				    }
                else if (m_srcPlayer.GetFormation() == eILSFormation.TrainingCamp)
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("onlyReserve"));
                }
				    else if(m_srcPlayer.GetLicense() != GetTargetCard().GetLicense() && m_srcPlayer.GetFixedFormation() != eILSFormation.JokerCard)
				    {
					    ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("impossible"));
				    }
                    //예외상황 : Lock된 선수는 등록 불가능
                else if (m_srcPlayer.IsLock())
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(69));
                }
                else if (ILSGlobal.IsEquipped(m_srcPlayer.temp.playerStruct))
                {
                }
                else
                    {
                    //예외상황 : 포지션 순서 변경중에는 강화 등록 불가능
                    if (!m_srcPlayer.m_bSubLineup)
                    {
                        // The chosen card leaves the list and the previous source card, if any, is
                        // shown again, so at most one source is hidden at a time. The popup then
                        // takes the new card.
                        m_srcPlayer.gameObject.SetActive( false );
                        GameObject go = m_ctrlView.GetListItem(m_ctrlPopupEnhance.m_detailPlayerScr2.GetID());
                        if( go != null )
                        {
                            go.SetActive (true);
                        }

                        m_ctrlPopupEnhance.SetSourceCard(ref m_srcPlayer);
                        ILSGridController.ArrangeGrid( m_ctrlView.m_grid);
                    }
                }
                
                m_srcPlayer = null;
            }
        }
        else if (m_curMode == eMode.ExpAdd)
        {         
            if (m_srcPlayer != null)
            {
                // ExpAdd applies no eligibility checks here; where the card sits decides whether
                // it is added to or removed from the field.
                if (m_srcPlayer.transform.parent == m_ctrlView.GetGridRoot())
                {
                    m_ctrlPopupExpAdd.AddCard(ref m_srcPlayer, this);
                }
                else if (m_srcPlayer.transform.parent.parent.parent == m_ctrlPopupExpAdd.m_ctrlField.GetGridRoot())
                {
                    m_ctrlPopupExpAdd.DeleteCard(ref m_srcPlayer, this);
                }
                m_srcPlayer = null;
            }
        }
        else if (m_curMode == eMode.Combine)   //------------------------------------------------------------합성 모드
        {
            // Combine mirrors Enhance except that it compares grade instead of licence; jokers
            // also skip the formation check. Equipped cards fall into the empty branch and are
            // ignored.
            if (m_srcPlayer != null && m_ctrlPopupCombine.m_bReady)
            {
                if(m_srcPlayer.GetFixedFormation() != eILSFormation.JokerCard && (int)m_srcPlayer.GetFormation() < 999)
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("onlyReserve"));
                }
                else if (m_srcPlayer.GetFormation() == eILSFormation.TrainingCamp)
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("onlyReserve"));
                }
                else if(m_srcPlayer.GetGrade() != GetTargetCard().GetGrade())
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("impossible"));
                }
                //예외상황 : Lock된 선수는 등록 불가능
                else if( m_srcPlayer.IsLock() )
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(69));
                }
                else
                if (ILSGlobal.IsEquipped (m_srcPlayer.temp.playerStruct))
                {
                }
                else
                {
                    //예외상황 : 포지션 순서 변경중에는 합성 등록 불가능
                    if (!m_srcPlayer.m_bSubLineup)
                    {
                        // As in Enhance, the previous source is returned to the list before the
                        // new one is handed to the popup.
                        m_srcPlayer.gameObject.SetActive( false );
                        GameObject go = m_ctrlView.GetListItem(m_ctrlPopupCombine.m_detailPlayerScr2.GetID());
                        if( go != null ) 
                        {
                            go.SetActive (true);
                        }

                        m_ctrlPopupCombine.SetSourceCard(ref m_srcPlayer);
                        ILSGridController.ArrangeGrid( m_ctrlView.m_grid);
                    }
                }

                m_srcPlayer = null;
            }
        }
    }

    ///< 해당 버튼 클릭시
    public void SetMode(int mode)
    {
        //예외상황 : Lock된 선수는 합성 불가능
        if ((eMode)mode == eMode.Combine)
        {
            // Entering Combine is refused for a locked or equipped target, and the return comes
            // before m_curMode changes, so the panel stays in its current mode. This path requires
            // a non-null target.
            if( GetTargetCard().IsLock() )
            {
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(69));
                return;
            }
            //예외상황 : 방출 불가능한 선수 처리
            else 
            if( ILSGlobal.IsEquipped (GetTargetCard().temp.playerStruct) )
            {
                return;
            }
        }

        m_curMode = (eMode)mode;

        // These six lines leave only the popup for the new mode active. The base button bar is
        // shown only in Base mode.
        m_ctrlPopupDetail.gameObject.SetActive( m_curMode == eMode.Base ? true : false );
        m_ctrlPopupAddup.gameObject.SetActive( m_curMode == eMode.Addup ? true : false );
        m_ctrlPopupEnhance.gameObject.SetActive( m_curMode == eMode.Enhance ? true : false );
        m_ctrlPopupExpAdd.gameObject.SetActive( m_curMode == eMode.ExpAdd ? true : false );
        m_ctrlPopupCombine.gameObject.SetActive( m_curMode == eMode.Combine ? true : false );
        m_trmBaseButtons.gameObject.SetActive( m_curMode == eMode.Base ? true : false );

        // On return to Base, the target item hidden on entry is shown again, the filter goes back
        // to All, and the sort popup and its button are re-enabled.
        if( m_curMode == eMode.Base )
        {
            if( GetTargetCard() != null )
            {
                GetTargetCard().gameObject.SetActive( true );
            }

            ILSGridController.ArrangeGrid( m_ctrlView.m_grid);
            ILSSingleton<ILSCardManager>.inst.SetSort1(eCardSortPos.All);
            
            m_popupList[0].selection = m_listSortPosName[0];
            
            // 비활성화 하고 다시 활성화 하면서 이전값이 초기화 되는 것으로 보임.
            m_popupList[0].enabled = true;

            m_btnSort1.isEnabled = true;
            return;
        }

        // The card manager's sort is recorded before the mode-specific sort changes below.
        m_eLastSortPos = ILSCardManager.m_sortPos;
        m_eLastSortType = ILSCardManager.m_sortType;

        if (m_curMode == eMode.Addup)      //성장제단 버프 표시
        {
            if( ILSSingleton<ILSClubManager>.inst.IsEnableBuff (eILSBuffEventID.PlayerAddup) )
            {
                    ILSCtrlPopupBuffDisplay kCtrl = (ILSCtrlPopupBuffDisplay)ILSSingleton<ILSCtrlManager>.inst.GetCtrl (eCtrl.PopupBuffDisplay);
                    // The buff popup is shown only when the club reports the Addup buff as
                    // enabled.
                    kCtrl.SetPopupEventBuff(eILSBuffEventID.PlayerAddup, 0.5f);
            }
        }
        else if( m_curMode == eMode.Enhance ) 
        {
            // Enhance and Combine switch the list sort to ExceptSquad before handing the target's
            // index to their popup.
            ILSSingleton<ILSCardManager>.inst.SetSort1(eCardSortPos.ExceptSquad);
            m_ctrlPopupEnhance.SetTargetCard(GetTargetCard().GetIndex()); 
        }
        else if( m_curMode == eMode.ExpAdd )
        {
        }
        else if( m_curMode == eMode.Combine )
        {
            ILSSingleton<ILSCardManager>.inst.SetSort1(eCardSortPos.ExceptSquad);
            m_ctrlPopupCombine.SetTargetCard(GetTargetCard().GetIndex()); 

            if( ILSSingleton<ILSClubManager>.inst.IsEnableBuff (eILSBuffEventID.PlayerCombine) )
            {
                ILSCtrlPopupBuffDisplay kCtrl = (ILSCtrlPopupBuffDisplay)ILSSingleton<ILSCtrlManager>.inst.GetCtrl (eCtrl.PopupBuffDisplay);
                kCtrl.SetPopupEventBuff(eILSBuffEventID.PlayerCombine, 0.5f);
            }
        }

        // 검색 사라짐에 따라 선수 검색 기능 비활성화
        m_popupList[0].selection = String.Format ("[{1}]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("player", "state2"), "888888");
        // In material modes the filter popup shows the state label in a fixed colour and is
        // disabled together with its button.
        m_popupList[0].enabled = false;
        m_btnSort1.isEnabled = false;
            

        // 타겟은 리스트에 맨 앞에 보이기 위해서 제외시킴
        if( GetTargetCard() != null )
        {
            // The target item hidden here is shown again by the Base branch above when the panel
            // leaves the material mode.
            GetTargetCard().gameObject.SetActive( false );
        }

        ILSGridController.ArrangeGrid( m_ctrlView.m_grid );
    }

    /// <summary>
    /// 선수를 판매하다.
    /// </summary>
    public void OnSellCurrentPlayer()
    {
        //예외상황 : Lock된 선수는 판매 불가능
        if( GetTargetCard().IsLock() )
        {
            // Locked players are refused with message 69 and no sale is requested.
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(69));
        }
        else
        {
            // Finds the target's grid position and remembers the ID of the item just before it
            // (parsed from that item's object name) for reselection after the list is rebuilt.
            // Example: a target at index 3 stores the name of child 2. A target at index 1 gives
            // iPrevCount 0, which fails the check, so m_targetID stays 0 and the first item is
            // selected.
            Transform trm = m_ctrlView.GetListItem(GetTargetCard().GetID()).transform;

            m_targetID = 0;

            for( int i = 0; i < m_ctrlView.GetGridRoot().childCount; ++i )
            {
                if( m_ctrlView.GetGridRoot().GetChild(i) == trm )
                {
                    // 정렬 변경시 선수가 제일 맨 앞에 위치해 있을 수 있기 때문에 0보다 클 경우만 해야 한다.
                    int iPrevCount = ( i - 1 );
                    if( iPrevCount > 0 )
                    {
                        Transform trmPrevious = m_ctrlView.GetGridRoot().GetChild( iPrevCount );

                        if( trmPrevious != null )
                        {
                            m_targetID = System.Convert.ToInt32( trmPrevious.name );
                        }
                    }
                }
            }

            // The sale itself is requested from the web server using the target's ID.
            ILSSingleton<ILSWebServer>.inst.RequestWebServerSellPlayerCard(GetTargetCard().GetID());
        }
    }

    /// <summary>
    /// 기존 선수단 패널로 돌아감
    /// </summary>
    /// <returns>기본 선수단으로 돌아갈지 여부</returns>
    public bool OnClickExit()
    {
        // Returns true only when a material mode was left; in Base mode nothing changes and false
        // is returned.
        bool bResult = false;

        if (m_curMode == eMode.Addup)
        {
            //선수단으로 돌아가면서 카드 제거
            m_ctrlPopupAddup.ClearCard();
            // Addup and ExpAdd clear the cards placed on their fields before leaving; Enhance and
            // Combine go back to Base without clearing.
            bResult = true;
            SetMode( (int)eMode.Base );
        }
        else if (m_curMode == eMode.Enhance)
        {
            bResult = true;
            SetMode( (int)eMode.Base );
        }
        else if( m_curMode == eMode.ExpAdd )
        {
            //선수단으로 돌아가면서 카드 제거
            m_ctrlPopupExpAdd.ClearCard();
            bResult = true;
            SetMode( (int)eMode.Base );
        }
        else if( m_curMode == eMode.Combine )
        {
            bResult = true;
            SetMode( (int)eMode.Base );
        }

        return bResult;
    }

    private void OnClickAuction()
    {
        // Switches the panel manager's current panel to the transfer market.
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.TransferMarket);
    }
}
