/*
 * Shows the club's GP, SP, TP, match point, condition point and play coin in a status bar,
 * counting each number toward its new value. UpdateControl reads targets from the managers into
 * the m_cur fields. The first time, it writes the labels and m_old fields directly; after that it
 * restarts one coroutine per value, and each coroutine steps its m_old field toward its m_cur
 * field. Update counts down the two cooldowns set by UpdateControl and swaps the visible object
 * groups when the panel changes. The click handlers open tip, wallet and confirm popups; OnPopupOK
 * sends the confirmed item use by handle 1 or 2.
 */
using UnityEngine;
using System.Collections;
using System;

public class ILSCtrlStateBar : ILSCtrl
{	
	/// <summary>
	/// Entries 0 to 4 are shown on most panels and entry 5 only on Shop and TransferMarket. Update
	/// and OnApplicationFocus index up to 5, so at least six objects must be assigned.
	/// </summary>
	public GameObject[] m_objType;
	public UILabel m_lblMPoint;
	public UILabel m_lblCPoint;	
	public UILabel m_lblMPointMax;
	public UILabel m_lblCPointMax;	
	public UILabel m_lblMPointCount;
	public UILabel m_lblCPointCount;	
	public UILabel m_lblGPoint;
	public UILabel m_lblSPoint;
	public UILabel m_lblTPoint;		
	
	public UILabel m_lblMPCool;
	public UILabel m_lblCPCool;
	public UILabel m_lblCoin;

	public UILabel m_lblMPDesc1;
	public UILabel m_lblMPDesc2;
	public UILabel m_lblCPDesc1;
	public UILabel m_lblCPDesc2;
	public UILabel m_lblCPBouns;
	
	// time effect
	protected float m_fMPSec;
	/// <summary>
	/// This field and the one above hold the cooldown seconds left for match and condition points,
	/// as read in UpdateControl. Update counts them down, and zero means no cooldown is running.
	/// </summary>
	protected float m_fCPSec;
	
	/// <summary>
	/// Target values, refreshed on every UpdateControl.
	/// </summary>
	int m_curGP;
	int m_curSP;
	int m_curTP;
	int m_curMP;
	int m_curCP;
	
	/// <summary>
	/// Values currently shown. The BeginEffect coroutines move each one toward its m_cur
	/// counterpart and stop when they match.
	/// </summary>
	int m_oldGP;
	int m_oldSP;
	int m_oldTP;
	int m_oldMP;
	int m_oldCP;
	
	int m_curCoin;
	int m_oldCoin;
	
	/// <summary>
	/// Stays false until the first UpdateControl, so the first values appear at once without
	/// counting.
	/// </summary>
	bool bInit = false;	
	
	/// <summary>
	/// The panel seen on the previous Update. It starts at the enum's zero value, so the groups are
	/// not set until the current panel differs from that value.
	/// </summary>
	eILSPanel m_oldPanel;
	
	/// <summary>
	/// Set when focus is lost. It stays DateTime.MinValue until the first loss, which makes the
	/// measured interval zero.
	/// </summary>
	System.DateTime outTime;
	System.DateTime inTime;
	
