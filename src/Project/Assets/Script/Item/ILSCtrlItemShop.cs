/*
 * Fills one shop entry. It instantiates the item's prefab once, then sets the title, the price
 * with an optional currency icon, the description and the purchase button label. A purchase
 * cooldown runs in the StartCoolTime coroutine, started by name so that StopCoroutine can find it.
 * OnDisable stops it and OnEnable restarts it while m_bBuyCool is set.
 */
using System;
using System.Collections;
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemShop : ILSCtrl
{
	public UILabel 				m_lblTitle;
	public UILabel 				m_lblDec1;
	public ILSButtonMessage		m_btnPurchase;
	public Transform			m_trmAttach;
	public Transform			m_trmPrefabRoot;
	
	public UILabel				m_lblPrice;
	public UISprite 			m_sprPriceIcon;
	
	// for Cool time
	bool						m_bBuyCool = false;
	/// <summary>
	/// This is the absolute Time.time at which the cooldown ends, where 0 means no cooldown is
	/// pending.
	/// </summary>
	float						m_fBuyCoolTime;

	void OnDisable()
	{
		if (m_bBuyCool) StopCoroutine("StartCoolTime");
	}
	
	protected override void OnEnable()
	{
		if (m_bBuyCool) StartCoroutine("StartCoolTime");
	}

    public void SetData(bool bBuyCool, float fBuyCool, sDataItem data, string szKeyPay, bool bEnable)
    {
        sDataShopItem sItem = ILSSingleton<ILSDataManager>.inst.GetShopItem(data.iID);

        // The prefab is added only while the attach point is empty, so later calls on the same row
        // keep the first prefab. The prefab is found by name among the children of
        // m_trmPrefabRoot.
        if (m_trmAttach.childCount == 0)
        {
            GameObject goItem = m_trmPrefabRoot.Find(sItem.szPrefab).gameObject;

            GameObject goInItem = NGUITools.AddChild(m_trmAttach.gameObject, goItem);
            goInItem.SetActive(true);
            goInItem.transform.parent = m_trmAttach;
            goInItem.transform.localPosition = Vector3.zero;
        }

        // nShopCategory is 1-based and m_category is 0-based.
        m_category = data.nShopCategory - 1;

        m_btnPurchase.parameter = data.iID;
        m_lblTitle.text	= ILSSingleton<ILSDataManager>.inst.GetString("item", data.szKeyName);

        float fPrice = data.iPrice;

        fPrice = data.iPriceTWD;

        // lblPrice
        if (szKeyPay == "SP" || szKeyPay == "TP" ||
            szKeyPay == "HP" || szKeyPay == "GP")
        {
            // The four in-game currencies show an integer price next to their icon.
            m_lblPrice.text = string.Format("{0:n0}", (int)fPrice);
            m_sprPriceIcon.spriteName = string.Format("Icon_Item_{0}", ILSSingleton<ILSDataManager>.inst.GetString("item", szKeyPay));
        }
        else
        {
            // For other pay keys, a zero price shows only the key's localized text. The icon is
            // cleared in both cases.
            if (fPrice == 0.0f)
            {
                m_lblPrice.text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("item", szKeyPay));
            }
            else
            {
                m_lblPrice.text = string.Format("{0:n0}{1}", (int)fPrice, ILSSingleton<ILSDataManager>.inst.GetString("item", szKeyPay));
                m_lblPrice.text = string.Format("TWD {0:n0}", (int)fPrice);
            }
            m_sprPriceIcon.spriteName = string.Empty;
        }

        m_lblDec1.text = ILSSingleton<ILSDataManager>.inst.GetString("item", data.szKeyDes1);

        // Desc1 없으면
        m_lblDec1.text = m_lblDec1.text == "_empty" ? string.Empty : m_lblDec1.text;

        bool bCoolTime = true;

        m_bBuyCool = bBuyCool;

        // A running countdown is stopped first so that only one instance runs. When fBuyCool is 0,
        // no cooldown is set. Otherwise the end time is now plus fBuyCool; for example, Time.time
        // 100 and fBuyCool 3600 give 3700. An inactive object starts the countdown later, from
        // OnEnable.
        if (m_bBuyCool)
        {
            // 초기화 시킴.
            StopCoroutine("StartCoolTime");

            bCoolTime = (fBuyCool == 0.0f) ? true : false;

            m_btnPurchase.gameObject.SetActive(true);
            if (bCoolTime)
            {
                m_fBuyCoolTime = 0.0f;
            }
            else
            {
                m_fBuyCoolTime = fBuyCool + Time.time;
            }

            if (gameObject.active)
            {
                StartCoroutine("StartCoolTime");
            }
        }

        // For a club name change, flag 1 hides the purchase button and flag -1 leaves it alone.
        if (data.szKeyType == "ChangeClubName")
        {
            if (ILSSingleton<ILSClubManager>.inst.GetChangeClubNameFlag() == -1)
            {
                // 로딩이 안된 상태
            }
            else if (ILSSingleton<ILSClubManager>.inst.GetChangeClubNameFlag() == 1)
            {
                // 구매가 불가능한 상태
                m_btnPurchase.gameObject.SetActive(false);
            }
        }

        if (data.szKeyType == "VIPPackage")
        {
            // The club level read from param[23] is compared with the package's G2. The button is
            // forced visible for this item type.
            int iLevel = System.Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo.param[23]);
            bCoolTime = (data.G2 <= iLevel) ? true : false;

            m_btnPurchase.gameObject.SetActive(true);
        }

        // The button label reads "purchased" when bEnable is false and "view" otherwise.
        if (bEnable == false)
        {
            UILabel text = m_btnPurchase.transform.Find("lblText").gameObject.GetComponent<UILabel>();
            text.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "purchased");
        }
        else
        {
            UILabel text = m_btnPurchase.transform.Find("lblText").gameObject.GetComponent<UILabel>();
            text.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "view");
        }
    }
	
	/// <summary>
	/// The countdown is restarted whenever a cooldown end time is still pending.
	/// </summary>
	protected override void UpdateControl()
	{
		if (m_fBuyCoolTime > 0.0f)
		{
			StartCoroutine("StartCoolTime");
		}		
	}

	/// <summary>
	/// Each frame, the remaining time is computed and shown as H:MM:SS, while the active sprite and
	/// collider stay off. For example, 3725.4 s shows "1:02:05". The hours aren't split into days.
	/// At zero, the button is restored to "view", the end time is cleared and the coroutine ends.
	/// </summary>
	public IEnumerator StartCoolTime()
	{
		
		// The button needs a child named lblText, a child named sprActive and a BoxCollider.
		UILabel lblText			= m_btnPurchase.transform.Find("lblText").gameObject.GetComponent<UILabel>();
		GameObject objActive	= m_btnPurchase.transform.Find("sprActive").gameObject;
		BoxCollider boxCollider	= m_btnPurchase.gameObject.GetComponent<BoxCollider>();
		
		while(true)
		{
			float fRemain = Math.Max(0.0f, m_fBuyCoolTime - Time.time);
			if (fRemain == 0.0f)
			{
				objActive.SetActive(true);
				boxCollider.enabled = true;
				
				lblText.text	= ILSSingleton<ILSDataManager>.inst.GetString("label", "view");
				
				m_fBuyCoolTime = 0.0f;

				yield break;
			}
			
			int iHour	= (int) (fRemain / (60.0f * 60.0f));
			int iRemain = (int) (fRemain % (60.0f * 60.0f));
			
			int iMin	= (int) (iRemain / 60.0f);
			int iSec	= (int) (iRemain % 60.0f);
			
			objActive.SetActive(false);
			boxCollider.enabled = false;
			
			lblText.text	= string.Format("{0}:{1:D2}:{2:D2}", iHour, iMin, iSec);
			
			yield return null;
		}
	}
}
