using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

// the game's shared values and helpers: server clock, squad slots, price and limit tables,
// player and item ability sums, input checks, text formats, links
public static class ILSGlobal
{
	#region Constants
	// grade 1~6 (C, B, A, S, SS, SSS); index 0 unused
	public static string[] m_szGradeName		= { "", "C", "B", "A", "S", "SS", "SSS" };
	public static int[] m_gradeExp				= { 0, 100, 200, 400, 800, 1600, 0 };		// evolution exp of a grade, 0: last grade
	public static int[] m_addupExp				= { 0, 10, 20, 40, 80, 160, 320 };			// exp a material card of a grade gives
	public static int[] m_addSP					= { 0, 10, 20, 40, 80, 160, 320 };			// SP per material level
	public static int[] m_transferExp			= { 0, 100, 200, 400, 800, 1600, 3200 };	// exp a card of a grade passes on
	public static int[] m_transferSP			= { 0, 500, 1000, 2000, 4000, 8000, 16000 };
	public static int[] m_enhanceSP				= { 0, 1000, 2000, 4000, 8000, 16000, 32000 };
	public static int[] m_combineSP				= { 0, 1000, 2000, 4000, 8000, 16000, 32000 };
	public static int[] m_playerSellSP			= { 0, 100, 300, 1000, 3000, 10000, 30000 };
	public static int[] m_heroUpgradeSP			= { 0, 0, 0, 0, 50000, 100000, 0 };
	public static int[] m_heroUpgradeEnhanceCount = { 1, 3, 5, 7 };						// reinforce steps of a hero upgrade
	public static int[] m_iLimitHeroReinforce	= { 0, 1, 2, 3, 4, 5, 6 };
	public static int[] m_limitPlayerSellPLC	= { 0, 1, 2, 5, 10, 30, 100 };				// lowest market price (PLC)
	public static int[] m_socketEnchanceMAX		= { 0, 1, 2, 3, 4, 5, 5 };					// socket levels of a player grade
	public static int[] m_socketEnchanceSP		= { 0, 1000, 2000, 4000, 8000, 16000, 32000 };// SP to reach a socket level
	public static int[] m_cabinetSellSP			= { 0, 50, 150, 500, 1500, 5000, 15000 };	// SP for selling an item of a grade
	public static int[] m_cabinetUpgradeSP		= { 0, 100, 200, 400, 700, 1100, 1600, 2200, 2900, 3700, 4600 };	// SP to reach an item level
	public static int[] m_itemCombineSP			= { 0, 500, 1000, 2000, 4000, 8000, 16000 };
	public static int[] m_tournamentSP			= { 0, 2000, 5000 };						// entry fee of a tournament (type 1, 2), as its list shows it
	public static int[] m_trainingImmediateTime	= { 1, 3, 6, 12, 24, 100000 };				// remaining hours below which...
	public static int[] m_trainingImmediateGP	= { 5, 10, 20, 30, 50, 80 };				// ...finishing a training costs this GP
	public static float[] m_shopDiscount		= { 0f, 0.05f, 0.1f };						// GP discount: 1 item, several, 10
	public static int[] m_assosiationUpgrade	= { 2, 2, 2, 1, 1 };						// % per level of each association buff
	public static int[] m_arcadeDifficultyReward = { 10, 20, 30, 40, 50, 70, 100, 150 };
	public static int[] m_challengeGroupLvLimit	= { 1, 15, 30, 50, 1000 };					// club levels of the challenge groups 1~4
	public static int[] m_challengeGroupReward	= { 1, 2, 3, 10, 30, 50, 100 };				// rank limits of the group rewards
	public static int[] m_challengeOverallReward = { 1, 3, 10, 50, 100, 500, 1000, int.MaxValue };	// the last: no reward
	public static int[] m_dreamleaguerankReward	= { 7, 4, 3, 2, 1 };						// first ranks of the reward steps
	public static int[] m_worldrankingReward	= { 1000, 500, 300, 200, 100, 50, 30, 20, 10, 5, 3, 2, 1 };
	public static int[,] m_bingoLineComplete	= {											// cells of the 12 lines of the 5x5 bingo
		{ 0, 1, 2, 3, 4 }, { 5, 6, 7, 8, 9 }, { 10, 11, 12, 13, 14 }, { 15, 16, 17, 18, 19 }, { 20, 21, 22, 23, 24 },
		{ 0, 5, 10, 15, 20 }, { 1, 6, 11, 16, 21 }, { 2, 7, 12, 17, 22 }, { 3, 8, 13, 18, 23 }, { 4, 9, 14, 19, 24 },
		{ 0, 6, 12, 18, 24 }, { 4, 8, 12, 16, 20 } };