	/// <summary>
	/// Waits until more than 0.03 s has built up before each step. A gap under 10 moves by one; a
	/// larger gap moves by a tenth of itself, so the count slows near the target. Example: from 100
	/// to 250 the gap is 150, so it steps to 115, then by 13 to 128, and so on, finishing one unit
	/// at a time.
	/// </summary>
	public System.Collections.IEnumerator BeginEffectCoin()
	{
		float deltaTime = 0.0f;	
		while( m_curCoin != m_oldCoin )
		{	
			// When no balance has been shown yet, the label jumps straight to the target. The loop
			// then sees equal values and ends.
			if( m_oldCoin == 0 )
			{
				m_lblCoin.text = ILSGlobal.CoinString(m_curCoin);
				m_oldCoin = m_curCoin;				
				yield return null;
			}
			
			if( deltaTime > 0.03f )
			{
				int iDistance = Math.Abs( Math.Abs( m_curCoin ) - Math.Abs( m_oldCoin ) );
				
				// coin effect simple
				if( iDistance < 10 ) 
				{
					if( m_curCoin < m_oldCoin )
					{						
						m_lblCoin.text = ILSGlobal.CoinString(m_oldCoin - 1 );
						m_oldCoin--;
					}
					else if( m_curCoin > m_oldCoin )
					{
						m_lblCoin.text = ILSGlobal.CoinString(m_oldCoin + 1 );
						m_oldCoin++;
					}					
				}
				else
				{
					if( m_curCoin < m_oldCoin )
					{
						m_lblCoin.text = ILSGlobal.CoinString( m_oldCoin - iDistance/10 );
						m_oldCoin -= iDistance/10;						
					}
					else if( m_curCoin > m_oldCoin )
					{
						m_lblCoin.text = ILSGlobal.CoinString( m_oldCoin + iDistance/10 );
						m_oldCoin += iDistance/10;						
					}					
				}				
				// Resetting here spaces the steps by time, not by frames, so the speed barely
				// depends on frame rate.
				deltaTime = 0.0f;
			}			
			deltaTime += Time.deltaTime;			
			yield return null;
		}		
		yield break;
	}
	
	/// <summary>
	/// Same stepping as the coin effect, but with no zero shortcut, and the label uses thousands
	/// separators.
	/// </summary>
	public System.Collections.IEnumerator BeginEffectGP()
	{
		float deltaTime = 0.0f;	
		while( m_curGP != m_oldGP )
		{				
			if( deltaTime > 0.03f )
			{
				int iDistance = Math.Abs( Math.Abs( m_curGP ) - Math.Abs( m_oldGP ) );
				
				// coin effect simple
				if( iDistance < 10 ) 
				{
					if( m_curGP < m_oldGP )
					{						
						m_lblGPoint.text = string.Format("{0:n0}", m_oldGP - 1 );
						m_oldGP--;
					}
					else if( m_curGP > m_oldGP )
					{
						m_lblGPoint.text = string.Format("{0:n0}", m_oldGP + 1 );
						m_oldGP++;
					}					
				}
				else
				{
					if( m_curGP < m_oldGP )
					{
						m_lblGPoint.text = string.Format("{0:n0}", m_oldGP - iDistance/10 );
						m_oldGP -= iDistance/10;						
					}
					else if( m_curGP > m_oldGP )
					{
						m_lblGPoint.text = string.Format("{0:n0}", m_oldGP + iDistance/10 );
						m_oldGP += iDistance/10;						
					}					
				}				
				deltaTime = 0.0f;
			}			
			deltaTime += Time.deltaTime;			
			yield return null;
		}		
		yield break;
	}
	
	/// <summary>
	/// Same as the GP effect, applied to SP.
	/// </summary>
	public System.Collections.IEnumerator BeginEffectSP()
	{
		float deltaTime = 0.0f;	
		while( m_curSP != m_oldSP )
		{				
			if( deltaTime > 0.03f )
			{
				int iDistance = Math.Abs( Math.Abs( m_curSP ) - Math.Abs( m_oldSP ) );
				
				// coin effect simple
				if( iDistance < 10 ) 
				{
					if( m_curSP < m_oldSP )
					{						
						m_lblSPoint.text = string.Format("{0:n0}", m_oldSP - 1 );
						m_oldSP--;
					}
					else if( m_curSP > m_oldSP )
					{
						m_lblSPoint.text = string.Format("{0:n0}", m_oldSP + 1 );
						m_oldSP++;
					}					
				}
				else
				{
					if( m_curSP < m_oldSP )
					{
						m_lblSPoint.text = string.Format("{0:n0}", m_oldSP - iDistance/10 );
						m_oldSP -= iDistance/10;						
					}
					else if( m_curSP > m_oldSP )
					{
						m_lblSPoint.text = string.Format("{0:n0}", m_oldSP + iDistance/10 );
						m_oldSP += iDistance/10;						
					}					
				}				
				deltaTime = 0.0f;
			}			
			deltaTime += Time.deltaTime;			
			yield return null;
		}		
		yield break;
	}
	
