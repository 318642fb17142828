/*
 * Live match options popup. SetPopup stores the caller's transform and sets the name-card and
 * vibration toggles from ILSLiveManager. UpdateControl loads the effect volume slider and then
 * allows slider changes to take effect. Vibration and volume changes apply at once, while the name
 * view type applies only on OnClickApply. Update closes the popup as soon as the Live panel is no
 * longer current or the game is over. Closing sends OnExitOption to the parent.
 */
using UnityEngine;

/// <summary>
/// 라이브 환경 설정 CtrlPopup.
/// <para>CtrlPopupLiveOption</para>
/// </summary>
public class ILSCtrlPopupLiveOption : ILSCtrl
{
	public UISlider m_sliderEffect;
    protected int m_iSelectIndex = 0;
	
	Transform m_parent = null;
	
	public void OnClickExit()
	{
		// OnExitOption is sent only when a parent was given and its object is active.
		if(m_parent != null && m_parent.gameObject.active == true)
		{
			m_parent.gameObject.SendMessage("OnExitOption");	
		}	
		transform.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Becomes true only after UpdateControl has filled the slider; until then OnChangeSliderEffect
	/// ignores changes.
	/// </summary>
	bool bInit = false;
		
	protected override void Update()
	{
		base.Update();	
		if(ILSSingleton<ILSPanelManager>.inst.GetCurPanel() != eILSPanel.Live ||
			ILSLiveState.m_eCurPlayMode == ePlayState.GameOver )
		{
			OnClickExit();
		}
	}
	
	public void SetPopup(Transform parent)
	{
		m_parent = parent;
		
		transform.gameObject.SetActive(true);
		
		// Toggle values are offset by one: name view type 0 selects toggle 1, vibration on selects
		// 2 and off selects 1.
		ILSPanel.SetToggle(100, (int)ILSLiveManager.m_curNameViewType+1);		
		m_iSelectIndex = (int)ILSLiveManager.m_curNameViewType;
		ILSPanel.SetToggle(11, (ILSLiveManager.m_bVibrationAlram==true? 1 : 0) +1);
	}
	
	void OnClickOptionNameCard(int idx)
	{		
		m_iSelectIndex = idx;
	}
	
	void OnClickApply()
	{		
		// Only the name view type is applied here.
		ILSSingleton<ILSLiveManager>.inst.ChangeNameType(m_iSelectIndex);
		OnClickExit();
	}		
	
	
	protected override void UpdateControl()
	{
		m_sliderEffect.value = ILSDataManager.m_fVolumeLiveEffect;
		bInit = true;
	}
	
	public void OnChangeSliderEffect()
	{
		if(!bInit)
			return;
		
		ILSDataManager.m_fVolumeLiveEffect = m_sliderEffect.value;

		// The played volume is the general effect volume times the live effect factor, for example
		// 0.8 × 0.5 = 0.4.
		ILSSingleton<ILSLiveManager>.inst.SetAudioVolume( ILSDataManager.m_fVolumeEffect * ILSDataManager.m_fVolumeLiveEffect );
	}
	
	public void OnClickVibrationAlarm(int index)
	{
		// Index 1 turns vibration on, and any other index turns it off.
		ILSLiveManager.m_bVibrationAlram = (index==1)? true : false; 
	}
}
