using UnityEngine;
using System;
using Facebook.MiniJSON;
using System.Collections.Generic;

public class ILSCtrlPopupShopDesc : ILSCtrl
{
	public Transform m_trmItemCount;

	public UILabel m_lblTitle;
	public UILabel m_lblPrice;
	public UILabel m_lblContent1;
	public UILabel m_lblContent2;
	public UIImageButton m_btnBuy;
	public UILabel m_lblVIPPoint;
	public UILabel m_lblDesc;

	public UILabel m_lblCaution;	// 경고
	public UILabel m_lblDisable;

	// data
	int m_nSelectedIndex;
	bool m_bEnable = false;
	bool m_bEventProgress = false;

	// 구매개수
	int m_nItemCount = 1;

	// 구매 수단
	string m_szKeyPay = string.Empty;

	// 구글인앱 청구 데이타
	protected string m_szGPTicket = string.Empty;
	protected string m_szOrderId = string.Empty;
	protected string m_szPurchaseData = string.Empty;
	protected string m_szSignature = string.Empty;

	#region
	void OnClickExit()
	{
		transform.gameObject.SetActive( false );

		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
	}

	public void OnClickItemCount( int idx )
	{
		m_nItemCount = idx;
		
		
		sDataItem data = ILSSingleton<ILSDataManager>.inst.GetItem( m_nSelectedIndex );
		
		SetPopupData( data );
	}

	void OnClickBuy()
	{
		sDataItem data = ILSSingleton<ILSDataManager>.inst.GetItem( m_nSelectedIndex );

		if ( data.szKeyType == "card" || data.szKeyType == "herocard" )
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerBuyPlayerCard( m_nSelectedIndex, m_nItemCount );
		}
		else
		if ( data.szKeyType == "equip" || data.szKeyType == "magicequip" || data.szKeyType == "rareequip" )
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerBuyEquipment( m_nSelectedIndex, m_nItemCount );
		}
		else
		if ( data.szKeyType == "SP" )
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerBuySP( m_nSelectedIndex );
		}		
		else if ( data.szKeyType == "GP" || 
			data.szKeyType == "Package" || 
			data.szKeyType == "VIPPackage" || 
			data.szKeyType == "Subscription" || 
			data.szKeyType == "RandomBox" )
		{
			// Check restricted version
			if ( ILSSingleton<ILSDataManager>.inst.Build_IsRestrictedVersion == false )
			{
				// VIP 패키지인 경우 VIP 레벨 체크
				if ( data.szKeyType == "VIPPackage" )
				{
					int iCurLevel = Convert.ToInt32( ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo.param[23] );
					bool bEnable = data.G2 <= iCurLevel ? true : false;
					
					if ( !bEnable )
					{
						ILSSingleton<ILSCtrlManager>.inst.ActiveMessage( ILSSingleton<ILSDataManager>.inst.GetClientMessage("vipLow") );
						
						return;
					}
				}

				ILSSingleton<ILSWebServer>.inst.RequestWebServerGPTicket( m_nSelectedIndex );
			}
			else
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage( ILSSingleton<ILSDataManager>.inst.GetClientMessage("restrictedNation") );
			}

			m_btnBuy.isEnabled = false;
		}

		else if ( data.szKeyType == "TrophyExchange" || data.szKeyType == "SocketExpansion" )
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerBuyETC( m_nSelectedIndex, m_nItemCount );
		}
		else if ( data.szKeyType == "expcard" || data.szKeyType == "jokercard" )
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerBuyETC( m_nSelectedIndex, m_nItemCount );
		}
		else
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerBuyETC( m_nSelectedIndex, m_nItemCount );
		}
	}

	public void OnSuccessBuy(int iResult, object kObject=null)
    {
		sDataItem data = ILSSingleton<ILSDataManager>.inst.GetItem( m_nSelectedIndex );

        if (data.iID != 0)
        {
            if (data.szKeyType == "card")
            {
                CPlayerList cLoadPlayerCardList = (CPlayerList)(kObject);
                ILSCtrlPopupCardGet ctrl = (ILSCtrlPopupCardGet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCardGet);
                ctrl.SetPopup(cLoadPlayerCardList);

                if (data.iID == 10004) //// 법인카드인 경우는 쇼핑몰 창 갱신
                {
                    ILSSingleton<ILSWebServer>.inst.RequestWebServerShopList();
                }
	
            }
            else if (data.szKeyType == "equip")
            {
                CCabinetList cLoadCabinetList = (CCabinetList)(kObject);
                ILSCtrlPopupEquipGet ctrl = (ILSCtrlPopupEquipGet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEquipGet);
                ctrl.SetPopup(cLoadCabinetList);

                if (data.iID == 10005) //// 법인카드인 경우는 쇼핑몰 창 갱신
                {
                    ILSSingleton<ILSWebServer>.inst.RequestWebServerShopList();
                }
	
            }
            else if (data.szKeyType == "SP")
            {
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(
                    string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("purchase"), ILSSingleton<ILSDataManager>.inst.GetString("item", data.szKeyName)));
            }
            else if (data.szKeyType == "GP")
            {
				m_szGPTicket = string.Empty;
				m_szOrderId = string.Empty;
				m_szPurchaseData = string.Empty;
				m_szSignature = string.Empty;

                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(
                    string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("purchase"), ILSSingleton<ILSDataManager>.inst.GetString("item", data.szKeyName)));
            }
            else if (data.szKeyType == "TrophyExchange")
            {
                CReceiveItemList list = (CReceiveItemList)kObject;
                ILSCtrlPopupEventBox popup = (ILSCtrlPopupEventBox)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEventBox3D);
                popup.SetPopup(list);
            }
            else
            {
                // 구매완료
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(
                    string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("purchase"), ILSSingleton<ILSDataManager>.inst.GetString("item", data.szKeyName)));

                if (data.iID == 40011) //40011  변경권
                {
                    ILSSingleton<ILSWebServer>.inst.RequestWebServerShopList();
                }
            }
        }
		
		if( ILSGlobal.mIsPurchaseRepair == true )
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("billingRecoveryComplete"));
			ILSGlobal.mIsPurchaseRepair = false ;
		}

