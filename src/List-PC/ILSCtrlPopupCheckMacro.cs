/*
 * Shows a random two-digit number with a number pad; only typing the same two digits clears the
 * macro-check record and flag and closes the popup, and a wrong entry just clears the input for
 * another try.
 */
using UnityEngine;

using ILoveSoccer;

public class ILSCtrlPopupCheckMacro : ILSCtrl {

    public UILabel m_lblInput;
    public UILabel m_lblText;
    
    int m_iRandNumber = 0;

    public void SetPopup()
    {
        gameObject.SetActive(true);
        ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);

        // The integer form of Random.Range excludes its upper bound, so the number is 10 to 98.
        m_iRandNumber = Random.Range(10, 99);
        m_lblText.text = string.Format("{0}" , m_iRandNumber);
        m_lblInput.text = string.Empty;
    }

    void OnClickNumberPad(int index)
    {
        // Pad index -1 clears the input.
        if (index == -1)
        {
            m_lblInput.text = string.Empty;
        }
        else
        {
            m_lblInput.text += string.Format("{0}", index);
            // Checks once two digits are typed: with 42 shown, pressing 4 then 2 passes, while an
            // entry starting with 0, such as "07", can never match and is cleared.
            if (m_lblInput.text.Length >= 2)
            {
                int nText = System.Convert.ToInt32(m_lblInput.text);
                if (nText == m_iRandNumber)
                {
                    ILSSingleton<ILSDataManager>.inst.ClearCheckingMacroRecord();
                    ILSDataManager.m_bMacroChecking = false;
					this.gameObject.SetActive(false);
					ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
                }
                else
                {
                    m_lblInput.text = string.Empty;
                }
            }
        }
    }
}
