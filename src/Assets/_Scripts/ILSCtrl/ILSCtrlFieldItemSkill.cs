/*
 * Shows one player skill: icon, grade, localized name, the positive stat bonuses from
 * ILSGlobal.CalcSkillAbility, and a socket progress icon. Skill ID 0 hides the slot and shows the
 * disable marker instead.
 */
using UnityEngine;
using System;

public class ILSCtrlFieldItemSkill : ILSCtrl
{
    public UISprite m_sprIcon;
    public UILabel m_lblTitle;
    public UILabel m_lblGrade;
    public UILabel m_lblStat;

    public Transform m_trmDisable;
    public ILSCtrlProgressIcon m_ctrlSokectIcon;

    public void SetData(int skillID, int level, int socket, int playerCardType, int playerGrade)
    {
        // Text is cleared first so a reused slot never keeps an earlier skill's lines, even when
        // hidden.
        if (m_lblTitle != null)
            m_lblTitle.text = string.Empty;

        if (m_lblStat != null)
            m_lblStat.text = string.Empty;

        if (skillID == 0)
        {
            gameObject.SetActive(false);
            if (m_trmDisable != null)
                m_trmDisable.gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(true);
            if (m_trmDisable != null)
                m_trmDisable.gameObject.SetActive(false);

            sDataPlayerSkill skillInfo = ILSSingleton<ILSDataManager>.inst.GetPlayerSkill(skillID);
            // The icon group is the skill ID divided by 100, plus 1, e.g. ID 215 gives
            // iconSet_skill3.
            m_sprIcon.spriteName = string.Format("iconSet_skill{0}", skillInfo.iID / 100 + 1);

            if (m_lblGrade != null)
            {
                // Level indexes the grade names directly and the colours at level - 1, so it must
                // be at least 1.
                m_lblGrade.text = ILSGlobal.m_szGradeName[level];
                m_lblGrade.color = ILSSingleton<ILSCardManager>.inst.m_GradeColor[level - 1];
            }

            if (m_lblTitle != null)
            {
                m_lblTitle.text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("skill", skillInfo.szName));
            }

            if (m_lblStat != null)
            {
                float[] m_fAbilityValue = new float[8];

                for (Int32 row = 0; row < 8; row++)
                {
                    m_fAbilityValue[row] = 0.0f;
                }

                ILSGlobal.CalcSkillAbility(ref m_fAbilityValue, skillID, level, socket, playerCardType);
                int count = 0;
                // Only values above zero are listed, one per line with a plus sign, named by
                // ability string 10 + index.
                for (int i = 0; i < 8; i++)
                {
                    if (m_fAbilityValue[i] != 0.0f && m_fAbilityValue[i] > 0.0f)
                    {
                        if (count != 0)
                        {
                            m_lblStat.text += "\n";
                        }

                        m_lblStat.text += ILSSingleton<ILSDataManager>.inst.GetString("ability", 10 + i) + " " + string.Format("{0}{1:F1}", m_fAbilityValue[i] < 0.0f ? string.Empty : "+", m_fAbilityValue[i]);
                        ++count;
                    }
                }
            }

            // The socket icon appears only for a positive player grade and a socket other than -1.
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