#if UNITY_EDITOR == false
		if( data.szKeyPay == "WON" && ILSSingleton<ILSDataManager>.inst.Build_IsLiveServer )
		{
#if UNITY_ANDROID == true
			// AppsFlyer Event
			Dictionary<string,string> tDic = new Dictionary<string, string>();
			tDic.Add( "af_content_id", string.Format("{0}", data.iID) );
			tDic.Add( "af_revenue", string.Format("{0}", data.iPriceTWD) );
			ILSSingleton<ILSAppsFlyerManager>.inst.EventRegister( "af_purchase", tDic );
#endif

		}
#endif
	
		OnClickExit();
	}

	// 구글 인앱 청구
	public void SetGPTicket( CGPTicket cGPTicket )
	{
		int retCode = Convert.ToInt32( cGPTicket.param[ 0 ] );
		int packeageID = Convert.ToInt32( cGPTicket.param[ 2 ] );
        m_szGPTicket = cGPTicket.param[1]; 
		string _2id = ILSSingleton<ILSDataManager>.inst.GetSKU( packeageID );

		ILSSingleton<ILSAndroidManager>.inst.BuyGP( _2id, m_szGPTicket );
	}

	public void BuyGPResult( string szGPTicket, string szOrderId, string szPurchaseData, string szSignature )
	{
		m_szGPTicket = szGPTicket;
		m_szOrderId = szOrderId;
		m_szPurchaseData = szPurchaseData;
		m_szSignature = szSignature;
		
		ILSSingleton<ILSWebServer>.inst.RequestWebServerBuyGP( m_szGPTicket, m_szOrderId, m_szPurchaseData, m_szSignature );
	}	
	
	public void BuyGPIOSResult( string szGPTicket, string szOrderId, string szPurchaseData, string szSignature )
	{
		m_szGPTicket = szGPTicket;
		m_szOrderId = szOrderId;
		m_szPurchaseData = szPurchaseData;
		m_szSignature = szSignature;
		
		ILSSingleton<ILSWebServer>.inst.RequestWebServerBuyGPIOS( m_szGPTicket, m_szOrderId, m_szPurchaseData, m_szSignature );
	}

	public void BuyGPWelvatixResult( string szGPTicket, string szOrderId, string szPurchaseData, string szSignature )
	{
		string welvatixUid = ILSSingleton<ILSWelvatixManager>.inst.GetAccount();
		string playerId = ILSSingleton<ILSWelvatixManager>.inst.GetUserID();
		string iosCountryCode = ILSSingleton<ILSWelvatixManager>.inst.GetNationCode();

		m_szGPTicket = szGPTicket;
		m_szOrderId = szOrderId;
		m_szPurchaseData = szPurchaseData;
		m_szSignature = szSignature;
		
		ILSSingleton<ILSWebServer>.inst.RequestWebServerBuyGPWelvatix( welvatixUid, playerId, iosCountryCode, m_szGPTicket, m_szOrderId, m_szPurchaseData, m_szSignature );
	}

	public void SetPopup( int idx, string szKeyPay, int nCount, bool bEnable, bool bEventProgress )
	{
		gameObject.SetActive( true );
		
		ILSSingleton<ILSCtrlManager>.inst.SetCollider( gameObject );

		m_bEnable = bEnable;
		m_nSelectedIndex = idx;
		m_szKeyPay = szKeyPay;
		m_nItemCount = nCount;
		m_bEventProgress = bEventProgress;


		sDataItem data = ILSSingleton<ILSDataManager>.inst.GetItem( m_nSelectedIndex );

        ILSPanel.InitToggle(2);

		if ( m_szKeyPay != "FREE" && ( data.szKeyType == "card" || data.szKeyType == "equip" || data.szKeyType == "equip" || data.szKeyType == "MP"  || data.szKeyType == "CP" ) )
		{
			m_trmItemCount.gameObject.SetActive( true );
		}
		else
		{
			m_trmItemCount.gameObject.SetActive( false );
		}

		m_lblCaution.gameObject.SetActive( false );

		SetPopupData( data );		
	}

	void SetPopupData( sDataItem data )
	{
		m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString( "item", data.szKeyName );
		m_lblDesc.text = ILSSingleton<ILSDataManager>.inst.GetString( "shopitem", data.iID ); 

		string szMoney = ILSSingleton<ILSDataManager>.inst.GetString( "item", m_szKeyPay );

		float fPrice = data.iPrice * m_nItemCount;

		fPrice = data.iPriceTWD * m_nItemCount;

		// 상품 세팅 : 수량 단위 세팅
		if ( data.szKeyType == "card" || data.szKeyType == "equip" )
		{
			if ( m_szKeyPay == "GP" && m_nItemCount > 1 )
			{
				float fDiscount = ILSGlobal.m_shopDiscount[1];
				if ( m_nItemCount == 10 )
					fDiscount = ILSGlobal.m_shopDiscount[2];
				
				int nDiscountPrice = (int)(fPrice * fDiscount);
				fPrice -= nDiscountPrice;
			}
		}

		m_lblPrice.text = string.Format("{0:n0} {1}", fPrice, szMoney);
		

		m_lblContent2.text = m_lblVIPPoint.text = m_lblContent1.text = string.Empty;

		m_btnBuy.isEnabled = true;

		// 원화 페이지 
		if ( m_szKeyPay == "WON" )
		{
			if ( data.szKeyDes2 != string.Empty )
			{
				m_lblContent1.text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("item", "bonus") );
				m_lblContent2.text = string.Format("+{0:n0} {1}", data.G2, ILSSingleton<ILSDataManager>.inst.GetString("item", data.szKeyDes2) );
				if ( m_bEventProgress )
				{
					m_lblContent2.text = string.Format("[fa4521]EVENT[-]\n{0:n0}[fa4521]x3[-] = {1:n0} GP", data.G2, data.G2*3 );
				}

			}

			int packagePrice = data.iPrice; // price
			float packagePriceUSD = data.fPriceUSD;
			int packagePriceTWD = data.iPriceTWD;

			m_lblPrice.text = string.Format("{0:n0}{1}", (int)fPrice, ILSSingleton<ILSDataManager>.inst.GetString( "item", m_szKeyPay ) );
			m_lblPrice.text = string.Format("TWD {0:n0}", (int)fPrice );

			m_lblCaution.gameObject.SetActive( true );

			// VIP 패키지
			if ( data.szKeyType == "VIPPackage" )
			{
				int iCurLevel = Convert.ToInt32( ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo.param[23] );
				m_btnBuy.isEnabled = data.G2 <= iCurLevel ? true : false;
			}
		}
		else
		{
			// 필요한 GP or SP or TP or HP를 차감하고 남은 GP or SP or TP or HP
			int iPriceEx = 0;
			if ( m_szKeyPay == "GP"  )
			{
				iPriceEx = ILSSingleton<ILSClubManager>.inst.GetGP();
				m_lblVIPPoint.text = string.Format( ILSSingleton<ILSDataManager>.inst.GetString("shop", "getvippoint"), fPrice );

				if ( data.szKeyDes2 != string.Empty )
				{
					m_lblContent1.text = string.Format("{0}\n", ILSSingleton<ILSDataManager>.inst.GetString("item", "bonus") );
					m_lblContent2.text = string.Format("+{0:n0} {1}\n", data.G2, ILSSingleton<ILSDataManager>.inst.GetString("item", data.szKeyDes2) );
				}
			}
			else if ( m_szKeyPay == "SP" )
			{
				iPriceEx = ILSSingleton<ILSClubManager>.inst.GetSP();
			}
			else if ( m_szKeyPay == "TP" )
			{
				iPriceEx = ILSSingleton<ILSClubManager>.inst.GetTP();
			}
			else if ( m_szKeyPay == "HP" )
			{
				iPriceEx = ILSSingleton<ILSClubManager>.inst.GetHP();
			}

			// 단장명 변경권 구매 할수 없음.
			if ( data.iType == 61 )
			{
				if ( ILSSingleton<ILSClubManager>.inst.GetChangeClubNameFlag() != -1 )
				{
					// 구단명 변경 권한 가지고 있는 경우
					if ( ILSSingleton<ILSClubManager>.inst.GetChangeClubNameFlag() == 1 )
					{
						m_btnBuy.isEnabled = false;
					}
				}
			}

			if ( m_szKeyPay == "FREE" )
			{
				 m_lblPrice.text = string.Format("{0}", szMoney);
			}
			else
			{
				m_lblContent1.text += ILSSingleton<ILSDataManager>.inst.GetString( "shop", "beforemoney" );
				m_lblContent1.text += "\n";
				m_lblContent1.text += ILSSingleton<ILSDataManager>.inst.GetString( "shop", "postmoney" );
				m_lblContent2.text += string.Format("{0:n0} {1}", iPriceEx, szMoney);
				m_lblContent2.text += "\n";
				m_lblContent2.text += string.Format("{0}{1:n0}[-] {2}", iPriceEx - fPrice >= 0 ? "[ffffff]" : "[ff0000]", iPriceEx - fPrice, szMoney);
			}

			// 카드 구매 여부 체크
			if ( data.szKeyType == "card" )
			{
				if ( ILSSingleton<ILSClubManager>.inst.GetClubPlayerCardCount() + m_nItemCount > ILSSingleton<ILSClubManager>.inst.GetClubPlayerCardMaxCount() ) 
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage( ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage(eILSServerErrorMessage.BuyPlayerCard_PlayerCardFull) );
					m_btnBuy.isEnabled = false;
				}
			}
			else if ( data.szKeyType == "equip" )
			{
				if ( ILSSingleton<ILSClubManager>.inst.GetClubCabinetCount() + m_nItemCount > ILSSingleton<ILSClubManager>.inst.GetClubCabinetMaxCount() ) 
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage( ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage(eILSServerErrorMessage.BuyEquipment_CabinetFull) );
					m_btnBuy.isEnabled = false;
				}
			}
			else if ( data.szKeyType == "SlotExtent" )
			{
				int iPossibleCount = 14 - ILSSingleton<ILSClubManager>.inst.GetClubExpansionPlayerCardCount();

				if ( iPossibleCount <= 0 ) 
				{
					m_btnBuy.isEnabled = false;
					iPossibleCount = 0;
				}

				m_lblDesc.text = string.Format( ILSSingleton<ILSDataManager>.inst.GetString("shopitem", data.iID), iPossibleCount );
			}
			else if ( data.szKeyType == "CabientExtent" )
			{
				int iPossibleCount = 8 - ILSSingleton<ILSClubManager>.inst.GetClubExpansionCabinetCount();

				if ( iPossibleCount <= 0 ) 
				{
					m_btnBuy.isEnabled = false;
					iPossibleCount = 0;
				}
			
				m_lblDesc.text = string.Format( ILSSingleton<ILSDataManager>.inst.GetString("shopitem", data.iID), iPossibleCount );
			}

			// 1~999 사이 가능
			if ( data.szKeyType == "MP" )
			{
				if ( ILSSingleton<ILSClubManager>.inst.GetClubMatchPointCount() + m_nItemCount > 999 )
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage( ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage(eILSServerErrorMessage.BuyPlayerCard_PlayerCardFull) );
					m_btnBuy.isEnabled = false;
				}
			}
			else if ( data.szKeyType == "CP" )
			{
				if ( ILSSingleton<ILSClubManager>.inst.GetClubConditionPointCount() + m_nItemCount > 999 )
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage( ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage(eILSServerErrorMessage.BuyPlayerCard_PlayerCardFull) );
					m_btnBuy.isEnabled = false;
				}
			}

			// 상품 가격보다 적으면 구매 버튼 비활성화
			if ( iPriceEx < fPrice )
			{
				m_btnBuy.isEnabled = false;
			}
		}

		m_btnBuy.isEnabled = m_bEnable ? m_btnBuy.isEnabled : false;
		m_lblDisable.gameObject.SetActive( !m_bEnable );
	}
	#endregion
}
