/*
 * Fills one collection entry for a player base ID. Five progress slots each show an overlay child,
 * tinted with the grade color, for every grade not yet registered. The count of such slots decides
 * whether the hidden or the visible layout is shown. The picture and uniform colors are filled
 * only in the visible case.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemCollectionItem : ILSCtrl
{
	public UILabel m_lbName;
	public UISprite m_sprEnable;
	public UISprite m_sprPicture;
	public UISprite m_sprNation;
	public UISprite m_sprUniform;
	public UISprite m_sprUniformCover;
	public GameObject[] m_sprProgress;
	public GameObject m_objHide;
	public GameObject m_objVisible;
	
	private void Awake()
	{
		// The sixth progress slot is switched off once at start, since SetCollectionItem touches
		// only the first five.
		m_sprProgress[5].SetActive(false);
	}

	public void SetCollectionItem(ILSCtrlList ctrlView, int licenseBaseID, bool[] registerProgress, bool bEnable)
	{
		// Player data is read at the base ID plus 10000, while the name string uses the base ID
		// itself.
		sDataPlayer data = ILSSingleton<ILSDataManager>.inst.GetPlayer(licenseBaseID + 10000);

		int iRemainCount = 0;

		for (int i = 0; i < 5; ++i)
		{
			if (registerProgress[i] == false)
				iRemainCount++;

			UISprite progress = m_sprProgress[i].transform.GetChild(0).gameObject.GetComponent<UISprite>();
			progress.gameObject.SetActive(!registerProgress[i]);
			progress.color = ILSSingleton<ILSCardManager>.inst.m_GradeColor[i];
		}
		
		m_lbName.text = ILSSingleton<ILSDataManager>.inst.GetString("player", licenseBaseID);
		
		// With all five grades registered, iRemainCount is 0 and m_objHide is shown instead of
		// m_objVisible.
		if (iRemainCount == 0)
		{
			m_objHide.gameObject.SetActive(true);
			m_objVisible.gameObject.SetActive(false);
		}
		else
		{
			m_objHide.gameObject.SetActive(false);
			m_objVisible.gameObject.SetActive(true);
			
			m_sprPicture.spriteName = string.Format("{0}", licenseBaseID);
			
			// If no sprite is named after the base ID, the picture falls back to sprite 10000.
			if (m_sprPicture.isValid == false)
			{
				m_sprPicture.spriteName = string.Format("{0}", 10000);
			}
			
			m_sprUniform.color = ILSSingleton<ILSCardManager>.inst.m_PositionColor[data.iPosition];
			m_sprUniformCover.color = ILSSingleton<ILSCardManager>.inst.m_PositionColor[data.iPosition];
		}		
		
		m_sprNation.spriteName = string.Format("{0}", data.iNation);
		
		ILSButtonMessage ilsBtnMessage = gameObject.GetComponent<ILSButtonMessage>();

		if (ilsBtnMessage != null)
		{
			ilsBtnMessage.parameter = licenseBaseID;
		}

		m_sprEnable.gameObject.SetActive(bEnable);
	}
}
