/*
 * Takes a coupon code typed by the player and sends it to the web server after checking each
 * character. SetPopup opens the popup with an empty field and claims the collider, and OnClickExit
 * closes it and releases the collider. OnSuccessConpon shows a notice and closes.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlPopupCoupon : ILSCtrl
{
	public UIInput m_inpCoupon;

	void OnClickExit()
	{
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}
	
	void OnDisable()
	{
		// The field is cleared on any deactivation so the next opening starts empty.
		m_inpCoupon.text = string.Empty;
	}

	public void SetPopup()
	{
		m_inpCoupon.text = string.Empty;
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
	}

	void OnClickApply()
	{
		string inputCouponNumber = m_inpCoupon.text;
		
		if(inputCouponNumber.Length <= 0)	// 입력값이 겁나 없을 때
		{
			Debug.Log(string.Format("CouponNumber is null"));
			return;
		}
		
		// Every character must pass all checks: not an unavailable character, not blank, and
		// English or numeric. For example AB12 is sent, while AB 12 stops at the space with client
		// message 1.
		for(int i = 0; i < inputCouponNumber.Length; ++i)	// 지원하지 않는 특수문자 체크부분
		{
			char inputChar = inputCouponNumber[i];
			if( (ILSGlobal.IsUnavailableChar(inputChar)) || (ILSGlobal.IsBlank(inputChar)) || (!ILSGlobal.IsEnglish(inputChar) && !ILSGlobal.IsNumeric(inputChar)) )
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(1));
				return;
			}
		}
		
		ILSSingleton<ILSWebServer>.inst.RequestWebServerReceiveCoupon(inputCouponNumber);
	}

	public void OnSuccessConpon()
	{
		// Shows the success notice and closes the popup through the same path as the exit button.
		ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("receiveMail"));
		OnClickExit();
	}
}
