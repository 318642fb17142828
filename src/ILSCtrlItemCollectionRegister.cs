/*
 * Shows a register row for one collection player and sends the registration on click.
 * SetRegisterData fills the progress marks and the reward title. It also stores the IDs that
 * OnClickRegister uses for the server request and the local progress change, so it must run before
 * a click.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemCollectionRegister : ILSCtrl
{
	public UILabel m_lblTitle;
	public ILSButtonMessage m_btnRegister;
	public UISprite[] m_sprProgress;

	private int m_playerLicenseBaseID;
	private int m_grade;
	private int m_playerID;

	private void Awake()
	{
		if (m_sprProgress.Length != 0)
		{
			m_sprProgress[5].gameObject.SetActive(false);
		}
	}

	public void SetRegisterData(int playerLicenseBaseID, int grade, int playerID, int rewardCount)
	{
		for (int i = 0; i <5; ++i)
		{
			// Marks 0 through grade are shown, so grade 2 lights the first three of five.
			m_sprProgress[i].gameObject.SetActive(grade >= i ? true : false);			
		}

		if (ILSDataManager.IsAlignRight())
		{
			// Right-aligned languages get the reward count placed before the text.
			m_lblTitle.text = string.Format("{1} HP : {0}", ILSSingleton<ILSDataManager>.inst.GetString("mail", "146"), rewardCount);
		}
		else
		{
			m_lblTitle.text = string.Format("{0} : {1} HP", ILSSingleton<ILSDataManager>.inst.GetString("mail", "146"), rewardCount);
		}

		UIImageButton ibtn = m_btnRegister.gameObject.GetComponent<UIImageButton>();
		// Registering is enabled only when the player ID is nonzero.
		ibtn.isEnabled = playerID != 0 ? true : false;

		m_playerLicenseBaseID = playerLicenseBaseID;
		m_grade = grade;
		m_playerID = playerID;
	}

	void OnClickRegister(int iLicenseBaseID)
	{
		Debug.Log(m_playerLicenseBaseID + ((10000 * (m_grade + 1))));
		// The stored player ID and base ID go to the server, and the stored grade goes to the
		// local progress record.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerCollectionPlayerRegister(m_playerID, m_playerLicenseBaseID);
		ILSSingleton<ILSIllustratedManager>.inst.ChangeProgress(m_playerLicenseBaseID, m_grade);
	}
}
