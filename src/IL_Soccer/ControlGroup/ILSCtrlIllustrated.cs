/*
 * Drives the player collection screen: a list of collectable players that can be filtered by
 * position, plus five register slots and per-slot ability panels for one selected player. OnEnable
 * rebuilds the position filter popup. A changed selection starts OnSetList, which waits until
 * bEnable is set and then rebuilds the list from the illustrated manager's register-progress and
 * owned-license maps. OnClickCard requests one player's collection list and shows the detail
 * panel. OnSetCollectionPlayerList fills the slots from a CCollectionPlayerList.
 * OnSetCollectionPlayerRegister handles each register reply: it either refreshes the screen or,
 * during auto-register, lets the waiting coroutine send the next request.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ILoveSoccer;
public class ILSCtrlIllustrated : ILSCtrl
{
	public ILSCtrlList					m_ctrlView;
	public ILSCtrlItemCollectionItem	m_prefPlayer;

	public ILSCtrlList					m_ctrlViewRegister;
	public ILSCtrlItemCollectionRegister m_prefRegister;
    public ILSCtrlItemCollectionRegister m_prefAddRegister1;
    public ILSCtrlItemCollectionRegister m_prefAddRegister2;

	public UILabel						m_lblCount;
	public UIPopupList					m_popupList;

	public UILabel						m_lblNation;
	public UILabel						m_lblNo;
	public UILabel						m_lblHeight;
	public UILabel						m_lblWeight;
	public UILabel						m_lblAge;
	public UILabel						m_lblPosition;

    public GameObject[]            m_AbilLabel;
    public GameObject[]            m_AbilRoot;

    public UIImageButton            m_btnAllRegister;

    public GameObject m_detailRoot;

    /// <summary>
    /// Player whose slots are shown; -1 means none. OnClickCard ignores a click on this id.
    /// </summary>
    private int m_curlicenseBaseID = -1;
    /// <summary>
    /// Filter index the list was last built with. OnDisable resets it to -1, so the first selection
    /// after re-enabling always rebuilds.
    /// </summary>
    private int m_sortOldPos = -1;
    /// <summary>
    /// Set by OnEnable and cleared by OnDisable. OnSetList yields until it is true.
    /// </summary>
    private bool bEnable = false;
    private int m_sortPos = 0;
    /// <summary>
    /// Passed as ArrangeGrid's flag. It is true only for a rebuild started by a filter change, so
    /// rebuilds started by registration pass false.
    /// </summary>
    private bool bInitPos = false;
    /// <summary>
    /// Number of players with at least one registrable slot, counted only under the all filter. It
    /// decides whether the register-all button is enabled.
    /// </summary>
    private int enableAllCnt = 0;
    /// <summary>
    /// True while OnAutoRegister runs. It stops OnSetCollectionPlayerRegister from rebuilding after
    /// every reply.
    /// </summary>
    private bool bAutoegister = false;
    /// <summary>
    /// Handshake with OnAutoRegister: cleared before each request and set by a positive register
    /// reply.
    /// </summary>
    private bool bRegisterSuccess = false;

	void Awake()
	{
		m_prefPlayer.gameObject.SetActive( false );
		m_prefRegister.gameObject.SetActive( false );
        m_prefAddRegister1.gameObject.SetActive(false);
        m_prefAddRegister2.gameObject.SetActive(false);
        // OnSetCollectionPlayerList fills only panels 0 to 4, so the sixth panel starts hidden.
        m_AbilRoot[5].SetActive(false);
    }

	/// <summary>
	/// Builds the register view once. It adds five slot rows named 0 to 4, each first set with its
	/// own index as id and slot, then one extra row named Additional1 that
	/// OnSetCollectionPlayerList later finds by that name.
	/// </summary>
	void Start()
	{
		m_ctrlViewRegister.BeginAdd();
		for( int i = 0; i < 5; ++i )
		{
			GameObject obj = m_ctrlViewRegister.Adding( m_prefRegister.gameObject );
			obj.name = string.Format( "{0}", i );

            ILSCtrlItemCollectionRegister ctrlRegState = obj.gameObject.GetComponent<ILSCtrlItemCollectionRegister>();
			ctrlRegState.SetRegisterData( i, i, 0, 0 );
		}
        GameObject obj1 = m_ctrlViewRegister.Adding(m_prefAddRegister1.gameObject);
        obj1.name = string.Format("Additional1");
		m_ctrlViewRegister.EndAdd();
		ILSGridController.ArrangeGrid( m_ctrlViewRegister.m_grid, true );


	}
	/// <summary>
	/// Also makes any pending OnSetList wait again, and forces a full rebuild on the next filter
	/// selection.
	/// </summary>
	void OnDisable()
	{
		m_ctrlView.DeleteAllItem();
		bEnable = false; 
		m_sortPos = 0; 
		m_sortOldPos = -1;
	}

	/// <summary>
	/// Items are added in a fixed order: all, ST, MF, DF, GK. OnSetList turns selected index i into
	/// position 4 - i, so index 1 gives position 3 (ST) and index 4 gives position 0 (GK).
	/// Reordering these items breaks that mapping.
	/// </summary>
	protected override void OnEnable()
	{
		m_popupList.items.RemoveRange( 0, m_popupList.items.Count );
		m_popupList.items.Add( ILSSingleton<ILSDataManager>.inst.GetString( "label", "registerEnable" ) );

        // Each label is wrapped in a hex RGB colour tag built from the card manager's position
        // colour. For example, colour (255,128,0) gives [FF8000]ST[-].
        Color32 color = (Color32)ILSSingleton<ILSCardManager>.inst.m_PositionColor[(int)eILSPosition.ST];
		m_popupList.items.Add( string.Format( "[{0}]ST[-]", color.r.ToString("X2")+color.g.ToString("X2")+color.b.ToString("X2") ) );
        color = (Color32)ILSSingleton<ILSCardManager>.inst.m_PositionColor[(int)eILSPosition.MF];
        m_popupList.items.Add(string.Format("[{0}]MF[-]", color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2")));
        color = (Color32)ILSSingleton<ILSCardManager>.inst.m_PositionColor[(int)eILSPosition.DF];
        m_popupList.items.Add(string.Format("[{0}]DF[-]", color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2")));
        color = (Color32)ILSSingleton<ILSCardManager>.inst.m_PositionColor[(int)eILSPosition.GK];
        m_popupList.items.Add(string.Format("[{0}]GK[-]", color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2")));

		m_popupList.selection = m_popupList.items[0];//all

		bEnable = true;
	}

	/// <summary>
	/// Takes the index from the popup that raised the event and keeps the previous index when
	/// nothing is selected. It starts a rebuild only when the index differs from the last one
	/// built.
	/// </summary>
	public void OnChangeSort1()
	{
		UIPopupList popupList = UIPopupList.current;
		if( null!=popupList && popupList.GetSelected()!=-1 )
			m_sortPos = popupList.GetSelected();

		if( m_sortOldPos==m_sortPos )
			return;

		m_sortOldPos = m_sortPos;

		bInitPos = true;
		StartCoroutine( OnSetList() );
	
	}

	/// <summary>
	/// Rebuilds the whole player list. Under the all filter, a player is listed only if some slot
	/// has both an owned license and a true progress flag, yet every player is counted. Under a
	/// position filter, every player of that position is listed and counted. In both cases
	/// nEnableCnt counts players with at least one such slot. For example, 3 of 10 players gives
	/// the label 3/10.
	/// </summary>
	IEnumerator OnSetList()
	{
		while( bEnable==false )
			yield return null;

		//목록 갱신
		m_ctrlView.DeleteAllItem();
		m_ctrlView.BeginAdd();
		int nEnableCnt = 0;
        int nRegisterCompl = 0;
        int nAllCnt = 0;

		Dictionary<int, bool[]>.Enumerator itr = ILSSingleton<ILSIllustratedManager>.inst.m_mapRegisterProgress.GetEnumerator();
		while( itr.MoveNext() )
		{
			int nLicenseBaseID = itr.Current.Key;
			// Base id + 10000 is slot 0's record, matching the + 10000*(i+1) scheme used for slot
			// i when filling the register slots.
			sDataPlayer cPlayer = ILSSingleton<ILSDataManager>.inst.GetPlayer( nLicenseBaseID + 10000 );
            // Popup index 0 gives 4, which is not a position index and so means all.
            int nLocalPos = 4 - m_sortPos;
            if (nLocalPos == 4)
				{
					int[] playerLicenseIDList;
					int nHasCnt = 0;
					bool bRes = ILSSingleton<ILSIllustratedManager>.inst.m_mapHasPlayers.TryGetValue( nLicenseBaseID, out playerLicenseIDList );
                    bool bHasLienseItem = false;
					if( bRes )
					{
						for( int i = 0; i < 5; ++i )
                        {
                            // A slot counts only when the player owns a license for it and its
                            // progress flag is true.
                            if (0 != playerLicenseIDList[i])
                            {
                                if(itr.Current.Value[i])
                                {
                                    ++nHasCnt;
                                    bHasLienseItem = true;
                                }
                            }
                        }
					}
					nEnableCnt =  ( nHasCnt > 0 )? nEnableCnt + 1 : nEnableCnt;
                    ++nAllCnt;
                    // Updated only in this branch, so under a position filter the button keeps its
                    // last all-filter state.
                    enableAllCnt = nEnableCnt;

                    if(bHasLienseItem)
                    {
                        GameObject obj = m_ctrlView.Adding(m_prefPlayer.gameObject);
                        obj.name = ILSSingleton<ILSDataManager>.inst.GetString("player", nLicenseBaseID);
                        ILSCtrlItemCollectionItem ctrlCollItem = obj.GetComponent<ILSCtrlItemCollectionItem>();
                        ctrlCollItem.SetCollectionItem(m_ctrlView, nLicenseBaseID, itr.Current.Value, (nHasCnt > 0) ? true : false);
                        ctrlCollItem.gameObject.SetActive(true);
                    }
				}
				else if( cPlayer.iPosition == nLocalPos )
				{

				GameObject obj= m_ctrlView.Adding( m_prefPlayer.gameObject );
				obj.name = ILSSingleton<ILSDataManager>.inst.GetString("player", nLicenseBaseID);
				ILSCtrlItemCollectionItem ctrlCollItem = obj.GetComponent<ILSCtrlItemCollectionItem>();

					int[] playerLicenseIDList;
					int nHasCnt = 0;
					bool bRes = ILSSingleton<ILSIllustratedManager>.inst.m_mapHasPlayers.TryGetValue( nLicenseBaseID, out playerLicenseIDList );
                    bool bAllRegistered = true;
					if( bRes )
					{
						for( int i = 0; i < 5; ++i )
                        {
                            // Same slot test as the all filter: an owned license plus a true
                            // progress flag.
                            if (0 != playerLicenseIDList[i])
                            {
                                if (itr.Current.Value[i])
                                {
                                    ++nHasCnt;
                                }
                            }
                            if (itr.Current.Value[i] == false)
                                bAllRegistered = false;
                        }
                        if (bAllRegistered)
                            nRegisterCompl++;
					}
					nEnableCnt =  ( nHasCnt > 0 )? nEnableCnt + 1 : nEnableCnt;

					ctrlCollItem.SetCollectionItem( m_ctrlView, nLicenseBaseID, itr.Current.Value, (nHasCnt > 0) ? true : false );
				ctrlCollItem.gameObject.SetActive( true );
                    ++nAllCnt;
			}


		}

		m_lblCount.text = string.Format( "{0}/{1}", nEnableCnt, nAllCnt );
        m_btnAllRegister.isEnabled = (enableAllCnt > 0)?true:false;

		m_ctrlView.EndAdd();

        // The detail panel is hidden and the selection cleared, so the next card click requests
        // fresh data.
        m_detailRoot.gameObject.SetActive(false);
        m_curlicenseBaseID = -1;
		ILSGridController.ArrangeGrid( m_ctrlView.m_grid, bInitPos );
		bInitPos = false;
	}

	private void OnClickCard( int idx )		// 등록 연결선수 정보 목록 요청
	{
        // The stored id is set only by OnSetCollectionPlayerList, so the repeat check applies only
        // after a list has arrived.
        if ( m_curlicenseBaseID == idx )
            return;

		ILSSingleton<ILSWebServer>.inst.RequestWebServerCollectionPlayerList( idx );
        m_detailRoot.gameObject.SetActive(true);

        sDataPlayer cPlayerInfo = ILSSingleton<ILSDataManager>.inst.GetPlayer( idx + 10000 );
		m_lblNation.text = ILSSingleton<ILSDataManager>.inst.GetString("nation", cPlayerInfo.iNation);
		m_lblHeight.text = string.Format( "{0} cm", cPlayerInfo.iHeight );
		m_lblWeight.text = string.Format( "{0} kg", cPlayerInfo.iWeight );
		m_lblNo.text = string.Format( "No.{0}", cPlayerInfo.iNo );
		m_lblAge.text = string.Format( "{0}", cPlayerInfo.iAge );

		// Position indices map as 0 GK, 1 DF, 2 MF, 3 ST.
		string[] posString = new string[]{"GK","DF","MF","ST"};
		m_lblPosition.text = posString[cPlayerInfo.iPosition];
	}
		
	/// <summary>
	/// Reads the player id from the first entry's param[0] and the five slot states from param[1]
	/// to param[5]. State 1 hides the slot row and reveals that slot's abilities. Any other state
	/// shows the row with the owned license id, or 0 when there is none, and shows ? for every
	/// ability.
	/// </summary>
	public void OnSetCollectionPlayerList( CCollectionPlayerList list )	// 등록 연결선수 정보 리스트 갱신
	{
		m_curlicenseBaseID = Convert.ToInt32( list.cCollectionPlayer[0].param[0] );

		int[] licenseId;
		bool bRes = ILSSingleton<ILSIllustratedManager>.inst.m_mapHasPlayers.TryGetValue( m_curlicenseBaseID, out licenseId );

        int nRegisterCompl = 0;
		for( int i = 0; i < 5; ++i )
		{
            GameObject obj = m_ctrlViewRegister.GetListItem(i);
            ILSCtrlItemCollectionRegister ctrlCollReg = obj.GetComponent<ILSCtrlItemCollectionRegister>();
			// Slot i reads the record at base id + 10000*(i+1). For example, base 25 at slot 2
			// reads 30025.
			sDataPlayer cPlayerInfo = ILSSingleton<ILSDataManager>.inst.GetPlayer( m_curlicenseBaseID + (10000 * (i+1)) );
			int nRegState = Convert.ToInt32( list.cCollectionPlayer[0].param[1 + i] );
            if (nRegState==1 )
            {
				ctrlCollReg.gameObject.SetActive( false );
                ++nRegisterCompl;
            }
			else
			{
				ctrlCollReg.gameObject.SetActive( true );
				ctrlCollReg.SetRegisterData( m_curlicenseBaseID, i, (bRes)? licenseId[i] : 0, cPlayerInfo .iCollectionRewardCount);
			}

            // Keepers show goalkeeping in the second ability label instead of defence. The heading
            // at the GK index and the one after it are toggled per slot, so the last slot's
            // position decides them.
            bool bGK = (cPlayerInfo.iPosition == (int)eILSPosition.GK ? true : false);
            bool bEnableRegister = (nRegState == 1 ? true : false);

            m_AbilRoot[i].transform.Find("lblContent1").gameObject.GetComponent<UILabel>().text = bEnableRegister ? string.Format("{0}", cPlayerInfo.iAttack) : "?";
            m_AbilRoot[i].transform.Find("lblContent2").gameObject.GetComponent<UILabel>().text = bEnableRegister ? string.Format("{0}", bGK? cPlayerInfo.iGoalKeeper : cPlayerInfo.iDefense) : "?";
            m_AbilRoot[i].transform.Find("lblContent4").gameObject.GetComponent<UILabel>().text = bEnableRegister ? string.Format("{0}", cPlayerInfo.iDribble) : "?";
            m_AbilRoot[i].transform.Find("lblContent5").gameObject.GetComponent<UILabel>().text = bEnableRegister ? string.Format("{0}", cPlayerInfo.iPass) : "?";
            m_AbilRoot[i].transform.Find("lblContent6").gameObject.GetComponent<UILabel>().text = bEnableRegister ? string.Format("{0}", cPlayerInfo.iStr) : "?";
            m_AbilRoot[i].transform.Find("lblContent7").gameObject.GetComponent<UILabel>().text = bEnableRegister ? string.Format("{0}", cPlayerInfo.iTech) : "?";
            m_AbilRoot[i].transform.Find("lblContent8").gameObject.GetComponent<UILabel>().text = bEnableRegister ? string.Format("{0}", cPlayerInfo.iTeam) : "?";
            m_AbilLabel[(int)eILSPosition.GK].gameObject.SetActive(bGK ? true : false);
            m_AbilLabel[(int)eILSPosition.GK + 1].gameObject.SetActive(bGK ? false : true);
        }

        GameObject objAdd = m_ctrlViewRegister.GetListItem("Additional1");
        if(objAdd)
        {
            // Stays visible while fewer than five slots have state 1. For example, four completed
            // slots still show it.
            objAdd.SetActive(nRegisterCompl < 5 ? true : false);
        }


        ILSGridController.ArrangeGrid(m_ctrlViewRegister.m_grid, true);

    }


    /// <summary>
    /// A positive nParam shows the mail message and sets bRegisterSuccess, which is what lets
    /// OnAutoRegister continue. Outside auto-register, each reply also rebuilds the list and
    /// re-requests the current player's slots.
    /// </summary>
    public void OnSetCollectionPlayerRegister(int nParam)
    {
        if (nParam > 0)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("receiveMail"));
            bRegisterSuccess = true;
        }
        if (!bAutoegister)
        {
            StartCoroutine(OnSetList());
            ILSSingleton<ILSWebServer>.inst.RequestWebServerCollectionPlayerList(m_curlicenseBaseID);
        }
    }

    private void OnClickAutoRegister()
    {
        StartCoroutine("OnAutoRegister");
    }

    /// <summary>
    /// Walks every player. For each slot with an owned license and a true progress flag, it sends
    /// one register request and then yields each frame until a positive reply arrives, so requests
    /// go out one at a time.
    /// </summary>
    private IEnumerator OnAutoRegister()
    {
        bAutoegister = true;
        enableAllCnt = 0;
        Dictionary<int, bool[]>.Enumerator itr = ILSSingleton<ILSIllustratedManager>.inst.m_mapRegisterProgress.GetEnumerator();
        while (itr.MoveNext())
        {
            int nLicenseBaseID = itr.Current.Key;
            int[] playerLicenseIDList;
            bool bRes = ILSSingleton<ILSIllustratedManager>.inst.m_mapHasPlayers.TryGetValue(nLicenseBaseID, out playerLicenseIDList);

            if (bRes)
            {
                for (int i = 0; i < 5; ++i)
                {
                    if (0 != playerLicenseIDList[i])
                    {
                        if (itr.Current.Value[i])
                        {
                            bRegisterSuccess = false;
                            ILSSingleton<ILSWebServer>.inst.RequestWebServerCollectionPlayerRegister(playerLicenseIDList[i], nLicenseBaseID);

                            while (!bRegisterSuccess)
                            {
                                yield return null;
                            }
                            // Clears the flag inside the shared map's array, so the rebuild at the
                            // end no longer counts this slot.
                            itr.Current.Value[i] = false;
                        }
                    }
                }
            }
        }
        // OnSetList runs without yielding while bEnable is true. In that case the rebuild
        // completes before the auto-register flag is cleared.
        StartCoroutine(OnSetList());
        bAutoegister = false;

    }
}
