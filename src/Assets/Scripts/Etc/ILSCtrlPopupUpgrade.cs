/*
 * Grade upgrade popup for a hero card. SetPopup copies the target card, decides eligibility from
 * card type, grade, reinforce count and level, shows a preview of the upgraded card and the SP
 * price, and builds a reference table of requirements. OnClickUpgrade checks SP and equipped
 * state, then opens a confirm popup whose OK reaches OnPopupOK. That method sends the player's
 * param[0] to the server, and OnSuccessUpgrade shows the result and closes. SetPopup must run
 * first, because it stores m_targetIndex.
 */
using UnityEngine;

public class ILSCtrlPopupUpgrade : ILSCtrl
{
	
	public ILSCtrlCard m_srcCard;
	public ILSCtrlCard m_DestCard;

	public UILabel m_lblPrice;
	public UIImageButton m_btnApply;

	public GameObject m_pfItem = null;
	public ILSCtrlList m_ctrlView;

	int m_targetIndex = -1;
	/// <summary>
	/// When true, the price label shows the free text and the cost charged in OnClickUpgrade is
	/// zero.
	/// </summary>
	bool isFree = false;

	protected void Awake()
	{
		m_pfItem.gameObject.SetActive(false);
	}

	void OnClickExit()
	{
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}

	public void SetPopup(int targetIndex)
	{
		transform.gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
		
		m_srcCard.CopyPlayerData(eDisplayCardType.Detail, targetIndex);
		m_targetIndex = targetIndex;

		int curGrade = m_srcCard.GetGrade();
		int curLevel = m_srcCard.GetLevel();
		int curReinforce = m_srcCard.GetReinforce();

		m_DestCard.gameObject.SetActive(false);
		m_btnApply.isEnabled = false;

		bool bIsEnableUpgrade = true;

		//Grade check : S&SS only
		if (m_srcCard.GetCardType() != eILSCardType.Hero || curGrade < 4 || 5 < curGrade )
		{
			bIsEnableUpgrade = false;
		}

		//Reinforce check
		int iSearchPriceIndex = ILSGlobal.m_heroUpgradeEnhanceCount[0];
		if (curReinforce < iSearchPriceIndex)
		{
			bIsEnableUpgrade = false;
		}
		
		//Price Check
		int iPriceIndex = 0;
		// The price tier is the last index whose threshold is at or below the reinforce count; the
		// loop stops at the first larger threshold. With thresholds 20, 25, 30 and reinforce 27,
		// the tier is 1.
		for (int i = 0; i < (int)eHeroUpgardeSearchPriceType.Count; i++)
		{
			iSearchPriceIndex = ILSGlobal.m_heroUpgradeEnhanceCount[i];
			if (curReinforce >= iSearchPriceIndex)
			{
				iPriceIndex = i;
			}
			else
			{
				break;
			}
		}

		// The required level is grade × 20 plus the tier's threshold. For example, grade 5 at
		// threshold 25 needs level 125.
		int NeedLevel = ( curGrade * 2 * 10 ) + ILSGlobal.m_heroUpgradeEnhanceCount[iPriceIndex];

		if( curLevel < NeedLevel )
		{
			bIsEnableUpgrade = false;
		}

		if (bIsEnableUpgrade)
		{
			m_btnApply.isEnabled = true;
			m_DestCard.gameObject.SetActive(true);
			m_DestCard.CopyPlayerData(eDisplayCardType.Detail, targetIndex);
			// The preview card shows the next grade at the selected tier.
			m_DestCard.SetVirtualPlayer(m_srcCard.GetGrade() + 1, iPriceIndex, eVirtualCardType.HeroUpgrade);
		}

		if (isFree)
		{
			m_lblPrice.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "freeLimited");
		}
		else
		{
			// The price is looked up by the current grade.
			m_lblPrice.text = string.Format("{0:n0}", ILSGlobal.m_heroUpgradeSP[m_srcCard.GetGrade()]);
		}

		m_ctrlView.DeleteAllItem();
		m_ctrlView.BeginAdd();
		int count = 0;

