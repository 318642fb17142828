/*
 * Shows a popup where the player picks the game language. UpdateControl rebuilds the list from
 * rows of ILSDataManager.m_strLangList that are flagged as enabled, and preselects the current
 * language. OnClickLanguage records a choice and enables the select button. OnClickApply saves the
 * choice to the data manager and the option file, sets the changed flag, hides the popup and
 * releases the collider taken in UpdateControl. IsChanged and GetSelected let the caller read the
 * outcome afterwards.
 */
using UnityEngine;
 
/// <summary>
/// 기본 언어 설정 CtrlPopup.
/// <para>CtrlPopupLanguage</para>
/// </summary>	
public class ILSCtrlPopupLanguage : ILSCtrl
{
	/// <summary>
	/// Template item that is hidden in Start, so only the clones added in UpdateControl are
	/// visible.
	/// </summary>
	public GameObject m_prefab;
	public UIImageButton m_btnSelect;
	public ILSCtrlList m_ctrlView;
	
	private bool m_bChanged = false;
	/// <summary>
	/// A value of -1 means no language has been chosen, and OnClickApply then does nothing.
	/// </summary>
	private int m_iSelectedNation = -1;
	private int m_iCurNation = -1;	
	
	/// <summary>
	/// Init.
	/// </summary>
	public void Start ()
	{
		m_prefab.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// 컨텐츠 갱신.
	/// </summary>
	protected override void UpdateControl()
	{		
		// Stays disabled until OnClickLanguage runs, either from a click or from the preselection
		// below.
		m_btnSelect.isEnabled = false;   
		
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);		
		m_iCurNation = (int)ILSDataManager.GetCurrentLang(); 
		
		m_ctrlView.DeleteAllItem();
		// Scans a fixed 11 rows: column 2 equal to "1" marks a row as shown, and column 1 holds
		// its flag sprite name.
		for(int i = 0; i < 11; i++)
		{
			if( ILSDataManager.m_strLangList[i,2] == "1")
			{
				bool bCurNation = (m_iCurNation == i)? true : false;
				
				GameObject item = (GameObject)m_ctrlView.AddItem(m_prefab);
				// The current language's item is named "0" and every other item is named by its
				// row plus one, so row 3 becomes "4".
				item.name = string.Format("{0}", (bCurNation)? 0 : (i+1));
				item.SetActive(true);
				ILoveSoccer.ILSButtonMessage msg = item.GetComponent<ILoveSoccer.ILSButtonMessage>();
				// Stores the row index on the item's button message.
				msg.parameter = i;				
				
				UISprite sprFlag = item.transform.Find("sprFlag").gameObject.GetComponent<UISprite>();
				sprFlag.spriteName = ILSDataManager.m_strLangList[i,1];
				
				UILabel lblTitle = item.transform.Find("lblTitle").gameObject.GetComponent<UILabel>();
				
				// The row index is cast to eDataString, so each title is read in its own language.
				lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString((eDataString)i, "language", "Title");

				if(bCurNation)
				{
					UIToggle tog = item.GetComponent<UIToggle>();
					if(tog)
					{
						tog.value = true;
					}
					
					// Preselects the current language, so Apply works without a click and the
					// select button is enabled.
					OnClickLanguage(m_iCurNation);
				}
			}
		}
		
		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
	}
	
	/// <summary>
	/// 언어 아이템을 선택.
	/// </summary>
	public void OnClickLanguage(int idx)
	{	
		m_iSelectedNation = idx;		
		m_btnSelect.isEnabled = true;
	}
	
	
	/// <summary>
	/// 언어 적용.
	/// </summary>
	void OnClickApply()
	{
		if(m_iSelectedNation == -1)
		{
			return;
		}
		
		ILSSingleton<ILSDataManager>.inst.SetCurrentLang((eDataString)m_iSelectedNation);
		ILSSingleton<ILSDataManager>.inst.WriteOptionFile();
		m_bChanged = true;
		
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}
	
	/// <summary>
	/// 언어변경 여부.
	/// </summary>
	/// <returns>언어변경 여부</returns>
	public bool IsChanged()
	{
		return m_bChanged;
	}
	
	/// <summary>
	/// 선택한 언어.
	/// </summary>
	/// <returns>선택한 언어</returns>
	public int GetSelected()
	{
		return m_iSelectedNation;
	}	
}
