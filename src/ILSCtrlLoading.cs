/*
 * Shows a loading overlay whose sprite turns in fixed steps, in two separate modes. Force mode
 * runs while m_bEnableData is set and hides the object itself once LoadingCloseForce clears it.
 * Request mode counts open requests in loadingCnt: LoadingOpen raises it, LoadingClose lowers it,
 * LoadingCloseAll zeroes it, and the overlay hides at zero. CheckMessage keeps some messages from
 * touching the overlay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ILoveSoccer;

public class ILSCtrlLoading : ILSCtrl {

	public UISprite	m_sprLoading;
	public UILabel	m_lblContent;
	public int		m_iDegree = 45;
	public float 	m_fSpeed = 0.1f;
	
	private float	m_fRotate		= 0.0f;
	private bool	m_bEnable 		= false;
	private int		loadingCnt= 0;
	private bool	m_bEnableData	= false;
	
	private void RotateIcon()
	{
		// With m_iDegree 45 the angle runs 0, 45, ..., 315 and then wraps to 0, which is eight
		// steps per turn. m_fSpeed is the number of seconds between steps.
		m_fRotate += m_iDegree;
		if ( m_fRotate >= 360.0f )
		{
			m_fRotate = 0.0f;
		}
		m_sprLoading.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, -m_fRotate);
	}
	
	public void LoadingOpenForce()
	{
		if (gameObject.active)
			return;

		m_lblContent.text = string.Format(ILSDataManager.inst.GetString("loading", 1), string.Empty);
		gameObject.SetActive(true);
		m_bEnableData = true;
		StartCoroutine("LoadingUpdateForce");
	}
	
	public IEnumerator LoadingUpdateForce()
	{
		float fTime = 0.0f;
		while ( m_bEnableData )
		{
			if ( fTime >= m_fSpeed )
			{
				RotateIcon();
				fTime = 0.0f;
			}
			else
			{
				fTime += 1.0f * Time.deltaTime;
			}
			yield return null;
		}	
		
		gameObject.SetActive(false);
			
		yield break;
	}
	
	public void LoadingCloseForce()
	{		
		m_bEnableData = false;		
	}
	
	public void LoadingOpen(eILSMessage msg, string url, WWWForm sendData)
	{		
		if (!CheckMessage(msg))
			return;

		loadingCnt++;
		
		if (!gameObject.active)
		{
			gameObject.SetActive(true);
			// Only the request that makes the overlay visible starts the coroutine, so its msg,
			// url and form are the ones resent. Later requests only raise the count.
			StartCoroutine(UpdateLoading(msg, url, sendData));
		}
	}
		
	public IEnumerator UpdateLoading(eILSMessage msg, string url, WWWForm sendData)
	{
		float timeOut = 0.0f;
		float timeUpdate = 0.0f;
		
		m_bEnable = true;
		
		while (loadingCnt>0)
		{
			timeUpdate += 1.0f * Time.deltaTime;
			if (timeUpdate >= m_fSpeed)
			{
				RotateIcon();
				timeUpdate = 0.0f;
			}
			
			timeOut += 1.0f * Time.deltaTime;
			// Each cycle shows loading text 1 for 10 seconds, then text 2 until 12 seconds. The
			// timer then restarts and the request is resent unless CheckRequestMessage excludes
			// it.
			if (timeOut < 10.0f)
			{
				m_lblContent.text = string.Format(ILSDataManager.inst.GetString("loading", 1), string.Empty);
			}
			else
			{
				m_lblContent.text = ILSDataManager.inst.GetString("loading", 2);
				if (timeOut > 12.0f)
				{
					timeOut = 0.0f;
					if (CheckRequestMessage(msg) && ILSWebServer.WebServer != null)
						ILSWebServer.inst.RequestAgain(msg, url, sendData);
				}
			}
			yield return null;
		}
		
		yield break;
	}
	
	public void LoadingClose(eILSMessage msg)
	{
		if (!CheckMessage(msg))
			return;

		// Clamped so that an extra close leaves the count at zero. Deactivating the object also
		// stops its coroutines.
		loadingCnt = (loadingCnt-1)<0 ? 0 : (loadingCnt-1);
		if (loadingCnt == 0)
		{
			StopCoroutine("UpdateLoading");			
			gameObject.SetActive(false);
		}
	}
	
	public void LoadingCloseAll()
	{
		loadingCnt = 0;
		StopCoroutine("UpdateLoading");			
		gameObject.SetActive(false);
	}
	
	private bool CheckMessage(eILSMessage msg)
	{
		// chat.. button.. not show loading..
		if (msg==eILSMessage.SendChat || msg==eILSMessage.MyClubAlarm || msg==eILSMessage.MyClubState 
			|| msg==eILSMessage.UpdateMyClubAlarm || msg==eILSMessage.ChatList || msg==eILSMessage.MissionTutorialClear
			|| msg==eILSMessage.ArcadeMissionClear || msg==eILSMessage.RefreshPush)
			return false;

		return true;
	}
	
	private bool CheckRequestMessage(eILSMessage msg)
	{
		if (msg==eILSMessage.BuyPlayerCard || msg==eILSMessage.BuyEquipment || msg==eILSMessage.BuySP
			|| msg==eILSMessage.GPTicket || msg==eILSMessage.BuyETC || msg==eILSMessage.ReceiveCoupon || msg==eILSMessage.SendChat
			|| msg==eILSMessage.MatchStart)
			return false;

		return true;
	}
}
