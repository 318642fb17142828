/*
 * Shows a bingo event. SetPopup opens the popup and requests bingo info from the web server, and
 * SetPlayerList later fills in the content. SetPlayerList builds a field of player cards, marks
 * cells whose state is 1, shows overlays for fully marked lines, lists the line rewards and sets
 * the reward button. Cards are created only on the first SetPlayerList call; later calls only
 * refresh markers, overlays, the list and the button. Lines completed locally are compared with
 * lines the server reports in state 1 to decide whether a reward can be claimed.
 */
using UnityEngine;
using System;
using ILoveSoccer;


public class ILSCtrlPopupEventBingo : ILSCtrl
{
	public UILabel m_lblTitle;
	public ILSCtrlItemEventBingoReward m_pfItem;
	public ILSCtrlList m_ctrlView;
	public ILSCtrlField m_ctrlField;
	public UILabel m_lblCompleteCount;
	public UIButtonMessage m_btnReward;
    public GameObject[] m_objLines;

    /// <summary>
    /// Set after the first SetPlayerList builds the field; later calls reuse the existing children
    /// by index instead of adding more cards.
    /// </summary>
    bool bListInit;

	void Awake ()
	{
		m_pfItem.gameObject.SetActive(false);
	}

	void OnClickExit ()
	{
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
	}

	public void SetPopup ()
	{
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(this.gameObject);

        m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "eventBingo"); 

