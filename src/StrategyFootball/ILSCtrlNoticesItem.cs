/*
 * Fills a notice list item with its text from the notices string table. On exit it hides the item
 * and rearranges the parent list's grid.
 */
using UnityEngine;

using ILoveSoccer;
using JalrinoGlobalTypes;

public class ILSCtrlNoticesItem : ILSCtrl {

	private ILSCtrlList m_parentList;
	
	#region TEST
	public void SetNoticesData(ILSCtrlList parentList, int iTabIndex, string szParam) {
		this.m_parentList = parentList;

		ILSButtonMessage button = this.GetComponent<ILSButtonMessage>();
		if ((bool)button) {
			// The button carries the tab index as its click parameter.
			button.parameter = iTabIndex;
		}

		// Desc1
	    UILabel lblDesc1 = transform.Find("lblContent1").gameObject.GetComponent<UILabel>();
		lblDesc1.text = ILSSingleton<ILSDataManager>.inst.GetString("notices", string.Format("{0}1", szParam));
	
		// Desc2
	    UILabel lblDesc2 = transform.Find("lblContent2").gameObject.GetComponent<UILabel>();
		lblDesc2.text = ILSSingleton<ILSDataManager>.inst.GetString("notices", "goClubmanager");
	}
	
	private void OnClickExit() {
		this.gameObject.SetActive(false);
		
		// Rearranging after hiding closes the gap this item leaves; m_parentList must already have
		// been set by SetNoticesData.
		ILSGridController.ArrangeGrid(this.m_parentList.m_grid, true);
	}
	//End Of TEST
	#endregion
}
