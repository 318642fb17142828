/*
 * Shows the bracket for one tournament. SetPopup sets the title, colour and trophy by index parity
 * and requests the match results, and OnSetList later fills up to 16 match slots.
 */
using UnityEngine;

public class ILSCtrlPopupTourVS : ILSCtrl
{
	public ILSCtrlItemTourVS[]	m_ctrlVSList;

	public UISprite[] m_sprTropy;
	public UILabel m_lblTitle;

	void OnClickExit()
	{
		this.transform.gameObject.SetActive(false);
	}

	public void SetPopup(int index)
	{
		this.gameObject.SetActive(true);

		// The request and the title key count from 1, so index 0 requests tournament 1 and uses
		// "tourName1".
		ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentMatchResultList(index + 1);

		if( index % 2 == 0 )
		{
			m_sprTropy[0].gameObject.SetActive(true);
			m_sprTropy[1].gameObject.SetActive(false);

			m_lblTitle.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("tourName{0}", (index + 1))));
			m_lblTitle.color = ILSSingleton<ILSColorManager>.inst.mTourNameColors[0];
		}
		else
		{
			m_sprTropy[0].gameObject.SetActive(false);
			m_sprTropy[1].gameObject.SetActive(true);

			m_lblTitle.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("tourName{0}", (index + 1))));
			m_lblTitle.color = ILSSingleton<ILSColorManager>.inst.mTourNameColors[1];
		}
	}

	public void OnSetList(CTournamentMatchResultList list)
	{
		// Every slot is disabled first and only the first nCount are filled, so a short list
		// leaves the rest blank; m_ctrlVSList needs 16 entries.
		for(int i = 0; i < 16; i++)
		{
			m_ctrlVSList[i].SetEnable(false);

			if (i < list.nCount) 
			{				
				m_ctrlVSList[i].SetData(i, list.cTournamentMatchResult[i]);

				// When a 16th result exists, both trophy sprites are hidden.
				if (i == 15)
				{
					m_sprTropy[0].gameObject.SetActive(false);
					m_sprTropy[1].gameObject.SetActive(false);
				}
			}
		}		
	}	
}
