/*
 * Composes and sends a memo. SetPopup shows the popup, claims the input collider through the
 * control manager and sets up the recipient field. OnClickSend hands the recipient and body to the
 * web server, and OnSuccessSend closes the popup through OnClickExit. OnClickExit hides the object
 * and releases the collider, and OnDisable then empties both inputs so the next opening starts
 * blank.
 */
using UnityEngine;
using ilGateway.pub;

public class ILSCtrlPopupEMail : ILSCtrl 
{
	public UIInput m_inpClubName;
	public UIInput m_inpContents;
	
	void OnClickExit()
	{
		gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}
	
	void OnDisable()
	{
		m_inpClubName.text = string.Empty;
		m_inpContents.text = string.Empty;
	}
	
	public void SetPopup(int targetID, string targetName = "")
	{
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
		
		// A targetID of -1 leaves the recipient editable. 0 fills in a fixed label and locks the
		// field. Any other id shows targetName and locks the field, which is the path a reply
		// takes.
		if(targetID == -1)
		{
			m_inpClubName.gameObject.GetComponent<BoxCollider>().enabled = true;
		}
		else if(targetID == 0)
		{
			m_inpClubName.value = "모두에게";
			m_inpClubName.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		else
		{
			m_inpClubName.value = targetName;
			m_inpClubName.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
	}
	
	void OnClickSend()
	{
		// An empty body shows a prompt instead of sending, and the popup stays open.
		if(m_inpContents.value != string.Empty)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerSendMemo(m_inpClubName.value, m_inpContents.value);
		}
		else
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetString("label", "memoContent"));
		}
	}

	public void OnSuccessSend()
	{
		OnClickExit();
	}
}