	/// <summary>
	/// Same as the GP effect, applied to TP.
	/// </summary>
	public System.Collections.IEnumerator BeginEffectTP()
	{
		float deltaTime = 0.0f;	
		while( m_curTP != m_oldTP )
		{				
			if( deltaTime > 0.03f )
			{
				int iDistance = Math.Abs( Math.Abs( m_curTP ) - Math.Abs( m_oldTP ) );
				
				// coin effect simple
				if( iDistance < 10 ) 
				{
					if( m_curTP < m_oldTP )
					{						
						m_lblTPoint.text = string.Format("{0:n0}", m_oldTP - 1 );
						m_oldTP--;
					}
					else if( m_curTP > m_oldTP )
					{
						m_lblTPoint.text = string.Format("{0:n0}", m_oldTP + 1 );
						m_oldTP++;
					}					
				}
				else
				{
					if( m_curTP < m_oldTP )
					{
						m_lblTPoint.text = string.Format("{0:n0}", m_oldTP - iDistance/10 );
						m_oldTP -= iDistance/10;						
					}
					else if( m_curTP > m_oldTP )
					{
						m_lblTPoint.text = string.Format("{0:n0}", m_oldTP + iDistance/10 );
						m_oldTP += iDistance/10;						
					}					
				}				
				deltaTime = 0.0f;
			}			
			deltaTime += Time.deltaTime;			
			yield return null;
		}		
		yield break;
	}
	
	/// <summary>
	/// Always moves one unit per step and mirrors the text into the description label. deltaTime is
	/// never reset, so once 0.02 s has passed the value changes by one every frame.
	/// </summary>
	public System.Collections.IEnumerator BeginEffectMP()
	{
		float deltaTime = 0.0f;	
		while( m_curMP != m_oldMP )
		{				
			if( deltaTime > 0.02f )
			{
				// coin effect simple
				if( m_curMP < m_oldMP )
				{						
					string szText = string.Format("{0:n0}", m_oldMP - 1 );
					m_lblMPoint.text = szText;
					m_lblMPDesc1.text = szText;
					m_oldMP--;
				}
				else if( m_curMP > m_oldMP )
				{
					string szText = string.Format("{0:n0}", m_oldMP + 1 );
					m_lblMPoint.text = szText;
					m_lblMPDesc1.text = szText;
					m_oldMP++;
				}					
			}			
			deltaTime += Time.deltaTime;			
			yield return null;
		}		
		yield break;
	}
	
	/// <summary>
	/// Same one-unit stepping as the match-point effect, also mirrored into the condition
	/// description label.
	/// </summary>
	public System.Collections.IEnumerator BeginEffectCP()
	{
		float deltaTime = 0.0f;	
		while( m_curCP != m_oldCP )
		{				
			if( deltaTime > 0.02f )
			{
				// coin effect simple
				if( m_curCP < m_oldCP )
				{						
					string szText = string.Format("{0:n0}", m_oldCP - 1 );
					m_lblCPoint.text = szText;		
					m_lblCPDesc1.text = szText;
					m_oldCP--;
				}
				else if( m_curCP > m_oldCP )
				{
					string szText = string.Format("{0:n0}", m_oldCP + 1 );
					m_lblCPoint.text = szText;	
					m_lblCPDesc1.text = szText;
					m_oldCP++;
				}					
			}			
			deltaTime += Time.deltaTime;			
			yield return null;
		}		
		yield break;
	}
	
	// outside update force ctrl update
	public void ForceUpdateCoin()
	{
		// coin
		m_curCoin = ILSSingleton<ILSGameHubManager>.inst.GetPlayCoin();
		// Stopping first keeps a single coin animation running. It continues from the current
		// m_oldCoin toward the new target.
		StopCoroutine("BeginEffectCoin");
		StartCoroutine("BeginEffectCoin");
	}
	
