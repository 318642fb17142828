/*
 * Previews and performs a bulk sale of equipment by grade. Choosing a grade counts the equip-type
 * rows in the enabled Cabinet panel at or below that grade and totals their sale prices. Sell asks
 * for confirmation with handle 0. OnPopupOK with that handle sends the grade to the server, and
 * OnSuccessSell reports the proceeds and closes the popup.
 */
using UnityEngine;

public class ILSCtrlPopupCabinetSell : ILSCtrl {

    protected int m_iSelectIndex;

    public UIImageButton        m_btnSell;
    public UILabel              m_lblResult;

    private int m_selectedCount;
    private int m_proceeds;

    private void OnClickExit()
    { 
        transform.gameObject.SetActive( false );
        ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider( gameObject );
    }

    void OnDisable()
    {  
    }

    public void SetPopup()
    {
        gameObject.SetActive( true );
        ILSSingleton<ILSCtrlManager>.inst.SetCollider( gameObject );
        // The toggles are initialized and grade 1 is selected, so the preview is filled as soon as
        // the popup opens.
        ILSPanel.InitToggle(2);
        OnClickSellGradeType(1);
    }

    private void OnClickSellGradeType(int idx)
    {
        m_iSelectIndex = idx;
		m_selectedCount = 0;
		m_proceeds = 0;
		ILSPanelCabinet panel = (ILSPanelCabinet)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel( eILSPanel.Cabinet );
		if( (bool)panel )
		{
			for( int i = 0; i < panel.m_ctrlView.GetChildCount(); i++ )
			{
				Transform tfTarget = panel.m_ctrlView.GetChild(i);
				if( (bool)tfTarget )
				{
					ILSCtrlItemCabinet cTarget = tfTarget.gameObject.GetComponent<ILSCtrlItemCabinet>();
					// Rows at or below the chosen grade are counted; for example, choosing 2 with
					// equip rows of grades 1, 2 and 3 counts two and adds m_cabinetSellSP[1] and
					// m_cabinetSellSP[2].
					if( cTarget.m_iType == (int)eCabinetItemType.Equip && cTarget.m_iGrade <= m_iSelectIndex)
					{
						++m_selectedCount;
						m_proceeds += ILSGlobal.m_cabinetSellSP[cTarget.m_iGrade];
					}
				}
			}
		}

        // Selling is disabled when nothing matches.
        m_btnSell.isEnabled = m_selectedCount==0?false:true;
        m_lblResult.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("cabinet","sellResult"), ILSGlobal.m_szGradeName[m_iSelectIndex], m_selectedCount, m_proceeds);
    }

    private void OnClickSell()
    {
        if (m_iSelectIndex == 0)
            return;
        
        ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, gameObject, ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("sellItem"), m_proceeds));
    }

    public void OnSuccessSell(int nParam)
    {
        // The proceeds come from the preview total and are formatted with group separators; for
        // example, 15000 shows as 15,000SP under a culture that uses commas.
        ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("proceeds"), ILSSingleton<ILSDataManager>.inst.GetString("label", "item"), string.Format("{0:n0}SP", m_proceeds)));
        OnClickExit();
    }

    private void OnPopupOK(int handle)
    {
        if (handle == 0)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerSellEquipmentGrade(m_iSelectIndex);
        }
    }
}
