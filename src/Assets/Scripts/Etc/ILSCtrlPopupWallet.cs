/*
 * Edits a wallet address. The field is prefilled from the game hub manager, and apply stays
 * disabled until the text is cleared, pasted or typed. Verify rejects any character that is
 * unavailable, blank, or not an English letter or digit, showing client message 1; otherwise it
 * passes the text to CheckWalletAddress.
 */
using UnityEngine;

public class ILSCtrlPopupWallet : ILSCtrl
{
    public UIInput m_inpKey;
    public UIImageButton m_lblApply;

    public void OnClickExit()
    {
        transform.gameObject.SetActive(false);
        ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
    }

    void OnDisable()
    {
        // Clearing on disable means a reopened popup shows only what SetPopup loads.
        m_inpKey.text = string.Empty;
    }

    public void SetPopup()
    {
        m_inpKey.text = ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress();
        gameObject.SetActive(true);
        ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
        // Apply starts disabled, so the prefilled address cannot be applied until the text
        // changes.
        m_lblApply.isEnabled = false;
    }

    void OnClickClear()
    {
        m_inpKey.text = string.Empty;
        // Clear enables apply even though the field is now empty.
        m_lblApply.isEnabled = true;
    }

    void OnClickPaste()
    {
        m_inpKey.text = UniClipboard.GetText();
        m_lblApply.isEnabled = true;
    }

    public void OnChangeInput()
    {
        // Typing enables apply only while the field is non-empty.
        m_lblApply.isEnabled = (m_inpKey.text.Length > 0) ? true : false;
    }

    void OnClickVerify()
    {
        string str_key = m_inpKey.text;

        // An empty key skips the character checks and is still passed to CheckWalletAddress.
        if (str_key.Length > 0)
        {
            for (int i = 0; i < str_key.Length; i++)
            {
                char ch = str_key[i];

                // 사용할 수 없는 특수문자인 경우 리턴
                if (ILSGlobal.IsUnavailableChar(ch) || ILSGlobal.IsBlank(ch))
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(1));
                    return;
                }

                // 영어 또는 숫자가 아닌경우 리턴
                if (!ILSGlobal.IsEnglish(ch) && !ILSGlobal.IsNumeric(ch))
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(1));
                    return;
                }
            }
        }

        ILSSingleton<ILSGameHubManager>.inst.CheckWalletAddress(str_key);
    }
}
