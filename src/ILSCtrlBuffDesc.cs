/*
 * Shows a short-lived buff or notice popup. Each of the three setters fills the icon and text,
 * sets a 3-second show time and a start delay, and restarts StartVisible. StartVisible keeps the
 * panel transparent for the delay, then shows it, plays its animation and a sound, and sends
 * OnArrangeList to the parent. It fades the panel out and deactivates the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ILoveSoccer;

public class ILSCtrlBuffDesc : ILSCtrl
{
	public	UISprite			m_sprIcon;
	public	UILabel				m_lblTitle;
	public	UILabel				m_lblDesc;

	/// <summary>
	/// Seconds left once shown; the fade starts below 1.
	/// </summary>
	float						m_popupTime;
	/// <summary>
	/// Seconds before the popup appears.
	/// </summary>
	float						m_delayTime;

	/// <summary>
	/// Optional receiver of OnArrangeList when the popup appears.
	/// </summary>
	Transform					m_parent;

	/// <summary>
	/// MonoBehaviour functions.
	/// </summary>
	void OnDisable()
	{
		StopCoroutine("StartPopupClick");
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// User define functions.
	/// </summary>
	public void SetEventBuff( int index, string szDecs, float delayTime, Transform parent )
	{
		this.gameObject.SetActive(true);

		m_sprIcon.spriteName	= string.Format("Icon_Item_BuffEvent{0}", index);
		m_lblTitle.text			= ILSSingleton<ILSDataManager>.inst.GetString("buffEvent", index);
		if (m_lblDesc)
			m_lblDesc.text			= szDecs;

		m_popupTime		= 3.0f;
		m_delayTime		= delayTime;

		m_parent		= parent;

		// Restarting by name keeps a repeated call from running two countdowns on the same panel.
		StopCoroutine("StartVisible");
		StartCoroutine("StartVisible");
	}

	public	void	SetAssosiationBuff( int index, string szDecs, int iBuffLevel, float deleTime, Transform parent )
	{
		this.gameObject.SetActive(true);

		// Association buff indices are offset by 10000; index 10003 gives assoIndex 3, which
		// selects Icon_Buff3, assBuff3Benefit and upgrade entry 2.
		int assoIndex			= index - 10000;
		int iBenefit			= System.Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.cAssociationBuildingInfo.param[(assoIndex - 1) * 2 + 4]);
		m_sprIcon.spriteName	= string.Format("Icon_Buff{0}", assoIndex);
		// Value shown is level times the per-level upgrade, e.g. level 2 with 5 shows 10.
		m_lblTitle.text			= string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("assBuff{0}Benefit", assoIndex)), iBuffLevel * ILSGlobal.m_assosiationUpgrade[assoIndex - 1]);
		if (m_lblDesc)
			m_lblDesc.text			= szDecs;

		m_popupTime		= 3.0f;
		m_delayTime		= deleTime;

		m_parent		= parent;

		StopCoroutine("StartVisible");
		StartCoroutine("StartVisible");
	}

	public	IEnumerator StartVisible()
	{
		UIPanel 		m_panel				= this.gameObject.GetComponent<UIPanel>();
		Animation		m_anim				= this.gameObject.GetComponent<Animation>();

		m_panel.alpha		= 0.0f;
		// Clamped at zero and stepped once per frame.
		while (m_delayTime > 0.0f)
		{
			m_delayTime		= Mathf.Max(0.0f, m_delayTime - Time.deltaTime);
			yield return null;
		}

		m_panel.alpha		= 1.0f;
		m_anim.Play();

		ILSSingleton<ILSAudioManager>.inst.PlayAudioClip(eILSAudioClip.Button1, 1.0f, 1.0f);
		if (m_parent != null)
			m_parent.SendMessage("OnArrangeList");

		float	fAlpha = 1.0f;
		// Below 1 second left, alpha drops 0.2 per frame. The fade is frame-based, so it ends five
		// frames after that point.
		while (fAlpha > 0.0f)
		{
			m_popupTime		= Mathf.Max(0.0f, m_popupTime - Time.deltaTime);
			if (m_popupTime < 1.0f)
			{
				fAlpha			= Mathf.Max(0.0f, fAlpha - 0.2f);
				m_panel.alpha	= fAlpha;
			}

			yield return null;
		}

		// Deactivating lets a later setter call reuse the object.
		this.gameObject.SetActive(false);
		yield break;
	}

	public	void	SetNewPlayerData( Transform parent ) {
		this.gameObject.SetActive(true);

		m_sprIcon.spriteName	= string.Format("Icon_Item_card");
		m_lblTitle.text			= string.Format("{0}!\n{1}", 
											ILSSingleton<ILSDataManager>.inst.GetString("notices", "newRegister1"),
											ILSSingleton<ILSDataManager>.inst.GetString("notices", "goClubmanager"));

		m_popupTime		= 3.0f;
		m_delayTime		= 0.5f;

		m_parent		= parent;

		StopCoroutine("StartVisible");
		StartCoroutine("StartVisible");
	}
}
