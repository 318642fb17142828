/*
 * Shows player ranking rows for the dream league (type 0) or the world ranking (any other type),
 * one tab at a time. SetPopup sets the title and requests tab 0. OnClickTab stores the tab and
 * sends the matching server request. OnSetList rebuilds the rows from a CRecordPlayerList and
 * opens the popup.
 */
using UnityEngine;

public class ILSCtrlPopupPlayerRank : ILSCtrl {
	public ILSCtrlList m_ctrlView;
	public ILSCtrlItemPlayerRank m_prefab;

	// tab buttons
	public ILSCtrlTabButton[] m_btnTabs;
	public UILabel m_lblTitle;

	// data
	int m_iLeagueType;
	/// <summary>
	/// Holds the tab of the last request, and OnSetList passes it to each row.
	/// </summary>
	int m_iCurrentMainTab;

	public void SetPopup( int iLeagueType )
	{
		m_iLeagueType = iLeagueType;
		m_iCurrentMainTab = 0;

		if ( iLeagueType == 0 )
		{// drem legaue
			m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString( "label", "playerRankDreamlegaue" );
		}
		else
		{// world ranking
			m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString( "label", "playerRankWorldranking" );
		}
		
		OnClickTab( m_iCurrentMainTab );
	}

	public void OnClickTab( int idx )
	{
		m_iCurrentMainTab = idx;
	
		if ( m_iLeagueType == 0 )
		{// drem legaue
			ILSSingleton<ILSWebServer>.inst.RequestWebServerDreamLeaguePlayerRecordList( idx );
		}
		else
		{// world ranking
			ILSSingleton<ILSWebServer>.inst.RequestWebServerWorldRankingPlayerRecordList( idx );
		}
	}

	public void OnSetList(CRecordPlayerList cRecordPlayerList)
	{
		this.gameObject.SetActive( true );
		
		ILSSingleton<ILSCtrlManager>.inst.SetCollider( this.gameObject );
		
		m_ctrlView.DeleteAllItem();
		
		m_ctrlView.BeginAdd();

		for ( int i = 0; i < cRecordPlayerList.nCount; i++ )
		{
			CRecordPlayer cItem = cRecordPlayerList.cRecordPlayer[i];

			CPlayer cPlayer = new CPlayer();

			cPlayer.SetRecordPlayer( cItem );

			GameObject obj =  m_ctrlView.Adding( m_prefab.gameObject );
			
			// Each row object is named after the player's first param value.
			obj.name = cPlayer.param[0];
			
			ILSCtrlItemPlayerRank ctrl = obj.gameObject.GetComponent<ILSCtrlItemPlayerRank>();

			// The loop index i is given as the row's position in the list.
			ctrl.SetData( cPlayer, i, m_iLeagueType, m_iCurrentMainTab );
		}

		m_ctrlView.EndAdd();
		
		ILoveSoccer.ILSGridController.ArrangeGrid( m_ctrlView.m_grid, true );
	}

	
	void OnClickExit()
	{
		ILSPanel.InitToggle( 88 );
		
		transform.gameObject.SetActive( false );
		
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
	}

}