		// This call only sends the request; the popup's content is filled by SetPlayerList.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerBingoInfo();
	}

	public void SetPlayerList (CBingoPlayerList cBingoPlayerList, CBingoLineList cBingoLineList)
	{
        if (bListInit == false)
        {
            bListInit = true;

            for (int j = 0; j < cBingoPlayerList.nCount; j++)
            {
                CBingoPlayer pl = cBingoPlayerList.cBingoPlayer[j];

                int iPlayerID = Convert.ToInt32(pl.param[0]);
                int iState = Convert.ToInt32(pl.param[1]);

                GameObject _obj = m_ctrlField.AddItem(ILSSingleton<ILSCardManager>.inst.m_pfCardSlot.gameObject);
                // Attaching card j at slot j lets the refresh loop below find player j with
                // GetChild(j).
                m_ctrlField.Attach(_obj, j);
                _obj.SetActive(true);

                ILSCtrlCard card = _obj.GetComponent<ILSCtrlCard>();

                sDataPlayer player = ILSSingleton<ILSDataManager>.inst.GetPlayer(iPlayerID);

                // A CPlayer is assembled from static player data so the card can render. ID/10000
                // goes to param[5] and ID%10000 is the name key; for example, ID 30512 gives 3 and
                // 512.
                CPlayer cPlayer = new CPlayer();
                cPlayer.param[0] = string.Format("{0}", j);
                cPlayer.param[7] = ILSSingleton<ILSDataManager>.inst.GetString("player", (player.iID % 10000));
                cPlayer.param[3] = string.Format("{0}", player.iID);
                cPlayer.param[4] = string.Format("{0}", player.iType);
                cPlayer.param[10] = string.Format("{0}", 1);
                cPlayer.param[14] = string.Format("{0}", 1000);
                cPlayer.param[15] = string.Format("{0}", "332522345233121321");
                cPlayer.param[38] = string.Format("{0}", player.iPosition);
                cPlayer.param[5] = string.Format("{0}", (player.iID / 10000));
                cPlayer.param[9] = string.Format("{0}", player.iNation);
                cPlayer.param[35] = string.Format("{0}", player.iHeight);
                cPlayer.param[36] = string.Format("{0}", player.iWeight);
                cPlayer.param[40] = string.Format("{0}", player.iAttack);
                cPlayer.param[41] = string.Format("{0}", player.iDefense);
                cPlayer.param[42] = string.Format("{0}", player.iDribble);
                cPlayer.param[43] = string.Format("{0}", player.iPass);
                cPlayer.param[44] = string.Format("{0}", player.iStr);
                cPlayer.param[45] = string.Format("{0}", player.iTech);
                cPlayer.param[46] = string.Format("{0}", player.iTeam);
                cPlayer.param[47] = string.Format("{0}", player.iGoalKeeper);

                card.SetRollPosition(eILSRollPos.None);
    	        card.SetPlayerData(eDisplayCardType.Slot, cPlayer);
            }
        }

        int iCompleteCount = 0;
        // Tracks twelve lines, each as a count of its marked cells. All overlays are hidden first
        // so an overlay from an earlier call does not stay visible.
        int[] iLineComplete = new int[12];

        for (int i = 0; i < 12; i++)
        {
            iLineComplete[i] = 0;
            m_objLines[i].SetActive(false);
        }

        for (int j = 0; j < cBingoPlayerList.nCount; j++)
        {
            CBingoPlayer pl = cBingoPlayerList.cBingoPlayer[j];

            int iPlayerID = Convert.ToInt32(pl.param[0]);
            int iState = Convert.ToInt32(pl.param[1]);

            GameObject obj = m_ctrlField.GetChild(j).gameObject;
            ILSCtrlFieldItem ctrl = obj.gameObject.GetComponent<ILSCtrlFieldItem>();
            
            // The formation marker on each slot is visible only when its state is 1.
            ctrl.m_itemFormation.gameObject.SetActive(iState == 1 ? true : false);

            if (iState == 1)
            {
                // For a marked cell j, every line whose five-entry row in
                // ILSGlobal.m_bingoLineComplete contains j gets one more hit.
                for (int i = 0; i < 12; i++)
                {
                    for (int k = 0; k < 5; k++)
                    {
                        int iIndex = ILSGlobal.m_bingoLineComplete[i, k];

                        if (j == iIndex)
                        {
                            iLineComplete[i]++;
                        }
                    }
                }
            }
        }

        for (int i = 0; i < 12; i++)
        {
            // A line counts and shows its overlay only with five hits; with four of five, it stays
            // hidden.
            if (iLineComplete[i] == 5)
            {
                iCompleteCount++;
                m_objLines[i].SetActive(true);

            }
        }


		m_ctrlView.DeleteAllItem();
		m_ctrlView.BeginAdd();

        // Counts lines the server reports in state 1, separately from the locally computed
        // iCompleteCount.
        int iServerComplete = 0;

        for (int j = 0; j < cBingoLineList.nCount; j++)
		{
			GameObject item = m_ctrlView.Adding(m_pfItem.gameObject);
			item.name = string.Format("{0}", j);

            CBingoLine line = cBingoLineList.cBingoLine[j];

            int iIndex = Convert.ToInt32(line.param[0]);
            int iState = Convert.ToInt32(line.param[1]);
	
            if (iState == 1)
            {
                iServerComplete++;
            }

			ILSCtrlItemEventBingoReward ctrlItem = item.GetComponent<ILSCtrlItemEventBingoReward>();
			// Reward row j pairs with m_mapEventBingo[j] by position, so the data table needs at
			// least nCount entries in the same order.
			ctrlItem.SetData(ILSSingleton<ILSDataManager>.inst.m_mapEventBingo[j], iState == 1 ? true : false);
		}

		m_ctrlView.EndAdd();
		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);

        ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlField.m_grid, true);

        // The label shows one more than the server count, capped at 12. For example, 3 gives 4,
        // and 12 stays 12.
        int count = (iServerComplete + 1);

        // Enabled only when more lines are complete locally than on the server. For example, 5
        // against 4 enables it, and 4 against 4 does not.
        m_btnReward.GetComponent<UIImageButton>().isEnabled = (iCompleteCount > iServerComplete) ? true : false;
		string compCount = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "bingoLineComp"),
                                         Math.Min(12, count));

		m_lblCompleteCount.text = string.Format(
				"[{0}] {1}",
				compCount,
				ILSSingleton<ILSDataManager>.inst.GetString("label", "getReward")
		);
	}

    public void OnClickGetReward ()
    {
        // Disabled before the request so repeated taps send nothing more; only a later
        // SetPlayerList can enable it again.
        m_btnReward.GetComponent<UIImageButton>().isEnabled = false;
        ILSSingleton<ILSWebServer>.inst.RequestWebServerBingoLineComplete();
    }
}
