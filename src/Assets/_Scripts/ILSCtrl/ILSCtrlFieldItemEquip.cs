/*
 * Renders one equipped item on a player: grade and level labels, an optional coloured title and
 * stat list, icons chosen by wear type and item type, and a socket progress icon. SetData takes
 * plain numbers and looks up colours, localized strings and stat values through the card, colour
 * and data managers and ILSGlobal.CalcItemAbility. The title and stat labels are optional and are
 * filled only when assigned.
 */
using UnityEngine;
using System;

public class ILSCtrlFieldItemEquip : MonoBehaviour
{
    public UISprite m_sprIcon;
    public UISprite m_sprBack;
    public UILabel m_lblGrade;
    public UILabel m_lblLevel;
    public UILabel m_lblTitle;
    public UILabel m_lblAbility;
    public ILSCtrlProgressIcon m_ctrlSokectIcon;

    /// <summary>
    /// Icon names indexed by wear type, so itemWeartype must be 0, 1 or 2.
    /// </summary>
    protected string[] fileName = { "upper", "lower", "shoes" };

    public void SetData(int itemtype, int itemWeartype, int itemPostype, int itemGrade, int itemLevel, int socket, int playerGrade)
    {
        // A grade of 0 or less hides the item, but the socket block below still runs.
        if (itemGrade <= 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            // The grade name is indexed by grade but the colour by grade minus 1, so grade 1 uses
            // colour 0.
            m_lblGrade.text = ILSGlobal.m_szGradeName[itemGrade];
            m_lblGrade.color = ILSSingleton<ILSCardManager>.inst.m_GradeColor[itemGrade - 1];
            m_lblLevel.text = (itemLevel != 0) ? string.Format("+{0}", itemLevel) : string.Empty;

            if (m_lblTitle != null)
            {
                Color32 curColor = (Color32)ILSSingleton<ILSCardManager>.inst.m_PositionColor[itemPostype];

                // NGUI colour markup [RRGGBB]text[-]; a position colour of (255,128,0) gives
                // [FF8000] in front of the position enum name.
                string togglePosition = string.Format("[{0}]{1}[-]",
                    curColor.r.ToString("X2") + curColor.g.ToString("X2") + curColor.b.ToString("X2"), (eILSPosition)itemPostype);

                Color32 color = (Color32)ILSSingleton<ILSColorManager>.inst.GetEquipItemTypeColors(itemtype - 1);
                string overall = string.Format("[{0}][{1} {2}][-]", color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2"), ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("itemType{0}", itemtype)), ILSGlobal.m_szGradeName[itemGrade]);
                // The enhancement level is always drawn in red.
                string level = string.Format("[FF0000]+{0}[-]", itemLevel);
                // Wear type 2, the shoes entry of fileName, leaves out the position tag; a level
                // of zero leaves out the red level.
                if (itemWeartype != 2)
                {
                    if (itemLevel == 0)
                    {
                        m_lblTitle.text = string.Format("{0} {1} {2}", overall, togglePosition, ILSSingleton<ILSDataManager>.inst.GetString("item", itemWeartype));
                    }
                    else
                    {
                        m_lblTitle.text = string.Format("{0} {1} {2} {3}", overall, level, togglePosition, ILSSingleton<ILSDataManager>.inst.GetString("item", itemWeartype));
                    }
                }
                else
                {
                    if (itemLevel == 0)
                    {
                        m_lblTitle.text = string.Format("{0} {1}", overall, ILSSingleton<ILSDataManager>.inst.GetString("item", itemWeartype));
                    }
                    else
                    {
                        m_lblTitle.text = string.Format("{0} {1} {2}", overall, level, ILSSingleton<ILSDataManager>.inst.GetString("item", itemWeartype));
                    }
                }
            }

            if (m_lblAbility != null)
            {
                // Eight stat slots, which CalcItemAbility fills for this item.
                float[] m_fAbilityValue = new float[8];

                for (Int32 row = 0; row < 8; row++)
                {
                    m_fAbilityValue[row] = 0.0f;
                }

                ILSGlobal.CalcItemAbility(ref m_fAbilityValue, itemtype, itemWeartype, itemPostype, itemGrade, itemLevel, 0, 0, -1);
                m_lblAbility.text = string.Empty;
                int count = 0;
                // Only nonzero stats are listed, one per line, each named by ability string 10 +
                // index. For example, 2.5 at index 1 and 1 at index 7 give lines for abilities 11
                // and 17 with +2.5 and +1.0.
                for (int i = 0; i < 8; i++)
                {
                    if (m_fAbilityValue[i] != 0.0f)
                    {
                        if (count != 0)
                        {
                            m_lblAbility.text += "\n";
                        }

                        m_lblAbility.text += ILSSingleton<ILSDataManager>.inst.GetString("ability", 10 + i) + " " + string.Format("+{0:F1}", m_fAbilityValue[i]);
                        ++count;
                    }
                }
            }

            m_sprIcon.spriteName = string.Format("Icon_Item_{0}", fileName[itemWeartype]);
            m_sprBack.spriteName = string.Format("Icon_ItemType{0}", itemtype);

        }

        // Shown only for a positive player grade and a socket other than -1, with the maximum
        // taken from m_socketEnchanceMAX for that grade.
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
