/*
 * Lets the user pick, add or delete a squad. Choosing an entry immediately writes it to
 * ILSGlobal.m_squadCurEdit and refreshes the squad panel as a preview. m_iCurSquad remembers the
 * squad in use when the popup opened, and closing without OnClickSelect restores it.
 * SetDataSquadList must run on opening to capture that squad and reset m_bChange.
 */
using UnityEngine;

public class ILSCtrlPopupSquadList : ILSCtrl
{
	public ILSCtrlItemSquad m_prefSquad;
	public UIImageButton m_btnSelect;
	public UIImageButton m_btnAdd;
	public ILSCtrlList m_ctrlView;

	int m_iCurSquad				= 0;
	int m_iSelected				= -1;
	bool m_bChange				= false;

	public void Start()
	{
		m_prefSquad.gameObject.SetActive(false);
	}
	
	void OnClickExit()
	{
		// 바꾸지 않았으면 원래로 돌림
		if( false == m_bChange )
		{ 
			m_iSelected = m_iCurSquad;
			UpdateSquad();		
		}		
		this.transform.gameObject.SetActive(false);

		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}

	public void SetDataSquadList()
	{
		this.transform.gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
		m_bChange = false;
		m_btnSelect.isEnabled = false;
		m_iCurSquad = ILSGlobal.m_squadCurEdit;
	}

	protected override void UpdateControl()
	{
		// m_squadCurEdit : 사용 중인 스쿼드		
		// m_squadSaved	  : 저장된 스쿼드
		// m_squadAllCnt  : 스쿼드 개수

		m_ctrlView.DeleteAllItem();

		foreach (int key in ILSSingleton<ILSDataManager>.inst.m_lisSquadList.Keys)
		{
			bool bSelect = (ILSGlobal.m_squadCurEdit == key) ? true : false;

			GameObject newItem = m_ctrlView.AddItem(m_prefSquad.gameObject);
			newItem.name = string.Format("{0}", key);
			newItem.SetActive(true);

			ILSCtrlItemSquad pSquadItem = newItem.GetComponent<ILSCtrlItemSquad>();
			pSquadItem.SetData(key, bSelect);

			// Reselects the squad in use while rebuilding; the select button turns on only if that
			// squad differs from the one captured at opening.
			if( bSelect ) { OnClickSquadList(key); }			
		}

		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);

		// Adding stays possible while fewer than 10 squads exist.
		m_btnAdd.isEnabled = (ILSGlobal.m_squadAllCnt < 10) ? true : false;
	}

	public void OnClickSquadList(int idx)
	{
		if( idx != m_iCurSquad ) { m_btnSelect.isEnabled = true; }
		m_iSelected = idx;
		UpdateSquad();
	}

	void OnClickSelect()
	{
		if( -1 == m_iSelected ) { return; }

		UpdateSquad();
		m_bChange = true;
		OnClickExit();
	}

	void OnClickAdd()
	{
		ILSSingleton<ILSDataManager>.inst.AddSquad();
		
		// The new squad's index is taken from m_squadSaved after AddSquad. The update is forced so
		// the panel refreshes even when that index already equals m_squadCurEdit.
		m_iSelected		= ILSGlobal.m_squadSaved;
		m_iCurSquad		= ILSGlobal.m_squadSaved;
		UpdateSquad(true);
		UpdateControl();
	}

	void OnClickDelete(int index)
	{
		if( ILSGlobal.m_squadAllCnt <= 1 ) { return; }

		// 스쿼드 정보 지우기
		// 지웠는데 현재 idx 보다 이전 인덱스 거면 현재 idx 하나 줄여준다.		
		ILSSingleton<ILSDataManager>.inst.DeleteSquad(index);

		// Deleting squad 1 while squad 3 is in use leaves the same squad selected at index 2.
		if( index < m_iCurSquad ) { m_iCurSquad-- ; }

		m_iSelected		= m_iCurSquad;
		UpdateSquad();
		UpdateControl();
	}

	void UpdateSquad(bool bForce = false)
	{
		// 강제 갱신이 아님웅
		// 갱신 필요 없으면 안 한다...ㅠ
		// 강제 갱신이면 바로 갱신
		if( !bForce )
		{
			if( m_iSelected == ILSGlobal.m_squadCurEdit ) { return; }
		}

		ILSGlobal.m_squadCurEdit = m_iSelected;
		ILSPanelSquad pPanel = (ILSPanelSquad) ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Squad);
		pPanel.OnUpdateSquad();
	}
}
