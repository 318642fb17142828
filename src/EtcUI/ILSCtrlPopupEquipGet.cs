/*
 * Plays a reveal sequence for one or more newly obtained equipment items. The SetPopup overloads
 * take a single cabinet entry or a list, and SetPopupByCombine also records the source item type.
 * SetPopupData shows the popup and starts BeginEffectScene for m_cabinet. The coroutine plays one
 * effect per grade and shows the item. It then updates the cabinet count label, posts either a
 * boast chat or a local system chat line, and after half a second shows the skip text. OnClickExit
 * acts only once that text is visible: it either closes the popup and restores background music or
 * advances to the next list entry.
 */
using UnityEngine;
using System.Collections;
using System;
using ilGateway.pub;

public class ILSCtrlPopupEquipGet : ILSCtrl
{

	public ILSCtrlFieldItemEquip m_Equip;
	public UISprite m_sprCardBack1;
	public UISprite m_sprCardBack2;
	public UISprite m_sprCardRotate;
	public Transform m_trmContent;

	public UILabel m_lblCount;
	public Transform m_trmSkipText;
	public ILSEffectUI effectStart;
	public ILSEffectUI[] effectGrade;

	protected CCabinet m_cabinet;
	protected CCabinetList m_cabinetlist;
	/// <summary>
	/// Counts the entries still to show, including the current one; 1 means the last.
	/// </summary>
	private int		m_nOpenCount;
	private bool	bIsStart;
	private int		cardGrade;
	/// <summary>
	/// A nonzero value replaces the item grade as the number of grade effects played.
	/// </summary>
	public int 		TestGrade;

	private bool	bSkipEffect;

	void OnClickExit() 
	{
		// Clicks are ignored while the coroutine runs, because the skip text appears only at its
		// end.
		if(!m_trmSkipText.gameObject.active) 
		{
			return;
		}

		// to skip current effect.
		for (int i = 0; i < cardGrade; ++i) 
		{
			effectGrade[i].EndEffect();
		}

		// 가장 마지막 팝업이라면 팝업을 끔.
		if(m_nOpenCount == 1) 
		{
			ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.SetBGMEnable(true);
			gameObject.SetActive(false);
		} 
		else
		{
			// 다음 팝업을 셋해주~
			m_nOpenCount--;
			// With nCount 3, the count drops 3→2 to pick index 1 and then 2→1 to pick index 2, so
			// entries appear in list order.
			m_cabinet = m_cabinetlist.cCabinet[m_cabinetlist.nCount - m_nOpenCount];
			StartCoroutine("BeginEffectScene");
		}
	}

	protected override void OnEnable()
	{
		ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.SetBGMEnable(false);
	}

	/// <summary>
	/// -1 means there is no combine source. BeginEffectScene then boasts only for grade 5 and up.
	/// </summary>
	int m_srcItemType = -1;
	public void SetPopup(CCabinet cabinet, bool bSkipEnable) 
	{
		// A count of 1 makes the first exit close the popup, so m_cabinetlist is never indexed on
		// this path.
		m_nOpenCount = 1;
		m_srcItemType = -1;
		bSkipEffect = bSkipEnable;
		SetPopupData(cabinet);
	}

	public void SetPopup(CCabinetList cabinetlist) 
	{
		m_nOpenCount = cabinetlist.nCount;
		m_srcItemType = -1;
		// save cabinetlist
		m_cabinetlist = cabinetlist;
		// set to false
		bSkipEffect = false;

		// see first card
		SetPopupData(m_cabinetlist.cCabinet[0]);
		// begin effect
	}

	public void SetPopupByCombine(CCabinetList cabinetlist, int srcItemType)
	{
		m_nOpenCount = cabinetlist.nCount;
		m_srcItemType = srcItemType;
		// save cabinetlist
		m_cabinetlist = cabinetlist;
		// set to false
		bSkipEffect = false;
		
		// see first card
		SetPopupData(m_cabinetlist.cCabinet[0]);
		// begin effect
	}

	private void SetPopupData(CCabinet cabinet) 
	{
		gameObject.SetActive(true);
		m_Equip.gameObject.SetActive(false);
		m_cabinet = cabinet;
		bIsStart = true;
		StartCoroutine("BeginEffectScene");
	}

