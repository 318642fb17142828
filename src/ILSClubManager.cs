/*
 * Holds the signed-in club's state as string-array records: club info, player list, alarms,
 * prices, buffs, last-season rank and association building. Typed getters read fixed slots of
 * these records, converting them with Convert.ToInt32. The Replace* methods swap in a new record
 * and push derived formation data (tactics, player IDs, role positions) into ILSTacticsManager for
 * the Mine team. SetMyClubID either requests the club's full data from the web server or opens
 * club creation. Inventory and event setters update local lists and then refresh whichever of the
 * home or club-manage panels is enabled.
 */
using UnityEngine;
using System.Linq;

public class ILSClubManager : ILSSingleton<ILSClubManager>
{
	/// <summary>
	/// These three are filled together by SetDailyCount; the reward and banner flags are then
	/// consumed one read at a time.
	/// </summary>
	private int m_nMyClubID;
	private int m_nDailyCount;
	private int m_nDailyReward;
	private int m_nBanner;
	
 	public CClubInfo m_cMyClubInfo;
	public CPlayerList m_cMyPlayerList;
	public CMyClubAlarm m_cMyAlram;
	
	public CPriceInfo m_cPriceInfo;
	public CBuffEventInfoList m_cBuffList;
	public CLastSeasonRankInfo m_cLastSeasonRankInfo;
	public CAssociationBuildingInfo cAssociationBuildingInfo;
	
	/// <summary>
	/// Channel used for chat; the last chat ID below is tracked against it.
	/// </summary>
	protected int m_nChannelID = 3;
	protected int m_nLastChatID = 0;
	
	public bool m_bAssosiationInvitate = false;
	
	/// <summary>
	/// Time.time stamps, set by ReplaceMyClub and SetEventInfo respectively.
	/// </summary>
	public static float m_fLastUpdateTimeClub = 0.0f;
	public static float m_fLastUpdateTimeEvent = 0.0f;
	
	public System.Collections.Generic.List<CEvent> m_listEvent;
	public System.Collections.Generic.List<CInventory> m_listInven;
	
	/// <summary>
	/// The last chat ID is reset on every channel change, so an ID kept from one channel is never
	/// carried into another.
	/// </summary>
	public void SetChannelID(int nChannelID)
	{
		m_nChannelID = nChannelID;
		SetLastChatID(0);
	}
	
	public int GetChannelID()
	{
		return m_nChannelID;
	}
	
	public void SetLastChatID(int nChatID)
	{
		m_nLastChatID = nChatID;
	}
	
	public int GetLastChatID()
	{
		return m_nLastChatID;
	}
	
	/// <summary>
	/// Each getter reads one fixed slot of m_cMyClubInfo.param. For the numeric ones,
	/// Convert.ToInt32 turns a null string into 0 and throws on text that is not a number.
	/// </summary>
	public string GetClubName()
	{
		return m_cMyClubInfo.param[1];
	}
	
	public string GetClubCreateTime()
	{
		return m_cMyClubInfo.param[2];
	}
	
