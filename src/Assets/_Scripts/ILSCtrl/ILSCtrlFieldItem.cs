/*
 * One formation slot that holds a player card under m_trmCardPos. It also has an overlay whose
 * colour shows whether the player fits the slot, with the slot number taken from its
 * ILSCheckboxOption.
 */
using UnityEngine;

public class ILSCtrlFieldItem : ILSCtrl
{
    public Transform m_trmCardPos;
    public ILSCtrlFieldItemFormation m_itemFormation;

    public ILSCtrlCard GetCard()
    {
        // An empty anchor means the slot has no card.
        if (m_trmCardPos.childCount == 0)
            return null;
        return m_trmCardPos.gameObject.GetComponentInChildren<ILSCtrlCard>();
    }

    void Start()
    {
        if (m_itemFormation)
        {
            m_itemFormation.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// The swap button shows only when the player is in the list and bEnable is true; the formation
    /// overlay is hidden in every case.
    /// </summary>
    public void SetEnable(bool bEnable, bool bPlayerInList = false)
    {
        if (GetCard() && GetCard().m_btnSwap != null)
            GetCard().m_btnSwap.gameObject.SetActive((bPlayerInList) ? bEnable : false);

        if (m_itemFormation)
        {
            m_itemFormation.gameObject.SetActive(false);
        }
    }

    public void SetAvailable(ILSCtrlCard player, bool bPlayerInList = false)
    {
        eILSPosition position = player.GetPosition();
        eILSFormation formation = player.GetFormation();

        // Formation values of 26 or more leave the overlay's visibility unchanged.
        if ((int)formation < 26)
        {
            m_itemFormation.gameObject.SetActive((bPlayerInList) ? false : true);
        }

        // The slot index is this object's checkbox option ID. Fit is 100 inside the position's
        // range (position 0: slot 0; DF 1-10; MF 6-20; ST 16-25) and 90 outside it, e.g. MF in
        // slot 8 gives 100 and ST in slot 8 gives 90. Any other position keeps 0.
        eILSFormation tempFormation = (eILSFormation)gameObject.GetComponent<ILSCheckboxOption>().m_iID;
        int iInfoPercent = 0;
        if ((int)position == 0)
        {
            iInfoPercent = (int)tempFormation == 0 ? 100 : 90;
        }
        else if (position == eILSPosition.DF)
        {
            iInfoPercent = ((int)tempFormation >= 1 && (int)tempFormation <= 10) ? 100 : 90;
        }
        else if (position == eILSPosition.MF)
        {
            iInfoPercent = ((int)tempFormation >= 6 && (int)tempFormation <= 20) ? 100 : 90;
        }
        else if (position == eILSPosition.ST)
        {
            iInfoPercent = ((int)tempFormation >= 16 && (int)tempFormation <= 25) ? 100 : 90;
        }
        // Unlike Start and SetEnable, this does not check m_itemFormation for null.
        m_itemFormation.SetPercent(iInfoPercent);

    }
}