	const int		FRIEND_MAX				= 50;
	const int		NAME_LENGTH_MIN			= 2;
	const int		NAME_LENGTH_MAX			= 12;
	const int		TEXT_LENGTH_MAX			= 100;
	const int		DREAMLEAGUE_TOP			= 7;
	const int		DREAMLEAGUE_UP_RANK		= 2;		// ranks up to this go up a league
	const int		DREAMLEAGUE_DOWN_RANK	= 9;		// ranks from this go down
	const float		SOCKET_BONUS_NORMAL		= 2f;		// % per socket level
	const float		SOCKET_BONUS_HERO		= 3f;
	const float		SKILL_LEVEL_RATE		= 0.25f;	// skill value per skill level above 1
	const float		ITEM_GRADE_VALUE		= 1.5f;		// item ability per grade
	const float		ITEM_LEVEL_VALUE		= 0.3f;		// item ability per reinforce level
	const float		ITEM_POSITION_RATE		= 0.5f;		// worn by a player of another position
	const float		TRAINING_UNIT			= 0.1f;		// training results are tenths of a point
	const float		HERO_GROWTH				= 1.5f;
	const int		SCREEN_HEIGHT			= 720;
	const string	MARKET_URL				= "market://details?id=com.ilovesoccer.game";
	const string	COMMUNITY_URL			= "https://community.ilovesoccer.example/";
	const string	MAIL_ADDRESS			= "mailto:help@ilovesoccer.example";

	// level-up growth per level of each ability (attack, defense, dribble, pass, strength, technique, teamwork, goalkeeping) by position GK, DF, MF, FW
	static float[,] m_fLevelupStats = {
		{ 0.1f, 0.3f, 0.1f, 0.2f, 0.3f, 0.1f, 0.2f, 0.7f },
		{ 0.1f, 0.6f, 0.2f, 0.3f, 0.5f, 0.2f, 0.3f, 0f },
		{ 0.3f, 0.3f, 0.4f, 0.6f, 0.3f, 0.4f, 0.4f, 0f },
		{ 0.6f, 0.1f, 0.5f, 0.3f, 0.4f, 0.5f, 0.2f, 0f } };
	// second ability of an item by where it is worn: upper teamwork, lower strength, shoes technique
	static int[] m_iWearAbility = { 6, 4, 5 };
	#endregion

	#region Variables
	public static int m_squadAllCnt = 1;		// squads kept
	public static int m_squadCurEdit = 0;		// squad being edited
	public static int m_squadSaved = 0;			// squad in use
	public static bool mIsPurchaseRepair = false;
	public static int orignalHeight = SCREEN_HEIGHT;

	static int m_iServerTime = 0;				// seconds of the server's day it sent
	static float m_fServerTimeAt = 0f;			// game time then
	static int m_iTimeInterval = 0;				// seconds the game was away since
	#endregion

	#region Server clock
	public static void SetGlobalTimer(int iServerTime)
	{
		m_iServerTime = iServerTime;
		m_fServerTimeAt = Time.time;
		m_iTimeInterval = 0;
	}

	public static void SetGlobalTimeInterval(int iInterval)
	{
		m_iTimeInterval += iInterval;
	}

	// seconds of the server's day now
	public static int GetGlobalTimer()
	{
		int iTime = m_iServerTime + m_iTimeInterval + (int)(Time.time - m_fServerTimeAt);
		return iTime % 86400;
	}
	#endregion

