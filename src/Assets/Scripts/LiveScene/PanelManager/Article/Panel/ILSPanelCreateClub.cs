/*
 * Runs a club-creation wizard over the pages in m_trmPage, driven by the Next button. Page 0 takes
 * a club name: Next stays disabled until the server reports the name free through
 * OnDuplicateClubNameSuccess, and any edit disables it again. Page 1 picks starter set 1 and lays
 * out the starter ace cards. Page 2 is the last step. Pressing Next there resets the tutorial
 * progress and sends the create-club request with the chosen name and starter set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ILSPanelCreateClub : ILSPanel
{
	public UIInput m_inpClubName;
	public Transform[] m_trmCardPos;

	/// <summary>
	/// Zero means no starter set is chosen, and OnClickCreateClub refuses to send while it stays
	/// zero.
	/// </summary>
	protected int m_nStarterDeckSet;

	public Transform[] m_trmPage;
	private int m_curPage;
	/// <summary>
	/// Starts at -1 so that the first UpdatePage treats page 0 as a change and runs its setup.
	/// </summary>
	private int m_oldPage = -1;

	public UIImageButton m_btnNext;
	public UIImageButton m_btnComfirmName;
	public UILabel m_lblNextButton;

	void Start()
	{
		m_btnNext.isEnabled = true;
		m_btnComfirmName.isEnabled = false;

		// Only page 0 starts visible; UpdatePage shows later pages and hides the one before.
		for (int i = 0; i < m_trmPage.Length; i++) m_trmPage[i].gameObject.SetActive(false);
		m_trmPage[0].gameObject.SetActive(true);
	}

	private void OnClickNext()
	{
		m_curPage++;

		// Moving past page 2 never draws a page 3; it finishes the wizard instead.
		if (m_curPage == 3)
		{
			OnClickCheckOK();
			return;
		}
		else
		{
			UpdatePage();
		}
	}

	protected override void OnUpdatePanel()
	{
		UpdatePage();
	}

	private void UpdatePage()
	{
		// The guard stops repeated panel updates from running a page's setup again, so page 1 does
		// not add its cards a second time.
		if (m_curPage != m_oldPage)
		{
			// Page 0 is never shown from here; Start has already made it visible.
			if (m_curPage > 0) m_trmPage[m_curPage].gameObject.SetActive(true);
			if (m_oldPage > -1) m_trmPage[m_oldPage].gameObject.SetActive(false);
			m_oldPage = m_curPage;

			// Each page must contain a Background child with an lblContent child, or Find returns
			// null and this line throws.
			UILabel lblScript = m_trmPage[m_curPage].Find("Background").Find("lblContent").gameObject.GetComponent<UILabel>();

			if (m_curPage == 0)
			{
				// Next stays off on the name page until the duplicate-name check passes.
				m_btnNext.isEnabled = false;
				m_btnNext.gameObject.SetActive(true);

				SetToggle(13, 1);
				m_lblNextButton.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "Next");
			}
			else if (m_curPage == 1)
			{
				OnClickSet(1);
				InitToggle();

				List<sDataStarter> li = new List<sDataStarter>();
				li = ILSSingleton<ILSDataManager>.inst.GetStarterAceCard();
				// Card i goes under m_trmCardPos[i], so the starter list must not be longer than
				// that array.
				for (int i = 0; i < li.Count; i++)
				{
					sDataStarter data = li[i];
					int license = data.iLicense;
					// Integer division keeps the digits above the last four; a license of 123456
					// gives 12.
					int uniqueNo = license / 10000;
					string playerName = ILSGlobal.GetRealPlayerCardName(string.Empty, license);

					// The card is made a child of the panel and then moved under its slot, where
					// it is reset to 0.7 scale at the slot's origin.
					GameObject cardObj = NGUITools.AddChild(this.gameObject, ILSSingleton<ILSCardManager>.inst.m_pfCardDetail.gameObject);
					cardObj.SetActive(true);


					cardObj.transform.parent = m_trmCardPos[i];
					ILSCtrlCard ctrlcard = cardObj.GetComponent<ILSCtrlCard>();

					CPlayer cPlayer = new CPlayer();
					cPlayer.SetPlayerData(ILSSingleton<ILSClubManager>.inst.GetMyClubID(), ILSSingleton<ILSClubManager>.inst.GetClubName(), playerName, license, uniqueNo);
					ctrlcard.SetPlayerData(eDisplayCardType.Detail, cPlayer);

					cardObj.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
					cardObj.transform.localPosition = Vector3.zero;
					BoxCollider col = ctrlcard.gameObject.GetComponent<BoxCollider>();
					// The collider is turned off so the preview cards do not react to taps.
					col.enabled = false;
				}

				SetToggle(13, 2);
				m_lblNextButton.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "Next");
			}
			else if (m_curPage == 2 || m_curPage == 3)
			{
				SetToggle(13, 3);
				m_lblNextButton.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "e60");
			}
		}
	}

	void OnDisable()
	{
		// Expects at least six card slots, and clears the first child of each one so that
		// reopening the panel does not stack a second card in a slot.
		for (int i = 0; i < 6; ++i)
		{
			Transform cardPos = m_trmCardPos[i];
			if (cardPos.childCount != 0)
				NGUITools.DestroyImmediate(cardPos.GetChild(0).gameObject);
		}
	}

	public void OnClickCreateClub()
	{
		if (m_nStarterDeckSet == 0)
		{
			Debug.Log(string.Format("No Select Starter Deck"));
			return;
		}

		Debug.Log(string.Format("m_nStarterDeckSet: {0}", m_nStarterDeckSet));
		// 클럽이름 입력(string), 스타터덱번호 입력(int - 1;2;3) 서버로~
		string clubName = m_inpClubName.text;
		// An empty name stops here with only a log line; the request is not sent.
		if (clubName.Length <= 0)
		{
			Debug.Log(string.Format("ClubName is null"));
			return;
		}

		ILSSingleton<ILSWebServer>.inst.RequestWebServerCreateClub(clubName, m_nStarterDeckSet);
	}

	public void OnClickCheckDuplicate()
	{
		string clubName = m_inpClubName.text;
		if (!ILSGlobal.IsValidString(clubName, true, false))
			return;

		// The filtered name is written back into the input so the player sees what the filter
		// changed.
		string str = ILSSingleton<ILSDataManager>.inst.ChatFiltering(clubName);
		m_inpClubName.text = str;

		// If the filter changed anything, a message is shown and the duplicate check is not sent.
		if (str != clubName)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(1));
			return;
		}

		ILSSingleton<ILSWebServer>.inst.RequestWebServerDuplicateClubName(clubName);
	}

	public void OnClickSet(int idx)
	{
		Debug.Log(string.Format("m_nStarterDeckSet: {0}", idx));
		m_nStarterDeckSet = idx;
	}

	public void OnDuplicateClubNameSuccess(bool bIsSuccess)
	{
		if (bIsSuccess)
		{
			m_btnNext.isEnabled = true;
			m_btnComfirmName.isEnabled = false;
		}
	}

	public void OnChangeEditBox()
	{
		// Any edit means the name must be checked again, so confirm becomes available and Next is
		// locked.
		m_btnComfirmName.isEnabled = true;
		m_btnNext.isEnabled = false;
	}

	void OnClickCheckOK()
	{
		// Clears the first 21 tutorial stage entries and saves them before the club is created.
		for (int i = 0; i < 21; i++)
		{
			ILSSingleton<ILSTutorialManager>.inst.StageClear[i] = 0;
		}
		ILSSingleton<ILSDataManager>.inst.WritTutorialFile();

		OnClickCreateClub();
	}

	void OnClickCheckNO()
	{
		// The alternative path marks every tutorial stage as cleared instead of resetting them,
		// then creates the club the same way.
		ILSSingleton<ILSTutorialManager>.inst.MarkAllClear();
		
		OnClickCreateClub();
	}

	
}