	/// <summary>
	/// Overrides the base control's refresh. It sets every target, the caps, the item counts, the
	/// bonus text and the two cooldowns in one pass.
	/// </summary>
	protected override void UpdateControl()
	{		
		m_curGP = ILSSingleton<ILSClubManager>.inst.GetGP();
		m_curSP = ILSSingleton<ILSClubManager>.inst.GetSP();
		m_curTP = ILSSingleton<ILSClubManager>.inst.GetTP();
		m_curMP = ILSSingleton<ILSClubManager>.inst.GetClubMatchPoint();
		m_curCP = ILSSingleton<ILSClubManager>.inst.GetClubConditionPoint();
		
		// coin
		m_curCoin = ILSSingleton<ILSGameHubManager>.inst.GetPlayCoin();
		// On the first call, match and condition points use plain "{0}", while the coroutines
		// later use "{0:n0}". A value of 1000 therefore shows as "1000" at first and "1,000" after
		// counting.
		if( !bInit )
		{			
			m_lblGPoint.text = string.Format("{0:n0}", m_curGP );
			m_lblSPoint.text = string.Format("{0:n0}", m_curSP );
			m_lblTPoint.text = string.Format("{0:n0}", m_curTP );
			m_lblMPoint.text = m_lblMPDesc1.text = string.Format("{0}", m_curMP );
            m_lblCPoint.text = m_lblCPDesc1.text = string.Format("{0}", m_curCP );			
			m_lblCoin.text = ILSGlobal.CoinString(m_curCoin);
			
			m_oldGP = m_curGP;
			m_oldSP = m_curSP;
			m_oldTP = m_curTP;
			m_oldMP = m_curMP;
			m_oldCP = m_curCP;
			
			m_oldCoin = m_curCoin;			
			
			bInit = true;
		}
		else
		{
			// Each Stop-then-Start pair ensures that two coroutines never step the same m_old
			// field at once.
			StopCoroutine("BeginEffectGP");
			StartCoroutine("BeginEffectGP");
			
			StopCoroutine("BeginEffectSP");
			StartCoroutine("BeginEffectSP");
			
			StopCoroutine("BeginEffectTP");
			StartCoroutine("BeginEffectTP");
			
			StopCoroutine("BeginEffectMP");
			StartCoroutine("BeginEffectMP");
			
			StopCoroutine("BeginEffectCP");
			StartCoroutine("BeginEffectCP");
			
			// coin
			StopCoroutine("BeginEffectCoin");
			StartCoroutine("BeginEffectCoin");
		}
		
		// The match-point cap is the stamina of the club's current level. It stays 0 when the
		// level lookup returns iLevel 0.
		int iMatchMinus = 0;		
		sDataClubLevel cLevel = ILSSingleton<ILSDataManager>.inst.GetClubLevel( ILSSingleton<ILSClubManager>.inst.GetClubLevel() );
		if( cLevel.iLevel != 0 )
			iMatchMinus = cLevel.iStamina;
		
        m_lblMPointMax.text = string.Format("/{0}", iMatchMinus );
        // The condition cap is fixed at 100, the same limit that OnClickUseConditionPointRecovery
        // checks.
        m_lblCPointMax.text = string.Format("/{0}", 100 );
		m_lblMPointCount.text = m_lblMPDesc2.text = string.Format("x{0}", ILSSingleton<ILSClubManager>.inst.GetClubMatchPointCount());
		m_lblCPointCount.text = m_lblCPDesc2.text = string.Format("x{0}", ILSSingleton<ILSClubManager>.inst.GetClubConditionPointCount());	
		
		// Zero or negative results are printed as they are ("-5%", "0%"), and positive ones get a
		// plus sign ("+5%").
		int iBouns = ILSGlobal.CalcConditionPenalty( ILSSingleton<ILSClubManager>.inst.GetClubConditionPoint() );		
		m_lblCPBouns.text = string.Format("{0} {1}",  ILSSingleton<ILSDataManager>.inst.GetString( "label", "ability" ), 
				iBouns <= 0 ? string.Format("{0}%", iBouns ) : string.Format("+{0}%", iBouns ));
		
		// time effect
		m_fMPSec = ILSSingleton<ILSClubManager>.inst.GetClubMatchPointCool();
		m_fCPSec = ILSSingleton<ILSClubManager>.inst.GetClubConditionPointCool();
		
		// A cooldown label is shown only while its timer is non-zero.
		m_lblMPCool.gameObject.SetActive( m_fMPSec == 0.0f ? false : true );
		m_lblCPCool.gameObject.SetActive( m_fCPSec == 0.0f ? false : true );
	}

	/////////////////////////////////////////////////////////////////////
	// Update
	