		// A to S rows, Count - 2 of them. Row i shows reinforce 20 + 5i to 24 + 5i, with the last
		// row as a single value, and required level 100 + 5i.
		for (int i = 0; i < (int)eHeroUpgardeSearchPriceType.Count - 2; i++)
		{
			GameObject clone = m_ctrlView.Adding(m_pfItem.gameObject);
			clone.name = string.Format("{0}", count);

			UILabel lblGrade = clone.transform.Find("lblGrade").gameObject.GetComponent<UILabel>();
			UILabel lblReinforce = clone.transform.Find("lblReinforce").gameObject.GetComponent<UILabel>();
			UILabel lblLevel = clone.transform.Find("lblLevel").gameObject.GetComponent<UILabel>();
			UILabel lblAfterGrade = clone.transform.Find("lblAfterGrade").gameObject.GetComponent<UILabel>();
			UILabel lblAfterReinforce = clone.transform.Find("lblAfterReinforce").gameObject.GetComponent<UILabel>();
			UILabel lblAfterLevel = clone.transform.Find("lblAfterLevel").gameObject.GetComponent<UILabel>();

			lblGrade.color = ILSSingleton<ILSCardManager>.inst.m_GradeColor[(int)eILSPlayerGrade.A];
			lblGrade.text = "A";
			if (i != ((int)eHeroUpgardeSearchPriceType.Count - 2 - 1))
			{
				lblReinforce.text = string.Format("{0} ~ {1}", 20 + (i * 5), 24 + (i * 5));
			}
			else
			{
				lblReinforce.text = string.Format("{0}", 20 + (i * 5));
			}

			lblLevel.text = string.Format("{0}", 100 + (i * 5));
			lblAfterGrade.text = string.Format("S");
			lblAfterGrade.color = ILSSingleton<ILSCardManager>.inst.m_GradeColor[(int)eILSPlayerGrade.S];
			lblAfterReinforce.text = string.Format("{0}", i);
			lblAfterLevel.text = string.Format("{0}", 100 + i);

			count++;
		}

		// S to SS rows, Count of them, following the same reinforce pattern, with required level
		// 120 + 5i.
		for (int i = 0; i < (int)eHeroUpgardeSearchPriceType.Count; i++)
		{
			GameObject clone = m_ctrlView.Adding(m_pfItem.gameObject);
			clone.name = string.Format("{0}", count);

			UILabel lblGrade = clone.transform.Find("lblGrade").gameObject.GetComponent<UILabel>();
			UILabel lblReinforce = clone.transform.Find("lblReinforce").gameObject.GetComponent<UILabel>();
			UILabel lblLevel = clone.transform.Find("lblLevel").gameObject.GetComponent<UILabel>();			
			UILabel lblAfterGrade = clone.transform.Find("lblAfterGrade").gameObject.GetComponent<UILabel>();
			UILabel lblAfterReinforce = clone.transform.Find("lblAfterReinforce").gameObject.GetComponent<UILabel>();
			UILabel lblAfterLevel = clone.transform.Find("lblAfterLevel").gameObject.GetComponent<UILabel>();

			lblGrade.color = ILSSingleton<ILSCardManager>.inst.m_GradeColor[(int)eILSPlayerGrade.S];
			lblGrade.text = "S";
			if (i != ((int)eHeroUpgardeSearchPriceType.Count - 1))
			{
				lblReinforce.text = string.Format("{0} ~ {1}", 20 + (i * 5), 24 + (i * 5));
			}
			else
			{
				lblReinforce.text = string.Format("{0}", 20 + (i * 5));
			}

			lblLevel.text = string.Format("{0}", 120 + (i * 5));
			lblAfterGrade.text = string.Format("SS");
			lblAfterGrade.color = ILSSingleton<ILSCardManager>.inst.m_GradeColor[(int)eILSPlayerGrade.SS];
			lblAfterReinforce.text = string.Format("{0}", i);

			lblAfterLevel.text = string.Format("{0}", 120 + (i ) );

			count++;
		}

		m_ctrlView.EndAdd();
		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
	}

	void OnClickUpgrade()
	{
		int cost = isFree ? 0 : ILSGlobal.m_heroUpgradeSP[m_srcCard.GetGrade()];
		if (ILSSingleton<ILSClubManager>.inst.GetSP() < cost)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(102, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughSP"));
			return;
		}
		
		CPlayer target = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[m_targetIndex];
		// An equipped target stops here without the confirm popup.
		if (ILSGlobal.IsEquipped(target)) return;

		// Handle 0 with this gameObject routes the OK to OnPopupOK.
		ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("continue"));
	}

	void OnPopupOK(int handle)
	{
		if (handle == 0)
		{
			CPlayer target = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[m_targetIndex];
			// The player's param[0] is what the server receives to identify the card.
			int iIndex = System.Convert.ToInt32(target.param[0]);

			ILSSingleton<ILSWebServer>.inst.RequestWebServerHeroUpgrade(iIndex);
		}
	}

	public void OnSuccessUpgrade(CPlayer player)
	{
		m_DestCard.SetPlayerData(eDisplayCardType.Detail, player);
		ILSPanelPlayer.SetTargetCard(m_DestCard);
		OnClickExit();
	}
}