	#region Text
	public static bool JsonDataContainsKey(LitJson.JsonData data, string szKey)
	{
		if (data == null || !data.IsObject)
		{
			return false;
		}
		return ((IDictionary)data).Contains(szKey);
	}

	// play coin is kept in hundredths
	public static string CoinString(int iCoin)
	{
		return string.Format("{0:n2}", iCoin / 100.0);
	}

	public static string TimeStringSimple(int iSec)
	{
		iSec = Math.Max(0, iSec);
		return string.Format("{0}:{1:D2}:{2:D2}", iSec / 3600, (iSec % 3600) / 60, iSec % 60);
	}

	public static string TimeStringSimpleMore(int iSec)
	{
		iSec = Math.Max(0, iSec);
		int iDay = iSec / 86400;
		string szTime = string.Format("{0:D2}:{1:D2}:{2:D2}", (iSec % 86400) / 3600, (iSec % 3600) / 60, iSec % 60);
		if (iDay > 0)
		{
			szTime = string.Format("{0}{1} {2}", iDay, ILSSingleton<ILSDataManager>.inst.GetString("time", "day"), szTime);
		}
		return szTime;
	}

	// a date of the server ("yyyy-MM-dd HH:mm:ss")
	public static DateTime ConvertTimeToSystem(string szTime)
	{
		DateTime dt;
		if (DateTime.TryParse(szTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
		{
			return dt;
		}
		return DateTime.Now;
	}

	// time left until a server date, or the date once it has passed
	public static string ConvertToReaminingTime(string szTime)
	{
		DateTime dt = ConvertTimeToSystem(szTime);
		int iRemain = (int)(dt - DateTime.Now).TotalSeconds;
		if (iRemain <= 0)
		{
			return dt.ToString("yyyy.MM.dd HH:mm", CultureInfo.InvariantCulture);
		}

		ILSDataManager data = ILSSingleton<ILSDataManager>.inst;
		int iDay = iRemain / 86400;
		int iHour = (iRemain % 86400) / 3600;
		int iMin = (iRemain % 3600) / 60;
		if (iDay > 0)
		{
			return string.Format(data.GetString("remainTime", "day"), iDay, iHour);
		}
		if (iHour > 0)
		{
			return string.Format(data.GetString("remainTime", "hour"), iHour, iMin);
		}
		return string.Format("{0}{1}", iMin, data.GetString("time", "min"));
	}

	// the country code of a club's nation ("ko_KR", "KR" -> "KR")
	public static string ParseClubNation(string szNation)
	{
		if (string.IsNullOrEmpty(szNation))
		{
			return string.Empty;
		}
		string[] arrToken = szNation.Split(new char[] { '_', '-', ',', '|' }, StringSplitOptions.RemoveEmptyEntries);
		if (arrToken.Length == 0)
		{
			return string.Empty;
		}
		return arrToken[arrToken.Length - 1].Trim().ToUpper();
	}

	// a card's own name, or the real player's name
	public static string GetRealPlayerCardName(string szName, int iLicense)
	{
		if (string.IsNullOrEmpty(szName))
		{
			return ILSSingleton<ILSDataManager>.inst.GetString("player", iLicense % 10000);
		}
		return szName;
	}

	public static string RewardItemString(int iItemID, int iCount)
	{
		sDataItem item = ILSSingleton<ILSDataManager>.inst.GetItem(iItemID);
		string szName = (item.iID != 0) ? ILSSingleton<ILSDataManager>.inst.GetString("item", item.szKeyName) : string.Empty;
		if (iCount > 1)
		{
			return string.Format("{0} x{1:n0}", szName, iCount);
		}
		return szName;
	}

	// one line of the chat list, empty if it is not for this club; the club's name right before the colon,
	// "(association)" before it, as ILSDataManager.IsCutout and ILSCtrlPopupChatting.SetClubInfo read it
	public static string GetChatString(CChat cChat, ref Color32 color)
	{
		ILSDataManager data = ILSSingleton<ILSDataManager>.inst;
		ILSClubManager club = ILSSingleton<ILSClubManager>.inst;
		eILSChatType eType = (eILSChatType)ParseInt(cChat.param[(int)eILSMSGChat.ChatType]);
		string szName = cChat.param[(int)eILSMSGChat.SendClubName];
		string szMsg = cChat.param[(int)eILSMSGChat.ChatMsg] ?? string.Empty;

		if (eType == eILSChatType.Boast)
		{
			// "key,arg1,arg2...": the chat string of the key filled with the args
			string[] arrToken = szMsg.Split(',');
			object[] arrArg = new object[arrToken.Length - 1];
			Array.Copy(arrToken, 1, arrArg, 0, arrArg.Length);
			color = new Color32(0xFF, 0xD2, 0x00, 0xFF);
			try
			{
				return string.Format(data.GetString("chat", arrToken[0]), arrArg);
			}
			catch (FormatException)
			{
				return string.Join(" ", arrToken, 1, arrArg.Length);
			}
		}
		if (eType == eILSChatType.Notice)
		{
			color = new Color32(0xFF, 0x8C, 0x00, 0xFF);
			return string.Format("[{0}] {1}", data.GetString("chat", "notice"), szMsg);
		}
		if (eType == eILSChatType.Whisper)
		{
			int iMyClubID = club.GetMyClubID();
			if (ParseInt(cChat.param[(int)eILSMSGChat.SendClubID]) != iMyClubID && ParseInt(cChat.param[(int)eILSMSGChat.ReceiveClubID]) != iMyClubID)
			{
				return string.Empty;
			}
			color = new Color32(0xFF, 0x7E, 0xD2, 0xFF);
			return string.Format("[{0}]{1}>{2}: {3}", data.GetString("chat", "whisper"), szName, cChat.param[(int)eILSMSGChat.ReceiveClubName], szMsg);
		}
		if (eType == eILSChatType.Association)
		{
			if (club.GetAssociationID() == 0 || ParseInt(cChat.param[(int)eILSMSGChat.ReceiveAssociationID]) != club.GetAssociationID())
			{
				return string.Empty;
			}
			color = new Color32(0x7E, 0xFF, 0x7E, 0xFF);
			return string.Format("({0}){1}: {2}", data.GetString("chat", "association"), szName, szMsg);
		}
		color = new Color32(0xFF, 0xFF, 0xFF, 0xFF);
		return string.Format("{0}: {1}", szName, szMsg);
	}

	// a system line when the chat of a channel starts
	public static void EnterChannel()
	{
		string szText = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("chat", "enterChannel"), ILSSingleton<ILSClubManager>.inst.GetChannelID());
		ILSSingleton<ILSCtrlManager>.inst.AddSystemChatList(szText);
	}
	#endregion

	#region Input check
	// characters that break labels, the protocol or the local files
	public static bool IsUnavailableChar(char c)
	{
		return char.IsControl(c) || ",'\"\\[]{}<>|`".IndexOf(c) >= 0;
	}

	public static bool IsBlank(char c)
	{
		return char.IsWhiteSpace(c);
	}

	public static bool IsEnglish(char c)
	{
		return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
	}

	public static bool IsNumeric(char c)
	{
		return c >= '0' && c <= '9';
	}

	// characters that can't be in a web address
	public static bool IsUnavailableAddress(char c)
	{
		if (IsEnglish(c) || IsNumeric(c))
		{
			return false;
		}
		return "-._~:/?#@!$&()*+;=%".IndexOf(c) < 0;
	}

	// a name (bName: length limits, allowed characters; bAllowBlank: spaces allowed) or a text; tells the user what is wrong
	public static bool IsValidString(this string szText, bool bName, bool bAllowBlank = false)
	{
		if (string.IsNullOrEmpty(szText))
		{
			return false;
		}

		ILSDataManager data = ILSSingleton<ILSDataManager>.inst;
		if ((bName && (szText.Length < NAME_LENGTH_MIN || szText.Length > NAME_LENGTH_MAX)) || szText.Length > TEXT_LENGTH_MAX)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(data.GetClientMessage("nameLength"), NAME_LENGTH_MIN, bName ? NAME_LENGTH_MAX : TEXT_LENGTH_MAX));
			return false;
		}