	public IEnumerator BeginEffectScene() 
	{
		float fTime = 0.0f;
		m_trmContent.gameObject.SetActive(false);

		m_trmSkipText.gameObject.SetActive(false);

		// equip data
		int type		= Convert.ToInt32(m_cabinet.param[1]);
		int weartype	= Convert.ToInt32(m_cabinet.param[2]);
		int postype		= Convert.ToInt32(m_cabinet.param[3]);
		int grade		= Convert.ToInt32(m_cabinet.param[4]);
		int level		= Convert.ToInt32(m_cabinet.param[5]);
		int levelFail	= Convert.ToInt32(m_cabinet.param[6]);

		// 회전 원상태 복귀...
		m_Equip.transform.parent.localRotation = Quaternion.Euler(Vector3.zero);
		m_Equip.SetData(type, weartype, postype, grade, level, -1, 0);

		// Card Ball Effect Sync.
		cardGrade = (TestGrade == 0) ? grade : TestGrade;

		// effect play1...
		for (int i = 0; i < cardGrade; ++i) {
			effectGrade[i].ReadyEffect();
		}

		m_sprCardRotate.transform.localScale = Vector3.one;
		m_sprCardRotate.gameObject.SetActive(true);
		iTweenEvent.GetEvent(m_sprCardRotate.gameObject, "ScaleFrom").Play();

		fTime = 0f;

		// effect play2..
		for (int i = 0; i < cardGrade; ++i) 
		{
			float effectTime = effectGrade[i].lifeTime;
			effectGrade[i].PlayEffect();

			// 갓 등급은 실패가 없어서 강제로 딜레이를 추가함.
			if(!bSkipEffect) 
			{
				// The wait for the last grade effect is forced to 1 second instead of its
				// lifeTime.
				if(cardGrade == i + 1) 
				{
					effectTime = 1.0f;
				}

				while(fTime < effectTime) 
				{
					fTime += Time.deltaTime;
					yield return null;
				}
			}
			// 동영상 연출 스킵
			else
			{
				// With skipping enabled, each grade effect waits only 0.2 seconds.
				while(fTime < 0.2f) 
				{
					fTime += Time.deltaTime;
					yield return null;
				}
			}

			fTime = 0f;
		}
		
		// set sound
		ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.PlayAudioClip(ILoveSoccer.eILSAudioClip.GetEnd, 1f, 1f);

		m_trmContent.gameObject.SetActive(true);

		m_Equip.gameObject.SetActive(true);
		m_sprCardRotate.gameObject.SetActive(false);
		iTweenEvent.GetEvent(m_Equip.transform.parent.gameObject, "CardScale").Play();

		// get position
		Color32 positionColors = (Color32)ILSSingleton<ILSCardManager>.inst.m_PositionColor[postype];
		// Builds a bracketed hex color tag from the position color, followed by the position enum
		// name and the closing "[-]".
		string cPos = string.Format("[{0}]{1}[-]", positionColors.r.ToString("X2") + positionColors.g.ToString("X2") + positionColors.b.ToString("X2"), (eILSPosition)postype);

		// Entries not yet revealed are subtracted from the club count; for example, 40 with three
		// pending shows 38. The count turns red within 10 of the maximum.
		int curCount = ILSSingleton<ILSClubManager>.inst.GetClubCabinetCount() - (m_nOpenCount - 1);
		int maxCount = ILSSingleton<ILSClubManager>.inst.GetClubCabinetMaxCount();
		string clrCount = (maxCount - curCount <= 10) ? "ff0000" : "ffffff";
		m_lblCount.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("getEquip", "count"), clrCount, curCount, maxCount);

		// 출력 & 서버에 정보 전송..
		string szCreateClub = ILSSingleton<ILSClubManager>.inst.GetClubName();
		string szType		= string.Format("{0}", type);
		string szGrade		= string.Format("{0}", grade);
		string szWeartype	= string.Format("{0}", weartype);
		string szPostype	= string.Format("{0}", postype);

		// A boast is sent with no combine source at grade 5 or more, or when a combine yields a
		// higher type than its source. Otherwise a local chat line is added.
		if( (m_srcItemType == -1 && grade >= 5) || 
			(m_srcItemType != -1 && m_srcItemType < type) ) 
		{
			string szBoastParam = string.Format("type3,{0},{1},{2},{3},{4}", szCreateClub, szType, szGrade, szPostype, szWeartype);
			ILSSingleton<ILSWebServer>.inst.RequestWebServerSendChat(0, eILSChatType.Boast, ILSSingleton<ILSClubManager>.inst.GetClubName(), string.Empty, 0, string.Empty, szBoastParam);
		} 
		else 
		{
			// print message to somewhere..
			Color32 itemTypeColors = (Color32)ILSSingleton<ILSColorManager>.inst.GetEquipItemTypeColors(type-1);
			szGrade = string.Format("[{0}][{1}] {2}[-]", itemTypeColors.r.ToString("X2") + itemTypeColors.g.ToString("X2") + itemTypeColors.b.ToString("X2"), ILSSingleton<ILSDataManager>.inst.GetString("label", "itemType"+type), ILSGlobal.m_szGradeName[grade]);
			szWeartype = string.Format("[e4ff00]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("item", ""+weartype));

			// Weartype 2 uses a message that leaves out the position.
			if(weartype != 2) 
			{
				ILSSingleton<ILSCtrlManager>.inst.AddSystemChatList(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("equipGet1"), szGrade, cPos, szWeartype));
			} 
			else 
			{
				ILSSingleton<ILSCtrlManager>.inst.AddSystemChatList(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("equipGet2"), szGrade, szWeartype));
			}
		}

		// These run on every reveal, including each entry of a list.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5013);
		ILSSingleton<ILSGPGSManager>.inst.AchievementComplete(eILSGPGSAchievement.Achievement18);

		fTime = 0f;
		while(fTime < 0.5f) 
		{
			fTime += Time.deltaTime;
			yield return null;
		}
		// Showing the skip text is what lets OnClickExit act.
		m_trmSkipText.gameObject.SetActive(true);
	}
}