	public int GetMyClubID()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[0]);
	}

	public int GetClubLevel()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[8]);
	}

	public int GetClubLevelExp()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[9]); 
	}
 
	public int GetAssociationID()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[10]); 
	}
	
	public string GetAssociationName()
	{
		return m_cMyClubInfo.param[11]; 
	}
	
	public int GetClubPlayerCardCount()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[13]); 
	}

	public int GetClubExpansionPlayerCardCount()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[15]); 
	}
	
	public int GetClubPlayerCardMaxCount()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[17]); 
	}

	public int GetClubCabinetCount()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[14]); 
	}

	public int GetClubExpansionCabinetCount()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[16]); 
	}
	public int GetClubCabinetMaxCount()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[18]); 
	}

	public int GetGP()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[19]); 
	}

	public int GetSP()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[20]); 
	}

	public int GetTP()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[21]); 
	}

	public int GetHP()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[22]); 
	}

	public int GetDreamLeagueLeagueID()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[24]); 
	}
	
	public int GetWorldRankingPoint()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[25]); 
	}

	/// <summary>
	/// Slot 37 is also role position 0 in the nine-slot range read by GetMyPlayerRollPos.
	/// </summary>
	public int GetCaptainID()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[37]); 
	}
	
 	public int GetClubMatchPoint()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[26]);
	}
	public int GetClubMatchPointCool()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[27]);
	}
	public int GetClubMatchPointCount()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[28]);
	}	

	public int GetClubConditionPoint()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[29]);
	}
	public int GetClubConditionPointCool()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[30]);
	}
	public int GetClubConditionPointCount()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[31]);
	}

	public int GetTeamEmblem()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[32]);  
	}

	public int GetTeamUniform()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[33]);  
	}
	
	public int GetFriendInvite()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[61]);  
	}

	public int GetTournament512WinCount()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[63]);
	}
	
	public int GetTournament1024WinCount()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[64]);		
	}
	
	public string GetClubIntroduce()
	{
		return m_cMyClubInfo.param[3];
	}
	public int GetMannerPoint()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[5]);
	}
	public int GetMannerPointCool()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[6]);
	}
	public string GetClubNation()
	{
		return ILSGlobal.ParseClubNation(m_cMyClubInfo.param[7]);
	}
	
	
	public int GetChangeClubNameFlag()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[62]); 
	}
	public int GetAdmin()
	{
		return System.Convert.ToInt32(m_cMyClubInfo.param[4]); 
	}
	
	/// <summary>
	/// Each social type owns three consecutive slots (value, cool, success): Sponser 46-48, Stadium
	/// 49-51, Staff 52-54. This method reads the first of the three; any other type returns 0.
	/// </summary>
	public int GetClubSocial(eILSClubSocial eType)
	{
		int nValue = 0;
		if(eType == eILSClubSocial.Sponser)
		{
			nValue = System.Convert.ToInt32(m_cMyClubInfo.param[46]); 
		}
		else if(eType == eILSClubSocial.Stadium)
		{
			nValue = System.Convert.ToInt32(m_cMyClubInfo.param[49]); 
		}
		else if(eType == eILSClubSocial.Staff)
		{
			nValue = System.Convert.ToInt32(m_cMyClubInfo.param[52]); 
		}
		return nValue;
	}
	/// <summary>
	/// Second slot of each social triple: 47, 50 or 53.
	/// </summary>
	public int GetClubSocialCool(eILSClubSocial eType)
	{
		int nValue = 0;
		if(eType == eILSClubSocial.Sponser)
		{
			nValue = System.Convert.ToInt32(m_cMyClubInfo.param[47]); 
		}
		else if(eType == eILSClubSocial.Stadium)
		{
			nValue = System.Convert.ToInt32(m_cMyClubInfo.param[50]); 
		}
		else if(eType == eILSClubSocial.Staff)
		{
			nValue = System.Convert.ToInt32(m_cMyClubInfo.param[53]); 
		}
		return nValue;
	}
	/// <summary>
	/// Third slot of each social triple: 48, 51 or 54.
	/// </summary>
	public int GetClubSocialSuccess(eILSClubSocial eType)
	{
		int nValue = 0;
		if(eType == eILSClubSocial.Sponser)
		{
			nValue = System.Convert.ToInt32(m_cMyClubInfo.param[48]); 
		}
		else if(eType == eILSClubSocial.Stadium)
		{
			nValue = System.Convert.ToInt32(m_cMyClubInfo.param[51]); 
		}
		else if(eType == eILSClubSocial.Staff)
		{
			nValue = System.Convert.ToInt32(m_cMyClubInfo.param[54]); 
		}
		return nValue;
	}
	
	/// <summary>
	/// Slots 37 to 45 hold one player ID per role position, and the slot offset is the position.
	/// For example, if param[39] equals playerID the result is (eILSRollPos)2; if no slot matches,
	/// the result is None.
	/// </summary>
	public eILSRollPos GetMyPlayerRollPos(int playerID)
	{
		for(int i=0; i<9; i++)
		{
			int listID = System.Convert.ToInt32(m_cMyClubInfo.param[37+i]);
			if(listID == playerID)
				return (eILSRollPos) i;
		}
		
		// invalid
		return (eILSRollPos) eILSRollPos.None;
	}
 
	/// <summary>
	/// Same search as GetMyPlayerRollPos, run against another club's CClubInfo record.
	/// </summary>
	public eILSRollPos GetPlayerRollPos(CClubInfo cClubInfo, int playerID)
	{
		for(int i=0; i<9; i++)
		{
			int listID = System.Convert.ToInt32(cClubInfo.param[37+i]);
			if(listID == playerID)
				return (eILSRollPos) i;
		}
		
		// invalid
		return (eILSRollPos) eILSRollPos.None;
	}
	
	/// <summary>
	/// Same search again, for a CClub record.
	/// </summary>
	public eILSRollPos GetPlayerRollPos(CClub cClubInfo, int playerID)
	{
		for(int i=0; i<9; i++)
		{
			int listID = System.Convert.ToInt32(cClubInfo.param[37+i]);
			if(listID == playerID)
				return (eILSRollPos) i;
		}
		
		// invalid
		return (eILSRollPos) eILSRollPos.None;
	}
	
	/// <summary>
	/// Looks up the player's ID at the given list index, then finds its role position in the
	/// signed-in club.
	/// </summary>
	public eILSRollPos GetPlayerRollPosByIndex(int playerIndex)
	{
		CPlayer player = m_cMyPlayerList.cPlayer[playerIndex];
		int playerID = System.Convert.ToInt32(player.param[0]);
		
		return GetMyPlayerRollPos(playerID);
	}
	
	/// <summary>
	/// Both guest values are reset by every SetMyClubID call.
	/// </summary>
	public static int m_iGuestClubID = -1;
	public static string m_szGuestAccount = string.Empty;
	
	void Awake()
	{
		m_cMyClubInfo = new CClubInfo();
		m_cMyPlayerList = new CPlayerList();
	}
	
	/// <summary>
	/// The record holds the daily count in param[0], the reward flag in param[1] and the banner
	/// flag in param[2].
	/// </summary>
	public void SetDailyCount(CDaily cDaily)
	{
		m_nDailyCount = System.Convert.ToInt32(cDaily.param[0]);
		m_nDailyReward = System.Convert.ToInt32(cDaily.param[1]);
		m_nBanner = System.Convert.ToInt32(cDaily.param[2]);
	}
	
	public int GetDailyCount()
	{
		return m_nDailyCount;
	}
	
	/// <summary>
	/// Read-once flag: returns true only when the stored value is 1, then clears it, so later calls
	/// return false until SetDailyCount runs again.
	/// </summary>
	public bool IsDailyReward()
	{
		bool bDailyReward = m_nDailyReward == 1 ? true : false;
		m_nDailyReward = 0;
		return bDailyReward;
	}
	
	/// <summary>
	/// Read-once, like IsDailyReward.
	/// </summary>
	public bool IsOpenBanner()
	{
		bool bBanner = m_nBanner == 1 ? true : false;
		m_nBanner = 0;
		return bBanner;
	}
	
	public CPlayer GetPlayerbyIndex(int nFindIndex)
	{
		return m_cMyPlayerList.cPlayer[nFindIndex];
	}
	
	/// <summary>
	/// Linear search over the first nCount players by param[0]. A missing ID returns the first
	/// player, not null; GetPlayerIndexbyPlayerID reports a miss as -1 instead.
	/// </summary>
	public CPlayer GetPlayerbyPlayerID(int nFindPlayerID)
	{
		for (int i = 0; i < m_cMyPlayerList.nCount; ++i)
		{
			int iCurPlayerID = System.Convert.ToInt32(m_cMyPlayerList.cPlayer[i].param[0]);
			if (iCurPlayerID == nFindPlayerID)
			{
				return m_cMyPlayerList.cPlayer[i];
			}			
		}
		
		return m_cMyPlayerList.cPlayer[0];
	}

	public int GetPlayerIndexbyPlayerID(int nFindPlayerID)
	{
		for (int i = 0; i < m_cMyPlayerList.nCount; ++i)
		{
			int iCurPlayerID = System.Convert.ToInt32(m_cMyPlayerList.cPlayer[i].param[0]);
			if (iCurPlayerID == nFindPlayerID)
			{
				return i;
			}			
		}
		
		return -1;
	}

	/// <summary>
	/// Players whose role position in param[14] is below 999 form the squad, ordered by ascending
	/// position. OrderBy is stable, so equal positions keep list order. For example, positions 5,
	/// 0, 1000, 2 at indices 0 to 3 give indices 1, 3, 0. The caller's list is cleared before it is
	/// filled.
	/// </summary>
	public void GetSquadPlayerList(ref System.Collections.Generic.List<CPlayer> list)
	{
		// find squad
		System.Collections.Generic.Dictionary<int, int> map = new System.Collections.Generic.Dictionary<int, int>();
		for (int i = 0; i < m_cMyPlayerList.nCount; ++i)
		{
			int nRollPos = System.Convert.ToInt32(m_cMyPlayerList.cPlayer[i].param[14]);
			if(nRollPos < 999)
			{
				map.Add(i, nRollPos);
			}
		}
		
		System.Collections.Generic.List<int> squads = new System.Collections.Generic.List<int>();
		foreach (System.Collections.Generic.KeyValuePair<int, int> item in map.OrderBy(item => item.Value))
		{
			squads.Add(item.Key);
		}
		
		// clear
		list.Clear();
		
		for (int i = 0; i < squads.Count; ++i)
		{
			list.Add(m_cMyPlayerList.cPlayer[squads[i]]);
		}
	}

	/// <summary>
	/// Reserve players are those with role position exactly 1000, ordered by ascending param[38]. A
	/// position of 999 or above 1000 puts a player in neither this list nor the squad.
	/// </summary>
	public void GetReservePlayerList(ref System.Collections.Generic.List<CPlayer> list)
	{
		// find reserve
		System.Collections.Generic.Dictionary<int, int> map = new System.Collections.Generic.Dictionary<int, int>();
		for (int i = 0; i < m_cMyPlayerList.nCount; ++i)
		{
			int nRollPos = System.Convert.ToInt32(m_cMyPlayerList.cPlayer[i].param[14]);
			if(nRollPos == 1000)
			{
				int nStockCount = System.Convert.ToInt32(m_cMyPlayerList.cPlayer[i].param[38]);
				
				// sorted by Stock
				map.Add(i, nStockCount);
			}
		}

		System.Collections.Generic.List<int> squads = new System.Collections.Generic.List<int>();
		foreach (System.Collections.Generic.KeyValuePair<int, int> item in map.OrderBy(item => item.Value))
		{
			squads.Add(item.Key);
		}
		
		// clear
		list.Clear();
		
		for (int i = 0; i < squads.Count; ++i)
		{
			list.Add(m_cMyPlayerList.cPlayer[squads[i]]);
		}
	}
	
	public void SortPlayer(System.Collections.Generic.List<int> lisSorted)
	{
		
	}

	/// <summary>
	/// A positive ID triggers the full data request; zero or a negative ID opens the club-creation
	/// panel. Either way the guest ID and account are reset.
	/// </summary>
	public void SetMyClubID(int nMyClubID)
	{
		m_nMyClubID = nMyClubID;
		
		if(nMyClubID > 0)
		{
 			ILSSingleton<ILSWebServer>.inst.RequestWebServerMyClubTotalData(nMyClubID);
		}
		else
		{
			ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.CreateClub);
		}
		m_iGuestClubID = -1;
		m_szGuestAccount = string.Empty;
		
	}
	
	/// <summary>
	/// After storing the record and calling SetDirty, this reads the two team tactic slots (35, 36)
	/// and the nine role-position player IDs (37-45). It passes them to the tactics manager and
	/// stamps the club update time.
	/// </summary>
	public void ReplaceMyClub(CClubInfo cMyClubInfo)
	{
		m_cMyClubInfo = cMyClubInfo;
		m_cMyClubInfo.SetDirty();
		
		int [] TeamPositions = new int[2];
		int [] PlayerPositions = new int[9];
		
		TeamPositions[0] = System.Convert.ToInt32(m_cMyClubInfo.param[35]);
		TeamPositions[1] = System.Convert.ToInt32(m_cMyClubInfo.param[36]);
		for(int i=0; i<9; ++i)
		{
			PlayerPositions[i] = System.Convert.ToInt32(m_cMyClubInfo.param[37+i]);
		}
		
		ILSSingleton<ILSTacticsManager>.inst.SetTeamTactics((int)eILSTeamType.Mine, TeamPositions, PlayerPositions);

		m_fLastUpdateTimeClub = Time.time;
	}
	
	/// <summary>
	/// Merges a partial update into the current list in place, since cNewMyPlayerList is the same
	/// object. Each incoming player replaces the first entry with the same ID; incoming players not
	/// already in the list are dropped. The merged list then goes through ReplaceMyPlayerList so
	/// the formation is rebuilt.
	/// </summary>
	public void UpdateMyPlayerList(CPlayerList cUpdateMyPlayerList)
	{
		CPlayerList cNewMyPlayerList = m_cMyPlayerList;
		
		for(int i=0; i<cUpdateMyPlayerList.nCount; ++i)
		{
			CPlayer cUpdatePlayer = cUpdateMyPlayerList.cPlayer[i];
			int nUpdatePlayerID = System.Convert.ToInt32(cUpdatePlayer.param[0]);

			for(int j=0; j<cNewMyPlayerList.nCount; ++j)
			{
				CPlayer cMyPlayer = cNewMyPlayerList.cPlayer[j];
				int nMyPlayerID = System.Convert.ToInt32(cMyPlayer.param[0]);
				
				if(nMyPlayerID == nUpdatePlayerID)
				{
					cNewMyPlayerList.cPlayer[j] = cUpdatePlayer;
					break;
				}
			}
		}
		
		ReplaceMyPlayerList(cNewMyPlayerList);
	}
	

	/// <summary>
	/// Builds 18-slot arrays of player ID, role position and tactics for the tactics manager. With
	/// exactly 18 squad players, their values are copied in squad order. Otherwise a warning
	/// message is shown, the squad fills the first slots, and each remaining slot is filled from
	/// the reserve list. Unfilled slots keep the array defaults: ID 0, position 0, tactics null.
	/// </summary>
	public void ReplaceMyPlayerList(CPlayerList cMyPlayerList)
	{
		m_cMyPlayerList = cMyPlayerList;

		ILSSingleton<ILSIllustratedManager>.inst.OnSetList();
		
		int[] playerID = new int[18];
		int[] rollPos = new int[18];
		string[] tactics = new string[18];			

		System.Collections.Generic.List<CPlayer> squad = new System.Collections.Generic.List<CPlayer>();
		GetSquadPlayerList(ref squad);

		if(squad.Count == 18)
		{	
			for(int i=0; i<18; ++i)
			{
				CPlayer player = squad[i];
				playerID[i] = System.Convert.ToInt32(player.param[0]);
				rollPos[i] = System.Convert.ToInt32(player.param[14]);
				tactics[i] = player.param[15];
			}
		}
		else
		{
			// invalid squad
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("invalidSquad"));
			
			// get reserve list
			System.Collections.Generic.List<CPlayer> reserve = new System.Collections.Generic.List<CPlayer>();
			GetReservePlayerList(ref reserve);
			
			for(int i=0; i<18; ++i)
			{
				if(i < squad.Count)
				{
					CPlayer player = squad[i];
					playerID[i] = System.Convert.ToInt32(player.param[0]);
					rollPos[i] = System.Convert.ToInt32(player.param[14]);
					tactics[i] = player.param[15];
				}
				else
				{
					// bUseable is true when an earlier slot already holds role position 0. An
					// unfilled earlier slot also counts, because its default position is 0.
					bool bUseable = false;
					for(int j=0; j<i; ++j)
					{
						if(rollPos[j] == 0)
						{
							bUseable = true;
							break;
						}
					}
					
					if(!bUseable)	// no keeper in squad yet
					{
						// Takes the first reserve player whose param[38] is 0 and writes position
						// "0" into that player's own record. If no reserve player qualifies, the
						// slot stays at its defaults.
						for(int j=0; j<reserve.Count; ++j)
						{
							CPlayer player = reserve[j];
							if (System.Convert.ToInt32(player.param[38]) != 0)
							{
								continue;
							}
							
							player.param[14] = "0";
							playerID[i] = System.Convert.ToInt32(player.param[0]);
							rollPos[i] = System.Convert.ToInt32(player.param[14]);
							tactics[i] = player.param[15];
							break;
						}
					}
					else
					{
						// Marks every position 0 to 32 already used across all 18 slots; unfilled
						// later slots mark position 0 through their default. Every stored position
						// must lie within 0 to 32, or the marking indexes outside bExist.
						bool[] bExist = new bool[33];
						for(int j=0; j<33; ++j) bExist[j] = false;
						for(int j=0; j<18; ++j) bExist[rollPos[j]] = true;
						
						for(int j=0; j<reserve.Count; ++j)
						{
							CPlayer player = reserve[j];
							// Skips players with param[38] equal to 0 and players whose ID is
							// already in slots 0 to i-1; the IndexOf range covers only those
							// earlier slots.
							if (System.Convert.ToInt32(player.param[38]) == 0 || System.Array.IndexOf(playerID, System.Convert.ToInt32(player.param[0]), 0, i) >= 0)
							{
								continue;
							}

							bool bFind = false;
							// Gives the player the lowest free position and writes it into the
							// player's record. For example, if positions 0 to 16 are taken, k
							// becomes 17.
							for(int k=0; k<33; ++k)
							{
								if(!bExist[k])
								{
									player.param[14] = string.Format("{0}", (object)k);
									playerID[i] = System.Convert.ToInt32(player.param[0]);
									rollPos[i] = System.Convert.ToInt32(player.param[14]);
									tactics[i] = player.param[15];
									bFind = true;
									break;
								}
							}
							
							if(bFind == true)
								break;
						}
					}
				}
			}
		}
		
		// All three arrays are pushed whether or not every slot was filled.
		ILSSingleton<ILSTacticsManager>.inst.SetPlayerID((int)eILSTeamType.Mine, playerID);
		ILSSingleton<ILSTacticsManager>.inst.SetPlayerFormation((int)eILSTeamType.Mine, rollPos);
		ILSSingleton<ILSTacticsManager>.inst.SetPlayerTactics((int)eILSTeamType.Mine, tactics);
	}
	
	public void ReplaceMyAlarm(CMyClubAlarm list)
	{
		m_cMyAlram = list;
		bInitAlarm = true;
	}
	
	/// <summary>
	/// Stays false until ReplaceMyAlarm has stored an alarm record, so UpdateMyAlarm does nothing
	/// before then.
	/// </summary>
	bool bInitAlarm = false;
	/// <summary>
	/// Clears the alarm slot for eType locally to "0" and then tells the web server.
	/// </summary>
	public void UpdateMyAlarm(eILSMSGMyClubAlarm eType)
	{
		if(bInitAlarm == false)
			return;
		
		m_cMyAlram.param[(int)eType] = "0";
		ILSSingleton<ILSWebServer>.inst.RequestWebServerUpdateMyClubAlarm(eType);
	}

	public void ReplacePriceInfo(CPriceInfo cPriceInfo)
	{
		m_cPriceInfo = cPriceInfo;
	}
	
	/// <summary>
	/// Keeps only the latest event: the list is cleared before the new one is added. The home panel
	/// is refreshed if it is enabled; otherwise the club-manage inventory is refreshed.
	/// </summary>
	public void SetEventInfo(CEvent data)
	{
		m_fLastUpdateTimeEvent = Time.time;
		
		if (m_listEvent == null) {
			m_listEvent = new System.Collections.Generic.List<CEvent>();
		}

		m_listEvent.Clear();
		m_listEvent.Add(data);
		
		ILSPanelHome pHome = (ILSPanelHome)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Home);
		if(pHome)
		{
			pHome.m_ctrlHomeItemList.SetEventInfo();
		}
		else
		{
			ILSPanelClub pClub = (ILSPanelClub)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.ClubManage);
			if(pClub)
			{
				pClub.m_ctrlInven.OnSetEventItem();
			}
		}
	}

	public void SetEventBingoInfo(CBingoInfo cBingoInfo, CBingoPlayerList cBingoPlayerList, CBingoLineList cBingoLineList)
	{
		// The bingo popup is updated only while it is active; the home panel is updated only if it
		// is enabled.
		ILSCtrlPopupEventBingo ctrpopupbingo = ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEventBingo).gameObject.GetComponent<ILSCtrlPopupEventBingo>();
		if(ctrpopupbingo.gameObject.active)
		{
			ctrpopupbingo.SetPlayerList(cBingoPlayerList, cBingoLineList);
		}
		
		ILSPanelHome pHome = (ILSPanelHome)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Home);
		if(pHome)
		{
			pHome.m_ctrlHomeItemList.SetEventBingoInfo(cBingoInfo);
		}		
	}
	
	/// <summary>
	/// More than one entry replaces the whole inventory. Exactly one entry is an upsert: it is
	/// appended if its item ID is absent, then UpdateInvenInfo writes its count onto every entry
	/// with that ID. Zero entries leave the list untouched. The club panel is refreshed in every
	/// case, and twice for a single entry.
	/// </summary>
	public void SetInvenInfo(CInventoryList list)
	{
		if (m_listInven == null) {
			m_listInven = new System.Collections.Generic.List<CInventory>();
		}
		
		if(list.nCount > 1) {
			m_listInven.Clear();
			for(int chk = 0; chk < list.nCount; chk++) {
				m_listInven.Add(list.cInventory[chk]);
			}
		} else if(list.nCount == 1) {
			int iItemID = System.Convert.ToInt32(list.cInventory[0].param[0]);
			string szItemCount = list.cInventory[0].param[1];
			if(!m_listInven.Any(inv => System.Convert.ToInt32(inv.param[0]) == iItemID)) {
				m_listInven.Add(list.cInventory[0]);
			}
			UpdateInvenInfo(iItemID, szItemCount);
		}
		
		ILSPanelClub pClub = (ILSPanelClub)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.ClubManage);
		if(pClub)
		{
			pClub.m_ctrlInven.OnSetInvenItem();
		}
	}

	/// <summary>
	/// Writes the count into every entry with a matching ID. m_listInven must already exist, which
	/// SetInvenInfo ensures.
	/// </summary>
	public void UpdateInvenInfo(int iUpdateItemID, string szUpdateItemCount)
	{
		for(int i = 0; i < m_listInven.Count; ++i)
		{
			CInventory data = m_listInven[i];
			int iItemID = System.Convert.ToInt32(data.param[0]);

			if(iItemID == iUpdateItemID)
			{
				data.param[1] = szUpdateItemCount;
			}
		}
		
		ILSPanelClub pClub = (ILSPanelClub)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.ClubManage);
		if(pClub)
		{
			pClub.m_ctrlInven.OnSetInvenItem();
		}
	}
	
	/// <summary>
	/// Returns the count of the last entry with a matching ID, or 0 when the list is null, empty or
	/// has no match.
	/// </summary>
	public int GetInvenCount(int iGetItemID)
	{
		if (m_listInven == null || m_listInven.Count == 0)
			return 0;
		
		int iGetCount = 0;
		for(int i = 0; i < m_listInven.Count; ++i)
		{
			CInventory data = m_listInven[i];
			int iItemID = System.Convert.ToInt32(data.param[0]);

			if(iItemID == iGetItemID)
			{
				iGetCount = System.Convert.ToInt32(data.param[1]);
			}
		}
		
		return iGetCount;
	}
	
	/// <summary>
	/// True when any buff in the first nCount entries has param[0] equal to eType; m_cBuffList must
	/// already be set.
	/// </summary>
	public bool IsEnableBuff(eILSBuffEventID eType)
	{
		for(int i=0; i<m_cBuffList.nCount; ++i)
		{
			CBuffEventInfo buff = m_cBuffList.cBuffEventInfo[i];
			int buffID = System.Convert.ToInt32(buff.param[0]); 
			
			if(buffID == (int)eType)
			{
				return true;
			}
		}
		return false;
	}

 	public bool IsDreamLeagueNotYet()
	{
		return m_bDreamLeagueNotYet;
	}
	
	public void SetDreamLeagueNotYet(bool bNotYet)
	{
		m_bDreamLeagueNotYet = bNotYet;
	}
	
 	public bool IsDreamLeagueLock()
	{
		return m_bDreamLeagueLock;
	}
	
	public void SetDreamLeagueLock(bool bLock)
	{
		m_bDreamLeagueLock = bLock;
	}
	
	/// <summary>
	/// Dream league starts as not yet available and unlocked.
	/// </summary>
	bool m_bDreamLeagueNotYet = true;
	bool m_bDreamLeagueLock = false;
	
	
 	public bool IsWorldRankingLock()
	{
		return m_bWorldRankingLock;
	}
	
	public void SetWorldRankingLock(bool bLock)
	{
		m_bWorldRankingLock = bLock;
	}	
	
 	public bool IsChallengeLock()
	{
		return m_bChallengeLock;
	}
	
	public void SetChallengeLock(bool bLock)
	{
		m_bChallengeLock = bLock;
	}	
	
	bool m_bWorldRankingLock = false;
	bool m_bChallengeLock = false;

	public int GetChatBadgeIndex()
	{
		return IsValidBadge (m_cLastSeasonRankInfo);
	}
	
	/// <summary>
	/// Despite its name, this counts how many of six last-season records fall within their limits,
	/// from 0 to 6. A record of 0 means none. The limits are: hunt (param[6]) at most 2, challenge
	/// (7) at most 2, league (2) at most 5, special (3) at most 5, 512 tournament (5) at most 5,
	/// valor (1) at most 3. For example, hunt 1, league 7, valor 3 and the rest 0 give 2. A null
	/// info gives 0.
	/// </summary>
	public int IsValidBadge(CLastSeasonRankInfo info)
	{
		if(info == null) return 0;
		
		int recordHunt = System.Convert.ToInt32(info.param[6]);
		int recordChallenge = System.Convert.ToInt32(info.param[7]);
		int recordLeague = System.Convert.ToInt32(info.param[2]);
		int recordSpecial = System.Convert.ToInt32(info.param[3]);

		int recordC512 = System.Convert.ToInt32(info.param[5]);
		int valor = System.Convert.ToInt32(info.param[1]);

		int rank = 0;
		if(recordHunt != 0 && recordHunt <= 2)
			rank ++;
		if(recordChallenge != 0 && recordChallenge <= 2)
			rank ++;
		if(recordLeague != 0 && recordLeague <= 5)
			rank ++;
		if(recordSpecial != 0 && recordSpecial <= 5)
			rank ++;

		if(recordC512 != 0 && recordC512 <= 5)
			rank ++;
		if(valor != 0 && valor <= 3)
			rank ++;
		return rank;
	}
	
	int m_chatColor = 0;
	public int GetChatColorIndex()
	{
		return m_chatColor;

	}
	
	public void SetChatColorIndex(int index)
	{
		m_chatColor = index;
	}
	
	/// <summary>
	/// Returns the SP value in param[4] only when the flag in param[5] is nonzero; a missing record
	/// or a zero flag gives 0.
	/// </summary>
	public int IsEnableAssosiationBuff_SP()
	{
		if(cAssociationBuildingInfo == null)
			return 0;
		
		if(System.Convert.ToInt32(cAssociationBuildingInfo.param[5]) == 0)
			return 0;
		
		return System.Convert.ToInt32(cAssociationBuildingInfo.param[4]);
	}
	
	/// <summary>
	/// Same gate for the EXP value: param[6] is returned only when param[7] is nonzero.
	/// </summary>
	public int IsEnableAssosiationBuff_EXP()
	{
		if(cAssociationBuildingInfo == null)
			return 0;

		if(System.Convert.ToInt32(cAssociationBuildingInfo.param[7]) == 0)
			return 0;
		
		return System.Convert.ToInt32(cAssociationBuildingInfo.param[6]);		
	}
}
