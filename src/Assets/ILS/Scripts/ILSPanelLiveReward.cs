/*
 * Runs the post-match reward pick. On enable it resets the three reward slots and the buff popups.
 * The BeginReward coroutine then fills each slot from the first match result's params and waits
 * for a pick. The pick is made by hand, at random after a ten-second countdown, or at once in auto
 * mode. OnClickReward records the slot, counts the pick, sends it to the web server and starts
 * BeginEffectScene_Result, which waits on bSuccessResult. OnSeccessReceiveItem sets that flag
 * after filling the chosen slot and decides whether a second pick through OnClickOneMore is
 * offered. A failed receive leaves through the back button.
 */
using UnityEngine;
using System.Collections;
using ILoveSoccer;

public class ILSPanelLiveReward : ILSPanel
{
	public ILSCtrlRewardItem[] m_trmPreviewItem;
	public ILSCtrlRewardItem[] m_pfRewardItem;
	public ILSButtonMessage[] m_btnRewardBack;
	public Transform[] m_trmSelectAssistPanel;
	public UILabel m_lblSelect;
	public ILSButtonMessage m_btnOneMore;
	public ILSButtonMessage m_btnExit;
	public Material[] MaterialReward3D;

	/// <summary>
	/// Picks made since enable: 1 offers one more pick plus exit, 2 leaves only exit.
	/// </summary>
	protected int m_iCount;
	/// <summary>
	/// Chosen slot 0–2, or -1 until OnClickReward runs; OnSeccessReceiveItem indexes m_pfRewardItem
	/// with it.
	/// </summary>
	protected int m_iRewardIndex = -1;

	/// <summary>
	/// Cleared before each reward request and set by OnSeccessReceiveItem; both coroutines wait on
	/// it.
	/// </summary>
	private bool bSuccessResult = false;
	private static bool bClikced = false;