	protected override void Update ()
	{
		base.Update ();
		
		// time effect by machpoint
		if( m_fMPSec != 0.0f )
		{
			// time decrease
			m_fMPSec = System.Math.Max( 0.0f, m_fMPSec - Time.deltaTime );
			// The cast happens before the division, so 125.7 s gives 125, shown as "2:05".
			m_lblMPCool.text = string.Format("{0}:{1:D2}", (int)m_fMPSec/60, (int)m_fMPSec%60);
			// The clamp makes the value exactly 0 once. The outer check then skips it, so the
			// refresh request is sent only once per countdown.
			if( m_fMPSec == 0.0f ) // ending
			{
				// server refresh 
				ILSSingleton<ILSWebServer>.inst.RequestWebServerMyClubState();
			}
		}
		
		//// time effect by condition point
		if( m_fCPSec != 0.0f )
		{
			// time decrease
			m_fCPSec = System.Math.Max( 0.0f, m_fCPSec - Time.deltaTime );
			m_lblCPCool.text = string.Format("{0}:{1:D2}", (int)m_fCPSec/60, (int)m_fCPSec%60);
			if( m_fCPSec == 0.0f ) // ending
			{
				// server refresh 
				ILSSingleton<ILSWebServer>.inst.RequestWebServerMyClubState();
			}
		}
		
		// panel change
		eILSPanel curPanel = ILSSingleton<ILSPanelManager>.inst.GetCurPanel();
		if( m_oldPanel != curPanel )
		{
            // The range Shop..Shop matches only Shop. Together with TransferMarket, these panels
            // show just group 5 and hide groups 0 to 4.
            if ((curPanel >= eILSPanel.Shop && curPanel <= eILSPanel.Shop) || (curPanel == eILSPanel.TransferMarket))
			{
				m_objType[0].SetActive(false);
				m_objType[1].SetActive(false);
				m_objType[2].SetActive(false);
				m_objType[3].SetActive(false);
				m_objType[4].SetActive(false);
				m_objType[5].SetActive(true);				
			}
			else
			{
				m_objType[0].SetActive(true);
				m_objType[1].SetActive(true);
				m_objType[2].SetActive(true);				
				m_objType[3].SetActive(true);
				m_objType[4].SetActive(true);
				m_objType[5].SetActive(false);
			}			
			m_oldPanel = curPanel;
		}
	}	
	
	// App focus
	public void OnApplicationFocus( bool focused )
	{
		// Unity calls this handler whenever the app gains or loses focus.
		if( focused == true )
		{
			// The coin balance is refreshed only while the coin group is visible and a wallet
			// address is set.
			if(( m_objType[5].gameObject.activeInHierarchy == true ) && ( ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress() != string.Empty ))
			{
				// refresh balance
				ILSSingleton<ILSGameHubManager>.inst.RefreshPlayCoin();
			}
			
			inTime = System.DateTime.Now;                
            // This is the time spent away; for example, 2.5 minutes gives 150 seconds. Math.Max
            // keeps the interval from going negative if the clock moved back.
            System.TimeSpan aTs = ( outTime == System.DateTime.MinValue ) ? System.TimeSpan.Zero : inTime - outTime;
            int iInterval = System.Math.Max(0, (int)aTs.TotalSeconds);
			
			// global time change
			ILSGlobal.SetGlobalTimeInterval( iInterval );
		}
		else
		{
			outTime = System.DateTime.Now;
		}
	}
	