		bool bValid = true;
		for (int i = 0; i < szText.Length; i++)
		{
			if (IsUnavailableChar(szText[i]) || (bName && !bAllowBlank && IsBlank(szText[i])))
			{
				bValid = false;
				break;
			}
		}
		if (bValid && bName && !FenmevanString.IsValidate(szText))
		{
			bValid = false;
		}
		if (!bValid)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(data.GetClientMessage(1));
		}
		return bValid;
	}
	#endregion

	#region Club and cards
	public static int GetVIPLevel()
	{
		int iVIPPoint = ParseInt(ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo.param[(int)eILSMSGClubInfo.VIP]);
		return ILSSingleton<ILSDataManager>.inst.GetShopVIPPoint(iVIPPoint).iLevel;
	}

	public static int GetFriendMaxCount()
	{
		return FRIEND_MAX;
	}

	// ability bonus % of the condition points (0~100)
	public static int CalcConditionPenalty(int iCondition)
	{
		if (iCondition >= 80) return 10;
		if (iCondition >= 60) return 5;
		if (iCondition >= 40) return 0;
		if (iCondition >= 20) return -10;
		return -20;
	}

	// next season's league: 1 up, 0 stays, -1 down
	public static int GetDreamLeagueState(int iLeague, int iGroup, int iRank)
	{
		if (iRank <= DREAMLEAGUE_UP_RANK && iLeague < DREAMLEAGUE_TOP)
		{
			return 1;
		}
		if (iRank >= DREAMLEAGUE_DOWN_RANK && iLeague > 1)
		{
			return -1;
		}
		return 0;
	}

	// a card wearing equipment (Equip1Type..Equip3Type) can't be sold, used up or upgraded: the items the player put
	// on it are taken off first; its own skills, sockets and training go with the card and don't count
	public static bool IsEquipped(CPlayer cPlayer)
	{
		if (cPlayer == null || cPlayer.param == null)
		{
			return false;
		}

		bool bEquipped = false;
		for (int i = 0; i < 3; i++)
		{
			if (ParseInt(cPlayer.param[16 + i * 6]) != 0)
			{
				bEquipped = true;
			}
		}
		if (bEquipped)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("equipped"));
		}
		return bEquipped;
	}

	// % per socket level
	public static float SocketBounus(int iCardType)
	{
		return (iCardType == (int)eILSCardType.General) ? SOCKET_BONUS_NORMAL : SOCKET_BONUS_HERO;
	}

	static float SocketRate(int iSocket, int iCardType)
	{
		return (iSocket > 0) ? 1f + iSocket * SocketBounus(iCardType) / 100f : 1f;
	}

	// growth of a player above level 1; types above normal (hero, prime, challenge teams) grow faster
	public static void GetPlayerLevelupStats(ref float[] arrStats, int iType, int iPosition, int iLevel)
	{
		iPosition = Mathf.Clamp(iPosition, 0, 3);
		float fGrowth = Math.Max(0, iLevel - 1) * (iType > (int)eILSCardType.General ? HERO_GROWTH : 1f);
		for (int i = 0; i < arrStats.Length && i < 8; i++)
		{
			arrStats[i] += m_fLevelupStats[iPosition, i] * fGrowth;
		}
	}

	public static void CalcSkillAbility(ref float[] arrStats, int iSkillID, int iLevel, int iSocket, int iCardType)
	{
		sDataPlayerSkill skill = ILSSingleton<ILSDataManager>.inst.GetPlayerSkill(iSkillID);
		if (skill.iID == 0)
		{
			return;
		}

		int[] arrValue = { skill.iAttack, skill.iDefense, skill.iDribble, skill.iPass, skill.iStr, skill.iTech, skill.iTeam, skill.iGoalKeeper };
		float fRate = (1f + Math.Max(0, iLevel - 1) * SKILL_LEVEL_RATE) * SocketRate(iSocket, iCardType);
		for (int i = 0; i < arrStats.Length && i < arrValue.Length; i++)
		{
			arrStats[i] += arrValue[i] * fRate;
		}
	}

	// a finished training raises the camp's advantage ability and lowers its penalty ability
	public static void CalcTrainingAbility(ref float[] arrStats, int iCampID, int iAdvantage, int iPenalty, int iSocket, int iCardType)
	{
		sDataTraining camp = ILSSingleton<ILSDataManager>.inst.GetTraingCamp(iCampID);
		if (camp.iID == 0)
		{
			return;
		}

		if (camp.iAdven >= 0 && camp.iAdven < arrStats.Length)
		{
			arrStats[camp.iAdven] += iAdvantage * TRAINING_UNIT * SocketRate(iSocket, iCardType);
		}
		if (camp.iPanal >= 0 && camp.iPanal < arrStats.Length)
		{
			arrStats[camp.iPanal] -= iPenalty * TRAINING_UNIT;
		}
	}

	// an item raises the ability of its type (1~8) and a second one by where it is worn
	public static void CalcItemAbility(ref float[] arrStats, int iItemType, int iWearType, int iPosType, int iGrade, int iLevel, int iSocket, int iCardType, int iPlayerPos)
	{
		if (iGrade <= 0)
		{
			return;
		}

		float fValue = iGrade * ITEM_GRADE_VALUE + iLevel * ITEM_LEVEL_VALUE;
		if (iPlayerPos >= 0 && iPlayerPos != iPosType)
		{
			fValue *= ITEM_POSITION_RATE;
		}
		fValue *= SocketRate(iSocket, iCardType);

		int iMain = iItemType - 1;
		if (iMain >= 0 && iMain < arrStats.Length)
		{
			arrStats[iMain] += fValue;
		}
		if (iWearType >= 0 && iWearType < m_iWearAbility.Length && m_iWearAbility[iWearType] < arrStats.Length)
		{
			arrStats[m_iWearAbility[iWearType]] += fValue * 0.5f;
		}
	}
	#endregion

	#region Screen and links
	// keeps the device's height and draws at most SCREEN_HEIGHT lines, same aspect
	public static void SetRatioResolution()
	{
		orignalHeight = Screen.height;
		if (Screen.height > SCREEN_HEIGHT)
		{
			Screen.SetResolution(Screen.width * SCREEN_HEIGHT / Screen.height, SCREEN_HEIGHT, true);
		}
	}

	// whether iCount items fit in the grid's view without scrolling
	public static bool IsGridAreaCompareListCount(UIGrid grid, int iCount)
	{
		UIPanel panel = grid.transform.parent.gameObject.GetComponent<UIPanel>();
		if (panel == null)
		{
			return true;
		}

		Vector2 vView = panel.GetViewSize();
		int iLines = (grid.maxPerLine > 0) ? (iCount + grid.maxPerLine - 1) / grid.maxPerLine : 1;
		int iAlong = (grid.maxPerLine > 0) ? iLines : iCount;
		bool bHorizontal = grid.arrangement == UIGrid.Arrangement.Horizontal;
		// horizontal rows fill across and grow down; without a line limit the one row grows across
		if (bHorizontal == (grid.maxPerLine > 0))
		{
			return iAlong * grid.cellHeight <= vView.y;
		}
		return iAlong * grid.cellWidth <= vView.x;
	}

	public static void GoMarket()
	{
		ILSSingleton<ILSAndroidManager>.inst.OpenWebSite(MARKET_URL);
	}

	public static void GoCummunity()
	{
		ILSSingleton<ILSAndroidManager>.inst.OpenWebSite(COMMUNITY_URL);
	}

	public static string GetMailAddress()
	{
		return MAIL_ADDRESS;
	}
	#endregion

	public static int ParseInt(string szValue)
	{
		int iValue;
		int.TryParse(szValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue);
		return iValue;
	}
}
