/*
 * Confirms a GP purchase by showing the current GP, the balance after paying and the VIP points
 * earned. SetPopup fills the labels and stores the price, the caller's transform and a method
 * name. OnClickBuy checks GP again and, if there is enough, closes and sends that method to the
 * caller with true.
 */
using UnityEngine;

public class ILSCtrlPopupPriceGP : ILSCtrl
{
	public UILabel m_lblTitle;
	public UILabel m_lblDesc;
	public UILabel m_lblVIPPoint;
	public UILabel m_lblPriceGP;
	public UILabel m_lblContent1;
	public UILabel m_lblContent2;
	public UIImageButton m_btnBuy;

	Transform m_parent;
	int m_iPriceGP;
	/// <summary>
	/// Name of the method called on m_parent via SendMessage when the purchase goes ahead.
	/// </summary>
	string m_fucnName;

	#region
	void OnClickExit()
	{
		transform.gameObject.SetActive(false);

		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
	}
	#endregion

	public void SetPopup( Transform parent, string szTitile, string szDesc, int iPriceGP, string funcName )
	{
		m_parent = parent;
		m_lblTitle.text = szTitile;
		m_lblDesc.text = szDesc;
		
		m_fucnName = funcName;
		int iGP = ILSSingleton<ILSClubManager>.inst.GetGP();
		string szMoney = ILSSingleton<ILSDataManager>.inst.GetString( "item", "GP" );

		m_lblContent2.text = m_lblContent1.text = string.Empty;

		m_lblContent1.text += ILSSingleton<ILSDataManager>.inst.GetString( "shop", "beforemoney" );
		m_lblContent1.text += "\n";
		m_lblContent1.text += ILSSingleton<ILSDataManager>.inst.GetString( "shop", "postmoney" );


		m_lblContent2.text += string.Format("{0:n0} {1}", iGP, szMoney);
		m_lblContent2.text += "\n";
		// The remaining balance is white when zero or more and red when negative: GP 5000 with
		// price 1200 shows 3,800 in white, and price 6000 shows -1,000 in red.
		m_lblContent2.text += string.Format("{0}{1:n0}[-] {2}", iGP - iPriceGP >= 0 ? "[ffffff]" : "[ff0000]", iGP - iPriceGP, szMoney);

		gameObject.SetActive(true);

		ILSSingleton<ILSCtrlManager>.inst.SetCollider( this.gameObject );
	

		m_iPriceGP = iPriceGP;
		m_lblPriceGP.text = string.Format("{0:n0} GP", iPriceGP);
		m_lblVIPPoint.text = string.Format( ILSSingleton<ILSDataManager>.inst.GetString("shop", "getvippoint"), iPriceGP );
	}

	public void OnClickBuy()
	{
		// GP is read at click time, not taken from SetPopup; if it is short, a confirm popup is
		// shown and this popup stays open.
		if ( ILSSingleton<ILSClubManager>.inst.GetGP() < m_iPriceGP )
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup( 
				101, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughGP") ); 
		}
		else
		{
	
			transform.gameObject.SetActive(false);
	
			ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
	
			
			m_parent.SendMessage( m_fucnName, true );
		}
	}
}
