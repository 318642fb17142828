/*
 * Emoticon picker for chat. A click sends the emoticon's code to the chatting popup and closes the
 * picker, and GetEmoticon maps a code number back to the label text of that icon.
 */
using UnityEngine;

public class ILSCtrlChatEmoticon : ILSCtrl
{
    //----< variables >----
    public Transform		m_rootIcons;

    //----< functions >----------------
    // Mono Function
    void Awake()
    {
    }

    void OnClickExit()
    {
        this.gameObject.SetActive(false);
    }

    void OnClickEmoticon(int idx)
    {
        Transform	tmp				= m_rootIcons.GetChild(idx).GetChild(0);
        UILabel		lbl				= tmp.gameObject.GetComponent<UILabel>();
        ILSCtrlPopupChatting	pChatting = (ILSCtrlPopupChatting)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupChatting);
        // The index is zero-based, but the code is "@" plus a two-digit one-based number; for
        // example, index 4 becomes "@05".
        pChatting.EmoticonSend(string.Format("@{0:D2}", idx+1));
        OnClickExit();
    }

    public string GetEmoticon(int idx)
    {
        // Takes the one-based number from the code, so only 1 through 36 are valid; anything else
        // returns an empty string.
        int iRealIdx			= idx-1;
        if(iRealIdx < 0 || iRealIdx > 35)
        {
            return string.Empty;
        }

        Transform	tmp				= m_rootIcons.GetChild(idx-1).GetChild(0);
        UILabel		lbl				= tmp.gameObject.GetComponent<UILabel>();
        string		str				= string.Format("{0}", lbl.text);

        return str;
    }
}