	private void OnClickExit()
	{
		ILSCtrlBackButton ctrlBack = (ILSCtrlBackButton)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.BackButton);
		ctrlBack.OnClickBack();
	}

	protected override void OnEnable()
	{
		base.OnEnable();

		ILSCtrlPopupChatting ctrlChatting = (ILSCtrlPopupChatting)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupChatting);
		if (ctrlChatting.gameObject.activeSelf == true) { ctrlChatting.OnClickExit(); }

		// Resets pick state so each enable starts again from a first pick.
		m_iRewardIndex = -1;
		m_iCount = 0;

		m_btnOneMore.gameObject.SetActive(false);
		m_btnExit.gameObject.SetActive(false);
		m_lblSelect.gameObject.SetActive(false);

		bClikced = false;

		// Every loop here assumes at least three entries in each slot array.
		for (int i = 0; i < 3; i++)
		{
			m_trmPreviewItem[i].gameObject.SetActive(false);
			m_pfRewardItem[i].gameObject.SetActive(false);
			m_btnRewardBack[i].gameObject.SetActive(false);
			m_trmSelectAssistPanel[i].gameObject.SetActive(false);
		}

		ILSCtrlPopupBuffDisplay popupBuff = (ILSCtrlPopupBuffDisplay)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupBuffDisplay);
		popupBuff.OnSetDisableAll();

		if (ILSClubManager.inst.IsEnableBuff(eILSBuffEventID.MatchResultSP))
		{
			popupBuff.SetPopupEventBuff(eILSBuffEventID.MatchResultSP, 0.0f);
		}

		var ret = ILSClubManager.inst.IsEnableAssosiationBuff_SP();
		if (ret != 0)
		{
			popupBuff.SetPopupAssosiationBuff(10001, ret, 0.3f);
		}

		// Started by name so that OnClickReward can stop it with StopCoroutine(string).
		StartCoroutine("BeginReward");
	}


	public IEnumerator BeginReward()
	{
		float fTime = 0.0f;
		ILSCtrlLoading ctrlLoading = (ILSCtrlLoading)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.Loading);
		ctrlLoading.LoadingCloseForce();

		for (int i = 0; i < 3; i++)
		{
			// Each slot reads four consecutive params from index 9: slot 0 uses 9–12, slot 1 uses
			// 13–16 and slot 2 uses 17–20. The second of the four is parsed as an int for the
			// preview, so it must be numeric.
			string szAssetID = ILSLiveManager.cMatchResultList.cMatchResult[0].param[9 + i * 4];
			string szUserID = ILSLiveManager.cMatchResultList.cMatchResult[0].param[10 + i * 4];
			string param8 = ILSLiveManager.cMatchResultList.cMatchResult[0].param[11 + i * 4];
			string param9 = ILSLiveManager.cMatchResultList.cMatchResult[0].param[12 + i * 4];

			m_trmPreviewItem[i].SetPreviewItem(System.Convert.ToInt32(szUserID), MaterialReward3D);

			CReceiveItem cReceiveItem = new CReceiveItem();
			cReceiveItem.param[0] = szAssetID;
			cReceiveItem.param[7] = param8;
			cReceiveItem.param[8] = param9;

			m_pfRewardItem[i].SetReceiveItem(eILSReceiveItemType.eMatchReward, cReceiveItem);
		}

		// In auto mode a slot is picked at once; Random.Range with ints excludes 3, so idx is 0, 1
		// or 2.
		if (ILSLiveManager.inst.IsAutoEnable() == true)
		{
			OnClickReward(Random.Range(0, 3));
		}
		else
		{
			Animation anim = gameObject.GetComponent<Animation>();
			anim.Play();
			
			// Waits for the animation to reveal the first card back and replays it every 3 seconds
			// until it does.
			while (m_btnRewardBack[0].gameObject.activeSelf == false)
			{
				fTime += Time.deltaTime;
				if (fTime > 3.0f)
				{
					anim.Play();
					fTime = 0.0f;
				}
				yield return null;
			}
		}

		if (ILSLiveManager.inst.IsAutoEnable() == true)
		{
			fTime = 0.0f;

			// Auto mode exits only after at least 3 seconds and after the reward reply has
			// arrived; if auto is turned off mid-wait, the coroutine ends without exiting.
			while (fTime < 3.0f || bSuccessResult == false)
            {
                if (ILSLiveManager.inst.IsAutoEnable() == false)
                    yield break;
                
				fTime += Time.deltaTime;
				yield return null;
			}

			OnClickExit();
		}
		else 
		{
			m_lblSelect.gameObject.SetActive(true);

			fTime = 0.0f;
			// The countdown label shows 9 down to 0 as fTime runs from 0 to 10; for example, at
			// 2.4 s it shows 9 - 2 = 7. When time runs out, a random slot is chosen.
			while (fTime < 10.0f)
			{
				m_lblSelect.text = string.Format("{0}.. ({1})", ILSDataManager.inst.GetString("label", "e32"), 9 - (int)fTime);
				fTime += Time.deltaTime;
				yield return null;
			}

			OnClickReward(Random.Range(0, 3));
		}

		yield break;
	}

	private void OnClickReward(int idx)
	{
		// Manual mode stops the countdown. In auto mode BeginReward is the caller and keeps
		// running to wait for the result.
		if (ILSLiveManager.inst.IsAutoEnable() == false)
		{
			StopCoroutine("BeginReward");
		}

		m_iRewardIndex = idx;
		m_lblSelect.gameObject.SetActive(false);
		for (int i = 0; i < 3; i++) { m_trmSelectAssistPanel[i].gameObject.SetActive(false); }
		m_iCount++;
		
		// Cleared before the request so that the waits block until this pick's reply.
		bSuccessResult = false;
		ILSWebServer.inst.RequestWebServerMatchReward(ILSLiveTeam.m_OpponentTeam.eMatchType, ILSLiveTeam.m_OpponentTeam.iClubID, m_iRewardIndex);
		StartCoroutine("BeginEffectScene_Result");
	}

	private void OnClickOneMore()
	{
		bClikced = false;
		m_lblSelect.gameObject.SetActive(true);
		m_btnOneMore.gameObject.SetActive(false);
		m_btnExit.gameObject.SetActive(false);

		// Reopens only the slots other than the last pick; the next OnClickReward raises m_iCount
		// to 2.
		for (int i = 0; i < 3; i++)
		{
			if (m_iRewardIndex != i)
			{
				m_btnRewardBack[i].gameObject.SetActive(true);
				m_trmSelectAssistPanel[i].gameObject.SetActive(true);
			}
		}

		m_lblSelect.text = string.Format("{0}", ILSDataManager.inst.GetString("label", "e32"));
	}

	private void OnClickPopupOneMore()
	{
		// Ignored in auto mode. Otherwise it opens a price popup, handing it this transform and
		// the method name OnClickOneMore to call back.
		if (ILSLiveManager.inst.IsAutoEnable() == true)
			return;

		ILSCtrlPopupPriceGP ctrlPopup = (ILSCtrlPopupPriceGP)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupPriceGP);
		if (ctrlPopup)
			ctrlPopup.SetPopup(transform, ILSDataManager.inst.GetString("label", "e124"), ILSDataManager.inst.GetString("label", "e125"), 10, "OnClickOneMore");
	}

	public void OnSeccessReceiveItem(CReceiveItemList cReceiveItemList)
	{
		// Requires m_iRewardIndex set by OnClickReward.
		m_pfRewardItem[m_iRewardIndex].gameObject.SetActive(true);

		// Every received item is applied to the chosen slot in turn.
		for (int i = 0; i < cReceiveItemList.nCount; i++)
		{
			m_pfRewardItem[m_iRewardIndex].SetReceiveItem(eILSReceiveItemType.eMatchReward, cReceiveItemList.cReceiveItem[i]);
		}

		// After the first pick both one-more and exit appear; after the second, only exit.
		if (m_iCount == 1)
		{
			m_btnOneMore.gameObject.SetActive(true);
			m_btnExit.gameObject.SetActive(true);
		}
		else if (m_iCount == 2)
		{
			m_btnOneMore.gameObject.SetActive(false);
			m_btnExit.gameObject.SetActive(true);
		}

		bSuccessResult = true;
	}

	public void OnFailedReceiveItem()
	{
		OnClickExit();
	}

	public IEnumerator BeginEffectScene_Result()
	{
		float fTime = 0.0f;

		// Hides all card backs so no further pick can be made while waiting.
		for (int i = 0; i < 3; i++) { m_btnRewardBack[i].gameObject.SetActive(false); }

		while (bSuccessResult == false) { yield return null; }
		// The sound plays once the reply arrives and is followed by a one-second hold.
		ILSSingleton<ILSAudioManager>.inst.PlayAudioClip(eILSAudioClip.GetEnd, 1.0f, 1.0f);
		while (fTime < 1.0f) { fTime += Time.deltaTime; yield return null; }

		yield break;
	}
}
