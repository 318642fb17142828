/*
 * Shows the name and a live countdown for an item the player's club is using, reading the item and
 * its remaining seconds from the club's param array. SetUsingItemInfo turns those seconds into an
 * absolute end time by adding ILSClubManager.m_fLastUpdateTimeClub, and hides the object if
 * nothing remains. It then starts StartCoolTime, which rewrites the description each frame and
 * deactivates the object when the time runs out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ILSCtrlUsingItemInfo : ILSCtrl
{
	private string		m_strName;
	private string		m_strDesc;
	private float		m_fRemainTime;
	private int			m_itemType;

	public UILabel		m_lblName;
	public UILabel		m_lblDesc;

	public void SetUsingItemInfo( int itemType )
	{
		m_itemType = itemType;

		// Type 56 uses fixed item 21000, param[55] for seconds and param[56] for curDay. Any other
		// type reads the item index from param[itemType] and the seconds from param[itemType + 1].
		if(itemType == 56)
		{
			int itemIdx = 21000;
			m_fRemainTime = Convert.ToInt32( ILSSingleton< ILSClubManager >.inst.m_cMyClubInfo.param[ 55 ]) + ILSClubManager.m_fLastUpdateTimeClub;
			int curDay = Convert.ToInt32( ILSSingleton< ILSClubManager >.inst.m_cMyClubInfo.param[ 56 ]);
			float Remain = Mathf.Max( 0, m_fRemainTime - Time.time );

			// Stays visible while either days or seconds remain.
			if( curDay == 0 && Remain == 0 )
			{
				gameObject.SetActive( false );
				return;
			}
			sDataItem dataItem = ILSSingleton< ILSDataManager >.inst.GetItem( itemIdx );
			m_strName = ILSSingleton< ILSDataManager >.inst.GetString( "item", dataItem.szKeyName );
			if( m_lblName )
			{
				m_lblName.text = m_strName;

				if( curDay > 0 )
				{
					m_lblName.text += string.Format("({0}{1})", curDay, ILSSingleton<ILSDataManager>.inst.GetString("time", "day"));
				}
			}
		}
		else
		{
			int itemIdx = Convert.ToInt32( ILSSingleton< ILSClubManager >.inst.m_cMyClubInfo.param[ itemType ]);
			m_fRemainTime = Convert.ToInt32( ILSSingleton< ILSClubManager >.inst.m_cMyClubInfo.param[ itemType+1 ]) + ILSClubManager.m_fLastUpdateTimeClub;
			float Remain = Mathf.Max( 0, m_fRemainTime - Time.time );
			if( Remain == 0 )
			{
				gameObject.SetActive( false );
				m_fRemainTime	= 0;
				return;
			}
			// A zero item index returns without activating the object or starting the countdown.
			if(itemIdx == 0)
			{
				return;
			}
			sDataItem dataItem = ILSSingleton< ILSDataManager >.inst.GetItem( itemIdx );
			m_strName = ILSSingleton< ILSDataManager >.inst.GetString( "item", dataItem.szKeyName  );
			if( m_lblName )
			{
				m_lblName.text	= m_strName;
			}
		}

		gameObject.SetActive( true );
		StartCoroutine( "StartCoolTime" );
	}

	public IEnumerator StartCoolTime()
	{
		int remainDayOrigin	= Convert.ToInt32( ILSSingleton< ILSClubManager >.inst.m_cMyClubInfo.param[ 56 ]);
		// Once Remain reaches 0 the field is zeroed, so this frame still shows 0 before the loop
		// exits.
		while( m_fRemainTime > 0 )
		{
			float	Remain	= Mathf.Max( 0, m_fRemainTime - Time.time );
			if( Remain == 0 )
			{
				m_fRemainTime	= 0;
			}

			// A Remain of 90061 s splits into 1 day, 1 hour, 1 minute and 1 second.
			int day		= (int)(Remain / 86400);
				Remain	= (int)(Remain % 86400);
			int hour	= (int)(Remain / 3600);
				Remain	= (int)(Remain % 3600);
			int min		= (int)(Remain / 60);
			int sec		= (int)(Remain % 60);
			
			m_strDesc	= ILSSingleton< ILSDataManager >.inst.GetString("label", "period") + ": ";
			// Under an hour shows minutes and seconds. Under a day uses the hour format with hours
			// and minutes. Otherwise it shows days and hours.
			if( day == 0 && hour == 0 )
			{
				m_strDesc	+= string.Format("{0}{1} {2}{3}", min, ILSSingleton<ILSDataManager>.inst.GetString("time", "min"), sec, ILSSingleton<ILSDataManager>.inst.GetString("time", "sec"));
			}
			else if( day == 0 )
			{
				m_strDesc	+= string.Format( ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "hour"), hour, min );
			}
			else
			{
				m_strDesc	+= string.Format( ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "day"), day, hour );
			}

			m_lblDesc.text	= m_strDesc;
			yield return null;
		}

		this.gameObject.SetActive(false);
	}
}
