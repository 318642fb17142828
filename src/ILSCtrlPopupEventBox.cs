/*
 * Plays a reveal sequence for one received event reward. SetPopup passes the item to the
 * reward-item control, hides it, and starts BeginEffectScene. That coroutine runs an intro effect
 * for about one second, shows the content, then after about another second shows the skip text.
 * Background music is turned off on enable and back on at exit. Exit is ignored until the skip
 * text is visible, so the popup can close only after the sequence ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ILoveSoccer;


public class ILSCtrlPopupEventBox : ILSCtrl
{
	public Transform	m_trmContent;
	public Transform	m_trmSkipText;
	public ILSCtrlRewardItem m_ctrlRewardItem;
    public ILSEffectUI effectStart;
	
	private int cardGrade;
	public int TestGrade;
	
	protected override void OnEnable ()
	{
		ILSSingleton<ILSAudioManager>.inst.SetBGMEnable(false);
	}

	private void OnClickExit ()
	{
		// Returns early while the skip text is hidden, which covers roughly the first two seconds
		// of BeginEffectScene.
		if (!m_trmSkipText.gameObject.active) return;
		ILSSingleton<ILSAudioManager>.inst.SetBGMEnable(true);
		transform.gameObject.SetActive(false);
	}
	
	public void SetPopup(CReceiveItem cReceiveItem)
	{
		gameObject.SetActive(true);

        int iRewardID = System.Convert.ToInt32(cReceiveItem.param[0]);
        int iItemID = System.Convert.ToInt32(cReceiveItem.param[1]);
        int iPlayerID = System.Convert.ToInt32(cReceiveItem.param[2]);
        int iPlayerGrade = System.Convert.ToInt32(cReceiveItem.param[3]);
        int iPlayerType = System.Convert.ToInt32(cReceiveItem.param[4]);
        int iTicketType = System.Convert.ToInt32(cReceiveItem.param[5]);
        int iStack = System.Convert.ToInt32(cReceiveItem.param[6]);
        int iTotalStack = System.Convert.ToInt32(cReceiveItem.param[7]);
        int iRareCount = System.Convert.ToInt32(cReceiveItem.param[8]);

        // Reward ID 1 logs the total stack; any other ID logs the item details.
        if (iRewardID == 1)
        {
            string debugStr = string.Format("SP : {0}", iTotalStack);
            Debug.Log(debugStr);
        }
        else
        {
            string debugStr = string.Format("ItemID {0} : {1}, {2}, {3}, {4}, {5}", iRewardID, iItemID, iPlayerID, iPlayerGrade, iTicketType, iStack);
            Debug.Log(debugStr);
        }

		m_ctrlRewardItem.SetReceiveItem(eILSReceiveItemType.eEventReward, cReceiveItem);
		// Hidden right after being filled, so the reward appears only when BeginEffectScene shows
		// it after the intro effect.
		m_ctrlRewardItem.gameObject.SetActive(false);
		
		// Started by name, which lets the same string stop it.
		StartCoroutine("BeginEffectScene");
	}

    public void SetPopup(CReceiveItemList cReceiveItemList)
	{
        // Only the first entry is shown; the list must hold at least one item.
        CReceiveItem cReceiveItem = cReceiveItemList.cReceiveItem[0];

		SetPopup(cReceiveItem);
	}


    public IEnumerator BeginEffectScene()
    {
        float fTime = 0;

        m_trmContent.gameObject.SetActive(false);
        m_trmSkipText.gameObject.SetActive(false);
        effectStart.PlayEffect();

        // Waits about one second of frame time by adding Time.deltaTime once per frame.
        while (fTime < 1.0f)
        {
            fTime += Time.deltaTime;
            yield return null;
        }

        effectStart.EndEffect();

        m_ctrlRewardItem.gameObject.SetActive(true);
        m_trmContent.gameObject.SetActive(true);
		
        ILSSingleton<ILSAudioManager>.inst.PlayAudioClip (eILSAudioClip.GetEnd, 1, 1);
		
        string szClubName = ILSSingleton<ILSClubManager>.inst.GetClubName();
        szClubName = string.Format("[00fff0]{0}[-]", szClubName);
        int iGrade = cardGrade;
        string szGrade = string.Format("[ff3c00]{0}[-]", ILSGlobal.m_szGradeName[iGrade]);
		
		fTime = 0;        

        while (fTime < 1.0f)
        {
            fTime += Time.deltaTime;
            yield return null;
        }

        // Showing the skip text is what allows OnClickExit to close the popup.
        m_trmSkipText.gameObject.SetActive(true);

        yield break;
    }
}
