/*
 * Plays the result of an equipment upgrade. SetPopup shows the popup, hides both result labels,
 * treats iUpgradeResult 0 as success and starts BeginEffectScene. The coroutine waits out the
 * start effect, shows the matching label and effect, and redraws the item from the cabinet entry.
 * It sends a boast chat for a success at level 10 or more, then after half a second shows the skip
 * control. OnClickExit is ignored until that control is visible; then it ends the result effects,
 * restores background music and hides the popup.
 */
using UnityEngine;
using System.Collections;
using System;

public class ILSCtrlPopupEquipUpgrade : ILSCtrl
{
	public ILSCtrlFieldItemEquip m_Equip;
	public Transform m_trmContent;
	public Transform m_trmSkip;
	public UILabel m_lblResultSuccess;
	public UILabel m_lblResultFail;

	private bool bSuccess;
	public ILSEffectUI effectStart;
	public ILSEffectUI[] effectResult;

	protected CCabinet m_cabinet;

	void OnClickExit()
	{
		if(!m_trmSkip.gameObject.active)
		{
			return;
		}

		// skip current effect..
		for (int i = 0; i < effectResult.Length; ++i) {
			effectResult[i].EndEffect();
		}
		
		ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.SetBGMEnable(true);
		gameObject.SetActive(false);
	}

	protected override void OnEnable()
	{
		ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.SetBGMEnable(false);
	}

	public void SetPopup(int type, int weartype, int grade, int level, int postype, CCabinet cabinet, int iUpgradeResult) 
	{
		gameObject.SetActive(true); 
		m_lblResultSuccess.gameObject.SetActive(false);
		m_lblResultFail.gameObject.SetActive(false);

		m_cabinet = cabinet;
		// Any nonzero result counts as a failure.
		bSuccess = (iUpgradeResult == 0) ? true : false;

		// The item is drawn first from the passed values, then redrawn from cabinet param slots 1
		// to 5 after the start effect.
		m_Equip.SetData(type, weartype, postype, grade, level, -1, 0);
		StartCoroutine("BeginEffectScene");
	}

	public IEnumerator BeginEffectScene() 
	{
		float fTime = 0.0f;
		m_trmSkip.gameObject.SetActive(false);

		// effect start!
		effectStart.PlayEffect();
		// Waits by adding each frame's deltaTime until the start effect's lifeTime has passed.
		while(fTime < effectStart.lifeTime) 
		{
			fTime += Time.deltaTime;
			yield return null;
		}
		effectStart.EndEffect();

		// effect result!
		if(bSuccess) 
		{
			m_lblResultSuccess.text = ILSSingleton<ILSDataManager>.inst.GetString("upgrade", "success");
			m_lblResultSuccess.gameObject.SetActive(true);
			// effectResult[0] is played on success and effectResult[1] on failure.
			effectResult[0].PlayEffect();

		}
		else 
		{
			m_lblResultFail.text = ILSSingleton<ILSDataManager>.inst.GetString("upgrade", "fail");
			m_lblResultFail.gameObject.SetActive(true);
			effectResult[1].PlayEffect();
		}
		// effect end..

		m_trmContent.gameObject.SetActive(true);

		// equip data
		int type		= Convert.ToInt32(m_cabinet.param[1]);
		int weartype	= Convert.ToInt32(m_cabinet.param[2]);
		int postype		= Convert.ToInt32(m_cabinet.param[3]);
		int grade		= Convert.ToInt32(m_cabinet.param[4]);
		int level		= Convert.ToInt32(m_cabinet.param[5]);
		int levelFail	= Convert.ToInt32(m_cabinet.param[6]);
		
		m_Equip.SetData(type, weartype, postype, grade, level, -1, 0);

		// 출력 & 서버에 정보 전송..
		if(bSuccess && level >= 10) 
		{
			string szCreateClub = ILSSingleton<ILSClubManager>.inst.GetClubName();
			string szType		= string.Format("{0}", type);
			string szGrade		= string.Format("{0}", grade);
			string szWeartype	= string.Format("{0}", weartype);
			string szPostype	= string.Format("{0}", postype);
			string szLevel		= string.Format("{0}", level);
			
			// The boast parameter here starts with "type1" and adds the level, unlike the reveal
			// popup's "type3".
			string szBoastParam = string.Format("type1,{0},{1},{2},{3},{4},{5}", szCreateClub, szType, szGrade, szPostype, szWeartype, szLevel);
			ILSSingleton<ILSWebServer>.inst.RequestWebServerSendChat(0, eILSChatType.Boast, ILSSingleton<ILSClubManager>.inst.GetClubName(), string.Empty, 0, string.Empty, szBoastParam);
		}

		fTime = 0f;
		while(fTime < 0.5f) 
		{
			fTime += Time.deltaTime;
			yield return null;
		}

		m_trmSkip.gameObject.SetActive(true);
		// The achievement is reported on both outcomes, once the skip control is shown.
		ILSSingleton<ILSGPGSManager>.inst.AchievementComplete(eILSGPGSAchievement.Achievement19);
	}
}
