/*
 * A colour palette popup for chat text. Awake tints the first child of each icon with the palette
 * entry at the same index. A pick passes that index to the chatting popup and closes this one.
 */
using UnityEngine;

public class ILSCtrlChatColorTable : ILSCtrl
{
    //----< variables >----
    public Transform		m_rootIcons;
    /// <summary>
    /// Must hold at least as many entries as m_rootIcons has children, or Awake indexes past the
    /// end.
    /// </summary>
    public Color[]			m_colorList;
    private UISprite[]		m_colorBox;

    //----< functions >----------------
    // Mono Function
    void Awake()
    {
        for(int i=0; i<m_rootIcons.childCount; ++i)
        {
            Transform	tmp			= m_rootIcons.GetChild(i).GetChild(0);
            UISprite	spr			= tmp.gameObject.GetComponent<UISprite>();

            spr.color = m_colorList[i];
        }
    }

    void OnClickExit()
    {
        this.gameObject.SetActive(false);
    }

    public void OnClickColorPick(int idx)
    {
        ILSCtrlPopupChatting		pChatting		= (ILSCtrlPopupChatting)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupChatting);
        // The index goes over unchanged, so it must match the chatting popup's own colour
        // numbering.
        pChatting.ChangeChatColor(idx);

        Debug.Log("OnClickColorPick");
        OnClickExit();
    }
}
