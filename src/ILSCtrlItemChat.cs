/*
 * Shows one chat line, and on click opens the chatting popup, passing the label's text and world
 * position to SetClubInfo. SetOutput names the object after the line count and turns a leading
 * slash code into a badge sprite. It then wraps the message in a hex color tag built from color32.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemChat : ILSCtrl
{
	public UILabel m_lblOutput;
	public UISprite m_sprEmoticon;
    private int nClampSize = 12;
    private int nChatMaxSize = 420;

	void OnClick()
	{
		ILSCtrlPopupChatting popChatting = (ILSCtrlPopupChatting)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupChatting);
		popChatting.SetClubInfo(m_lblOutput.text, m_lblOutput.transform.position);
	}

	public void SetOutput(uint nLineCount, string szMessage, Color32 color32, bool bLimit = false)
	{
		name = string.Format("{0}", nLineCount);

		// A message starting with "/" uses its second character as a badge code, with "9" picking
		// the GM badge. Those two characters are removed, so "/3hi" shows badge S3 and the text
		// "hi".
		if (szMessage.StartsWith("/"))
		{			
			string szEmoticon = szMessage.Substring(1, 1);
			
			if (m_sprEmoticon)
			{
				if (szEmoticon == "9")
				{
					m_sprEmoticon.spriteName = string.Format("Icon_BadgeGM1");
				}
				else
				{
					m_sprEmoticon.spriteName = string.Format("Icon_BadgeS{0}", szEmoticon);
				}
				
				m_sprEmoticon.gameObject.SetActive(true);
			}
			
			szMessage = szMessage.Remove(0, 2);
		}
		else
		{
			if (m_sprEmoticon)
			{
				m_sprEmoticon.gameObject.SetActive(false);
			}
		}
		
        m_lblOutput.text = string.Format("[{0}]{1}[-]", color32.r.ToString("X2") + color32.g.ToString("X2") + color32.b.ToString("X2"), szMessage);
	}
}
