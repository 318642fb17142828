/*
 * Shows system messages in three stacked labels, newest on top, and fades the whole panel out once
 * messages stop arriving. ActiveMessage activates the object and starts BeginActiveMessage, which
 * waits out the shared waitCount before pushing the text, so back-to-back messages are spaced
 * about 1.2 seconds apart. Update advances the fade timer and shrinks waitCount. When alpha
 * reaches zero, Update deactivates the object, clears all labels and resets waitCount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ILSCtrlSystemMsg : ILSCtrl
{
	public UILabel[]	m_lblMessage;
	private UIPanel		m_MyPanel;
	private float		m_fUpdateTime = -1f;

	private Vector3[]	m_originPos;
	private bool		m_bUpdateMsg;

	private float		waitCount;

	private string 		old_msg = string.Empty;
	private int			overlapCount;

	/// <summary>
	/// Needs at least three labels. Their start positions are saved so each Move tween can restart
	/// from the same place.
	/// </summary>
	void Awake()
	{
		m_MyPanel	= gameObject.GetComponent<UIPanel>();
		m_MyPanel.alpha = 0;

		m_originPos = new Vector3[3];
		for(int i = 0; i < 3; ++i)
		{
			m_lblMessage[i].text = string.Empty;
			m_originPos[i]	= m_lblMessage[i].transform.localPosition;
		}
	}

	//--------------------------------------------------------------------------------------------------
	protected override void Update()
	{
		if( m_bUpdateMsg )
		{
			waitCount -= Time.deltaTime;
			m_fUpdateTime += Time.deltaTime;
			// Alpha holds at 1 for the first second, then follows 1 - (t - 0.5)/3. At t = 2 it is
			// 0.5 and it reaches 0 at t = 3.5, so just past one second it steps down to about
			// 0.83.
			m_MyPanel.alpha = m_fUpdateTime > 1.0f ? Mathf.Max( 0, 1f - 0.33333334f * (m_fUpdateTime - 0.5f)) : 1;
			if( m_MyPanel.alpha == 0 )
			{
				gameObject.SetActive( false );
				m_bUpdateMsg = false;
				for(int i = 0; i < 3; ++i)
				{
					m_lblMessage[i].text	= string.Empty;
				}
				waitCount	= 0f;
			}
		}
	}
	public void ActiveMessage( string msg )
	{
		if(msg != string.Empty)
		{
			gameObject.SetActive( true );
			StartCoroutine( BeginActiveMessage(msg) );
		}
 	}
	
	public IEnumerator BeginActiveMessage( string msg )
	{
		float fTime	= 0f;
		while( fTime < waitCount )
		{
			fTime	+= Time.deltaTime;
			yield return null;
		}
		// Each queued message extends the shared wait by 1.2 s, and Update's countdown drains it
		// again.
		waitCount	+= 1.2f;

		m_bUpdateMsg = true;
		m_fUpdateTime = 0;

		// The message is also added to the system chat list only when the current panel is Home or
		// later in the enum.
		if (ILSSingleton< ILSPanelManager >.inst.GetCurPanel() >= eILSPanel.Home)
		{
			ILSSingleton< ILSCtrlManager >.inst.AddSystemChatList(msg);
			old_msg = msg;
			overlapCount = 0;
		}

		// Texts shift down one slot, and whatever was in the third label is dropped.
		m_lblMessage[2].text = m_lblMessage[1].text;
		m_lblMessage[1].text = m_lblMessage[0].text;
		m_lblMessage[0].text = msg;

		iTweenEvent.GetEvent(m_lblMessage[0].gameObject, "Focus").Stop();
		m_lblMessage[0].transform.localScale		= Vector3.one;
		iTweenEvent.GetEvent(m_lblMessage[0].gameObject, "Focus").Play();

		iTweenEvent.GetEvent(m_lblMessage[1].gameObject, "Move").Stop();
		m_lblMessage[1].transform.localPosition		= m_originPos[1];
		iTweenEvent.GetEvent(m_lblMessage[1].gameObject, "Move").Play();

		iTweenEvent.GetEvent(m_lblMessage[2].gameObject, "Move").Stop();
		m_lblMessage[2].transform.localPosition		= m_originPos[2];
		iTweenEvent.GetEvent(m_lblMessage[2].gameObject, "Move").Play();
	}
}
