/*
 * Modal popup that shows a tournament betting settlement and lets the player claim it. SetPopup
 * activates the popup, registers its collider with ILSCtrlManager, rebuilds the match result list,
 * fills the coin labels from fixed slots of data.param and sets whether the claim button is
 * enabled. OnClickAdjustment needs a wallet address. Without one it raises a confirm popup whose
 * OK returns to OnPopupOK. With one it sends the claim request, may post a boast chat, and
 * disables the button. OnClickExit hides the popup and releases the collider, and OnDisable
 * empties the list.
 */
using System.Text;
using UnityEngine;
using ILoveSoccer;

public class ILSCtrpPopupAdjustment : ILSCtrl
{
	public ILSCtrlList				m_listTeam;
	public ILSCtrlItemAdjustmentResult	m_prefResult;


	public UILabel					m_lblTitle;

	public UILabel[]				m_lblContent1;
	public UILabel[]				m_lblContent2;
	public UILabel[]				m_lblContent3;

	public GameObject[]				m_objLine;

	public UIImageButton			m_btnAdjustment;
	/// <summary>
	/// Season and bet mode are kept from SetPopup for the claim request. The ticket count decides
	/// whether a boast chat is sent.
	/// </summary>
	private int						mSeason;
	private int						mBetMode;
	private int						tempMyReceiveBettingTicket;

	void OnClickExit()
	{
		transform.gameObject.SetActive(false);
		ILSSingleton< ILSCtrlManager >.inst.ReleaseCollider( gameObject );
	}

	/// <summary>
	/// The list is cleared on every hide, and SetPopup clears it again before rebuilding.
	/// </summary>
	void OnDisable()
	{
		m_listTeam.DeleteAllItem();
	}

	public void SetPopup( CTournamentMatchResultList list, CTournamentAdjustmentResult data, int season, int betMode )
	{
		gameObject.SetActive(true);
		ILSSingleton< ILSCtrlManager >.inst.SetCollider( gameObject );

		// 조정 내역
		int iTourIdx			= ILSPanelMatchTournament.mCurTourIdx;


		mBetMode				= betMode;
		mSeason					= season;
		// The title key uses the 1-based bet mode, so mode 0 reads betTypeName1.
		m_lblTitle.text			= ILSSingleton< ILSDataManager >.inst.GetString("label", string.Format("betTypeName{0}", mBetMode+1) );


		m_listTeam.DeleteAllItem();
		m_listTeam.BeginAdd();
		// One row per list.nCount entry, each named by its index and given the same bet mode.
		for( int i = 0; i < list.nCount; ++i )
		{
			GameObject newItem 		= m_listTeam.Adding( m_prefResult.gameObject );
			newItem.name			= string.Format("{0}", i);
			
			ILSCtrlItemAdjustmentResult item	= newItem.GetComponent<ILSCtrlItemAdjustmentResult>();
			item.SetAdjustmentResult( list.cTournamentMatchResult[i], betMode );		
		}
		m_listTeam.EndAdd();
		ILSGridController.ArrangeGrid( m_listTeam.m_grid );

		// The first two slots are shown along with their sum; for example, 100 and 250 give 350.
		// Every slot used here, up to param[13], must convert to int.
		int param2		= System.Convert.ToInt32( data.param[0] );
		int param3		= System.Convert.ToInt32( data.param[1] );

		m_lblContent1[0].text	= ILSGlobal.CoinString( param2 );
		m_lblContent1[1].text	= ILSGlobal.CoinString( param3 );
		m_lblContent1[2].text	= ILSGlobal.CoinString( param2 + param3 );

		// Slots 2 to 9 fill the eight m_lblContent2 labels in order.
		m_lblContent2[0].text	= ILSGlobal.CoinString( System.Convert.ToInt32( data.param[2] ) );
		m_lblContent2[1].text	= ILSGlobal.CoinString( System.Convert.ToInt32( data.param[3] ) );
		m_lblContent2[2].text	= ILSGlobal.CoinString( System.Convert.ToInt32( data.param[4] ) );
		m_lblContent2[3].text	= ILSGlobal.CoinString( System.Convert.ToInt32( data.param[5] ) );

		m_lblContent2[4].text	= ILSGlobal.CoinString( System.Convert.ToInt32( data.param[6] ) );
		m_lblContent2[5].text	= ILSGlobal.CoinString( System.Convert.ToInt32( data.param[7] ) );
		m_lblContent2[6].text	= ILSGlobal.CoinString( System.Convert.ToInt32( data.param[8] ) );
		m_lblContent2[7].text	= ILSGlobal.CoinString( System.Convert.ToInt32( data.param[9] ) );

		int iLineCount			= 0;
		
		switch( (eBetMode)mBetMode )
		{
		case eBetMode.betScoreRound4:
		case eBetMode.betScoreFinal:
			iLineCount			= 1;
			break;
		case eBetMode.betWinRound8:
			iLineCount			= 2;
			break;
		case eBetMode.betWinRound16:
			iLineCount			= 4;
			break;
		case eBetMode.betQuinella:
		case eBetMode.betWin:
			iLineCount			= 1;
			break;
		}

		for(int i = 0; i < 4; ++i)
		{
			m_objLine[i].SetActive( i < iLineCount ? true : false );
		}
		

		int winTeamIndex		= System.Convert.ToInt32( data.param[10] );
		int winBounus			= System.Convert.ToInt32( data.param[11] );
		int receiveBettingTicket= System.Convert.ToInt32( data.param[12] );
		tempMyReceiveBettingTicket= receiveBettingTicket;


		// A zero bonus shows the first adjustState string with dashes. Otherwise the result text
		// is formatted with the winning team index.
		if( winBounus == 0 )
		{
			m_lblContent3[0].text	= ILSSingleton< ILSDataManager >.inst.GetString( "adjustState" ,0 );//낙첨
			m_lblContent3[1].text	= "-";
			m_lblContent3[2].text	= "-";
		}
		else
		{
			m_lblContent3[0].text	= string.Format( ILSSingleton< ILSDataManager >.inst.GetString( "label", "myBetResult" ), winTeamIndex );
			m_lblContent3[1].text	= ILSGlobal.CoinString( winBounus );
			m_lblContent3[2].text	= ILSGlobal.CoinString( receiveBettingTicket );
		}

		int adjustmentState		= System.Convert.ToInt32( data.param[10] );//승리한팀id
		int receiveState		= System.Convert.ToInt32( data.param[13] );
		// A claim is possible only when slot 13 is 0 and slot 10 is non-zero. Values 3 and 0
		// enable the button; 3 and 1 do not.
		m_btnAdjustment.isEnabled= (receiveState == 0) && ( adjustmentState != 0 ) ? true : false;
	}

