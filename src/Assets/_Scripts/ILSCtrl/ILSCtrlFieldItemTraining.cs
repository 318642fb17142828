/*
 * Shows one training-camp slot: the nation icon, then either a placeholder training text or the
 * stat changes from ILSGlobal.CalcTrainingAbility, plus a socket progress icon. Type 0 hides the
 * slot.
 */
using UnityEngine;
using System;

public class ILSCtrlFieldItemTraining : ILSCtrl
{
    public UISprite m_sprIcon;
    public UILabel m_lblStat;

    public ILSCtrlProgressIcon m_ctrlSokectIcon;

    public void SetData(int type, int ad, int pn, int socket, int playerCardType, int playerGrade)
    {
        if (m_lblStat != null)
            m_lblStat.text = string.Empty;

        if (type == 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);

            // Stats are written only when the looked-up entry has a nonzero ID; the icon is set
            // either way.
            sDataTraining trainingSlotInfo = ILSSingleton<ILSDataManager>.inst.GetTraingCamp(type);

            if (m_lblStat != null && trainingSlotInfo.iID != 0)
            {
                // When both ad and pn are 0, the slot shows the generic training string instead of
                // stats.
                if (ad == 0 && pn == 0)
                {
                    m_lblStat.text = ILSSingleton<ILSDataManager>.inst.GetString("player", "training");
                }
                else
                {
                    float[] m_fAbilityValue = new float[8];

                    for (Int32 row = 0; row < 8; row++)
                    {
                        m_fAbilityValue[row] = 0.0f;
                    }
                    ILSGlobal.CalcTrainingAbility(ref m_fAbilityValue, type, ad, pn, socket, playerCardType);
                    m_lblStat.text = string.Empty;
                    int count = 0;
                    // Every nonzero value is listed, negatives included: -2.5 keeps its own minus
                    // and 3 becomes +3.0.
                    for (int j = 0; j < 8; j++)
                    {
                        if (m_fAbilityValue[j] != 0.0f)
                        {
                            if (count != 0)
                            {
                                m_lblStat.text += "\n";
                            }
                            m_lblStat.text += ILSSingleton<ILSDataManager>.inst.GetString("ability", 10 + j) + " " + string.Format("{0}{1:F1}",
                                m_fAbilityValue[j] < 0.0f ? string.Empty : "+", m_fAbilityValue[j]);
                            ++count;
                        }
                    }
                }
            }
            // The sprite name is the entry's nation number as text.
            m_sprIcon.spriteName = string.Format("{0}", trainingSlotInfo.iNation);


            // Same socket rule as the other slot types: a positive player grade and a socket other
            // than -1.
            if (m_ctrlSokectIcon)
            {
                m_ctrlSokectIcon.gameObject.SetActive(false);
                if (playerGrade > 0 && socket != -1)
                {
                    m_ctrlSokectIcon.gameObject.SetActive(true);
                    m_ctrlSokectIcon.SetProgress(ILSGlobal.m_socketEnchanceMAX[playerGrade], socket);
                }
            }
        }
    }
}
