/*
 * Colours a slot's fit overlay translucent red below 100 percent and opaque blue at 100 or more.
 */
using UnityEngine;

public class ILSCtrlFieldItemFormation : ILSCtrl
{
    public UISprite m_sprBG;

    public void SetPercent(int percent)
    {
        if (percent < 100)
        {
            m_sprBG.color = new Color(1f, 0.2f, 0.2f, 0.3f);
        }
        else
        {
            m_sprBG.color = new Color(0f, 0.5f, 1f, 1f);
        }
    }
}