	// button event
	void OnClickPopupTip(int idx)
	{
		ILSCtrlPopupTip ctrl = (ILSCtrlPopupTip)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTip);	
		if( ctrl != null )
			ctrl.SetPopup(idx);
	}
	
	void OnClickGoBuy(int handle)
	{
		// set shop guide enter
		int tabidx = handle - 100 + 2;
		ILSPanelShop ctrl =  (ILSPanelShop)ILSSingleton<ILSPanelManager>.inst.GetPanel( eILSPanel.Shop );	

		if( ctrl != null )
			ctrl.SetGuideEnter( tabidx );		
		
		// popup hide
		ILSCtrlPopupTip ctrl2 = (ILSCtrlPopupTip)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTip);	
		// The tip popup is closed by sending it OnClickExit, but only if it is showing.
		if(ctrl2.gameObject.activeInHierarchy)
			ctrl2.SendMessage("OnClickExit");
	}
	
	void OnClickLaunchApp()
	{
		// goto play hub
		ILSSingleton<ILSGameHubManager>.inst.OpenPlayWallet();
		
		// Without a wallet address, the wallet popup is also opened.
		if(ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress() == string.Empty )
		{
			ILSCtrlPopupWallet ctrl = (ILSCtrlPopupWallet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupWallet);	
			if( ctrl != null )
				ctrl.SetPopup();
		}	
		
		// popup hide
		ILSCtrlPopupTip ctrl2 = (ILSCtrlPopupTip)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTip);	
		if(ctrl2.gameObject.activeInHierarchy)
			ctrl2.SendMessage("OnClickExit");
	}
	
	void OnClickUseMatchPointRecovery()
	{
		// The item name is wrapped in NGUI colour markup for the popup text.
		string szName = string.Format( "[30b7e3]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString( "item", "40005") );
		if( ILSSingleton<ILSClubManager>.inst.GetClubMatchPointCount() > 0 )
		{
			int iMatchMax = 0;
			sDataClubLevel cLevel = ILSSingleton<ILSDataManager>.inst.GetClubLevel( ILSSingleton<ILSClubManager>.inst.GetClubLevel() );
			if( cLevel.iLevel != 0 )
				iMatchMax = cLevel.iStamina;
			
			// Using the item is offered only below the level's stamina cap; at or above the cap, a
			// message is shown instead.
			if( ILSSingleton<ILSClubManager>.inst.GetClubMatchPoint() < iMatchMax )
			{
				// Handle 1 with this gameObject as target sends the confirm back to OnPopupOK,
				// which requests the match-point use.
				ILSSingleton<ILSCtrlManager>.inst.ActivePopup( 1, this.gameObject, ePopupType.Confirm, 
				                                         string.Format( ILSSingleton<ILSDataManager>.inst.GetPopupMessage( "usingItem" ), szName ) );
			}
			else
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage( ILSSingleton<ILSDataManager>.inst.GetString("serverMsg", "2") );
			}
		}
		else
		{
			// goto shop.
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup( 103, null, ePopupType.Confirm, 
				                                               string.Format( ILSSingleton<ILSDataManager>.inst.GetPopupMessage( "notEnoughItem" ), szName ) );			

			// popup hide
			ILSCtrlPopupTip ctrl = (ILSCtrlPopupTip)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTip);	
			// Handle 103 has no target, so this class does not handle its confirm. The tip popup
			// is also closed here.
			if(ctrl.gameObject.activeInHierarchy)
				ctrl.SendMessage("OnClickExit");							
		}
	}
	
	void OnClickUseConditionPointRecovery()
	{
		// Mirrors the match-point handler, using a fixed cap of 100 and confirm handle 2.
		string szName = string.Format( "[b3e330]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString( "item", "40006") );
		if( ILSSingleton<ILSClubManager>.inst.GetClubConditionPointCount() > 0 )
		{
			if( ILSSingleton<ILSClubManager>.inst.GetClubConditionPoint() < 100 )
			{
				ILSSingleton<ILSCtrlManager>.inst.ActivePopup( 2, this.gameObject, ePopupType.Confirm, 
				                                         string.Format( ILSSingleton<ILSDataManager>.inst.GetPopupMessage( "usingItem" ), szName ) );
			}
			else
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage( ILSSingleton<ILSDataManager>.inst.GetString("serverMsg", "2") );
			}
		}
		else
		{
			// goto shop.
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup( 103, null, ePopupType.Confirm, 
				                                               string.Format( ILSSingleton<ILSDataManager>.inst.GetPopupMessage( "notEnoughItem" ), szName ) );
		}
	}
	
	/// <summary>
	/// The handles match the ActivePopup calls above. Any other handle is ignored.
	/// </summary>
	void OnPopupOK(int handle)
	{
		if( handle == 1)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingMatchPoints();
		}
		else if( handle == 2)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingConditions();
		}		
	}	
}
