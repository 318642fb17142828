/*
 * Lets the user pick one of their own player cards for a slot and sends it with the slot to the
 * auction register request. SetPopup stores the slot, opens the popup with a collider, sorts the
 * cards and starts OnSetList, which fills the list from ILSCardManager.m_listSorted. OnClickCard
 * records the pick, OnClickRegister sends it, and OnDisable empties the list.
 */
using UnityEngine;
using System;
using System.Collections;

public class ILSCtrlPopupPlayerList : ILSCtrl
{
	// view
	public ILSCtrlList m_ctrlView;

	protected int m_iSelectedSlot;
	/// <summary>
	/// -1 means no card is picked, and OnClickRegister returns without sending while it holds.
	/// </summary>
	protected int m_iSelectedItem = -1;


	#region
	void OnClickExit()
	{
		gameObject.SetActive(false);

		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
	}

	void OnDisable()
	{
		m_ctrlView.DeleteAllItem();
	}
	#endregion


	public void SetPopup( int nIndex )
	{
		m_iSelectedSlot = nIndex;

		this.gameObject.SetActive( true );
		
		ILSSingleton<ILSCtrlManager>.inst.SetCollider( this.gameObject );
		
		ILSSingleton<ILSCardManager>.inst.InitialSort();

		StartCoroutine(OnSetList());
	}

	public IEnumerator OnSetList()
	{
		if ( m_ctrlView.GetChildCount() > 0 )
		{
			m_ctrlView.DeleteAllItem();
			// After clearing old rows, waits one frame before adding the new ones.
			yield return null;
		}

		m_ctrlView.BeginAdd();
		for(int i = 0; i < ILSCardManager.m_listSorted.Count; ++i )
		{
			int pos = ILSCardManager.m_listSorted[i];
			
			CPlayer player = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[pos];
			int playerId = Convert.ToInt32(player.param[0]); // playerid
			int iHP = Convert.ToInt32(player.param[14]);	// hp

			// True here means skip: a player with HP under 1000, such as 999, is left out of the
			// list.
			bool bAdd = false;
			if (iHP < 1000)
			{
				bAdd = true;
			}

			// case registed on squad page
			foreach(var item in ILSSingleton<ILSDataManager>.inst.m_lisSquadList)
			{
				foreach(var v in item.Value.m_mPlayer)
				{
					if (v.Key == playerId)
					{
						// A player found in any squad list with a value under 999 is also skipped;
						// the break only leaves the inner loop.
						if (v.Value < 999)
						{
							bAdd = true;
							break;
						}
					}
				}
			}

			if (bAdd)
				continue;

			GameObject gob = m_ctrlView.Adding( ILSSingleton<ILSCardManager>.inst.m_pfCardList.gameObject );
			ILSCtrlCard card = gob.GetComponent<ILSCtrlCard>();
			card.SetPlayerData( eDisplayCardType.List, pos, this.gameObject, m_ctrlView );
			card.gameObject.SetActive(true);
		}

		m_ctrlView.EndAdd();

		ILoveSoccer.ILSGridController.ArrangeGrid( m_ctrlView.m_grid, true );
	}

	void OnClickCard()
	{
		ILSCheckboxOption kOption = m_ctrlView.m_checkbox.kSelected.GetComponent<ILSCheckboxOption>();
		// This ID is later used by OnClickRegister as an index into cPlayer.
		m_iSelectedItem = kOption.m_iID;
		
		Debug.Log(string.Format("OnClickCard: {0}", m_iSelectedItem));
	}

	void UpdateControls()
	{
		m_iSelectedItem = -1;

		if ( m_ctrlView.GetChildCount() == 0 )
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage( ILSSingleton<ILSDataManager>.inst.GetClientMessage(6) );
			OnClickExit();
		}
	}

	void OnClickRegister()
	{
		if ( m_iSelectedItem == -1 )
			return ;

		CPlayer player = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[m_iSelectedItem];
		int playerId = Convert.ToInt32(player.param[0]); // playerid

		ILSSingleton<ILSWebServer>.inst.RequestWebServerAuctionRegister( m_iSelectedSlot, playerId, (int)10000 );


	}

	public void OnSuccessRegister()
	{
		OnClickExit();
	}
}