	void OnClickAdjustment()
	{
		if( ILSSingleton< ILSGameHubManager >.inst.GetWalletAddress() == string.Empty )
		{
			// Handle 0 routes the confirm back to OnPopupOK on this object.
			ILSSingleton< ILSCtrlManager >.inst.ActivePopup( 0, gameObject, ePopupType.Confirm, ILSSingleton< ILSDataManager >.inst.GetPopupMessage( "openWallet" ) );
		}
		else
		{		
			int iTabIndex	= ILSPanelMatchTournament.mCurTourIdx;

			// Tour index and bet mode are sent 1-based, so tab 0 with mode 2 sends 1 and 3.
			ILSSingleton< ILSWebServer >.inst.RequestWebServerTournamentAdjustmentRequest( mSeason, iTabIndex+1, mBetMode+1,
				ILSSingleton< ILSGameHubManager >.inst.GetWalletAddress() );

			if(tempMyReceiveBettingTicket > 0)
			{
				string clubName = ILSSingleton< ILSClubManager >.inst.GetClubName();
				string winBetMatchNumber = string.Format( "{0}", (iTabIndex+1) );
				string winBetType = string.Format( "{0}", (mBetMode+1) );
				string winTicket = tempMyReceiveBettingTicket.ToString();
				// The chat param is a comma-joined string of the key, club name, match number, bet
				// type and ticket count.
				string param = string.Format("boastBetWinning,{0},{1},{2},{3}", clubName, winBetMatchNumber, winBetType, winTicket);

				ILSSingleton< ILSWebServer >.inst.RequestWebServerSendChat( 0, eILSChatType.Boast, clubName, string.Empty, 0, string.Empty,  param);
			}
			
			// Disabled right after sending, before the completion reply, so a second click cannot
			// send again.
			m_btnAdjustment.isEnabled = false;
		}
	}


	void OnPopupOK( int handle )
	{
		if( handle == 0 )
		{
			// If opening the wallet still leaves no address, the wallet popup is shown when that
			// ctrl is an ILSCtrlPopupWallet.
			ILSSingleton< ILSGameHubManager >.inst.OpenPlayWallet();
			if( ILSSingleton< ILSGameHubManager >.inst.GetWalletAddress() == string.Empty )
			{
				ILSCtrlPopupWallet cPopup	= ILSSingleton< ILSCtrlManager >.inst.GetCtrl( eCtrl.PopupWallet ) as ILSCtrlPopupWallet;
				if( cPopup )	cPopup.SetPopup();
			}
		}
	}

	/// <summary>
	/// param is not read. The complete message is shown and the claim button stays disabled.
	/// </summary>
	public void OnReceiveAdjustmentComplete( int param )
	{
		ILSSingleton< ILSCtrlManager >.inst.ActiveMessage( ILSSingleton< ILSDataManager >.inst.GetClientMessage( "complete" ) );
		
		m_btnAdjustment.isEnabled	= false;
	}


}
