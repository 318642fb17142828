using UnityEngine;
using System;
using System.Collections.Generic;
using ilGateway.pub;

public class ILSCtrlPopupEmblem : ILSCtrl
{
	public GameObject m_prefab;
	public ILSCtrlList[] m_ctrlView;
	public ILSCtrlEmblem m_ctrlPreivew;
	
	private int[] m_iCurPart;
	
	void Awake()
	{
		m_prefab.gameObject.SetActive(false);
		m_iCurPart = new int[4];
		for(int idPart = 0; idPart < 4; idPart++ )
		{
			m_iCurPart[idPart] = 0;
		}
	}
	
	void OnClickExit()
	{
		gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}
	
	public void SetPopup()
	{
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
		
		int iEmblemIndex = ILSSingleton<ILSClubManager>.inst.GetTeamEmblem();
		for (int idPart = 0; idPart < 4; idPart++) 
		{
			m_iCurPart[idPart] = ILSSingleton<ILSEmblemManager>.inst.GetEmblemPart((eEmblemPart)idPart, iEmblemIndex);
			m_ctrlPreivew.SetEmblemPreview((eEmblemPart)idPart, m_iCurPart[idPart]);
		}		
		
		for (int idPart = 0; idPart < 4; idPart++) 
		{	
			List<sDataEmblem> lstCount = new List<sDataEmblem>();
			lstCount = ILSSingleton<ILSEmblemManager>.inst.GetPartList((eEmblemPart)idPart, true);
			
			m_ctrlView[idPart].DeleteAllItem();
			m_ctrlView[idPart].BeginAdd();
			
			for (int iInd = 0; iInd < lstCount.Count; iInd++) 
			{	
				GameObject clone = m_ctrlView[idPart].Adding(m_prefab.gameObject);					
				sDataEmblem nData = lstCount[iInd];
				SetEmblemPartItem((eEmblemPart)idPart, clone, ref nData, iInd, m_iCurPart[idPart] == lstCount[iInd].iIndex ? true : false);					
			}	
			
			m_ctrlView[idPart].EndAdd();
			ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView[idPart].m_grid, true);		
		}
		
	}
	
	private void SetEmblemPartItem(eEmblemPart ePart, GameObject clone, ref sDataEmblem data, int count, bool isSelected)
	{
		clone.name = string.Format("{0}", data.iIndex);
		
		UIToggle nToggle = clone.GetComponent<UIToggle>();
		if( nToggle ) 
		{
			nToggle.group = (int)ePart + 10;
			nToggle.isChecked = isSelected;
		}
		
		UIDragScrollView nDragScroll = clone.GetComponent<UIDragScrollView>();
		nDragScroll.scrollView = m_ctrlView[(int)ePart].m_grid.transform.parent.gameObject.GetComponent<UIScrollView>();
		
		ILoveSoccer.ILSButtonMessage bt = clone.GetComponent<ILoveSoccer.ILSButtonMessage>();
		bt.functionName = string.Format("OnClickEmblemPart{0}", (int)ePart + 1);
		bt.parameter = data.iIndex;
		
		UISprite sprIcon = clone.transform.Find("sprIcon").gameObject.GetComponent<UISprite>();
		sprIcon.spriteName = data.szSpriteName;
		sprIcon.color = ILSSingleton<ILSColorManager>.inst.GetEmblemColor(data.iParam);
		
		UILabel lblTitle = clone.transform.Find("lblTitle").gameObject.GetComponent<UILabel>();
		lblTitle.text = ILSSingleton<ILSEmblemManager>.inst.GetEmblemTitle(data);
	}
	
	void OnClickRandom()
	{
		for (int idPart = 0; idPart < 4; idPart++) 
		{
			int iIndex = UnityEngine.Random.Range(1, m_ctrlView[idPart].GetChildCount());
			
			if(iIndex >= m_ctrlView[idPart].GetChildCount())
				continue;
			
			Transform nChild = m_ctrlView[idPart].GetChild(iIndex).transform;
			int iCount = Convert.ToInt32(nChild.name);
			
			m_iCurPart[idPart] = iCount;
			m_ctrlPreivew.SetEmblemPreview((eEmblemPart)idPart, iCount);
			
			UIToggle nToggle = nChild.GetComponent<UIToggle>();
			if( nToggle ) 
			{
				nToggle.isChecked = true;
			}
		}
	}
	
	private void OnClickEmblemPart1(int index)
	{
		m_iCurPart[0] = index;
		m_ctrlPreivew.SetEmblemPreview(eEmblemPart.BG, index);
	}
	
	private void OnClickEmblemPart2(int index)
	{
		m_iCurPart[1] = index;
		m_ctrlPreivew.SetEmblemPreview(eEmblemPart.Symbol, index);
	}
	
	private void OnClickEmblemPart3(int index)
	{
		m_iCurPart[2] = index;
		m_ctrlPreivew.SetEmblemPreview(eEmblemPart.DecoFront, index);
	}
	
	private void OnClickEmblemPart4(int index)
	{
		m_iCurPart[3] = index;
		m_ctrlPreivew.SetEmblemPreview(eEmblemPart.DecoBack, index);
	}
	
	void OnClickApply()
	{
		int iEmblemIndex = ILSSingleton<ILSEmblemManager>.inst.MakeEmblemParam(m_iCurPart[0], m_iCurPart[1], m_iCurPart[2], m_iCurPart[3]);
		ILSSingleton<ILSWebServer>.inst.RequestWebServerChangeEmblem(iEmblemIndex);
		OnClickExit();
	}
}
