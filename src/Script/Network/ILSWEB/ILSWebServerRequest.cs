using UnityEngine;
using System;
using System.Collections;

// Request half of ILSWebServer: every RequestWebServer* is one WWWForm POST to the server address
// (ILS_SERVER_URL when set, else m_szLoginUrl). Form fields:
//   MSG (eILSMessage number), Version, Package, OS, Account, LoginKey,
//   then the method's arguments in order as P0, P1, ... (enums as their number, int[] joined with ',').
// The answer's text goes to m_szRevMessage, which Update dispatches.
public partial class ILSWebServer : ILSSingleton<ILSWebServer>
{
	// Account (로그인 응답으로 설정)
	public static string m_szAccount = string.Empty;
	// MatchStart 응답의 경기 결과 ID (재경기 파일에도 기록)
	public static int m_nMatchResultID = 0;

	//---------------------------------------------------------------------------
	// Send
	void SendRequest(eILSMessage eMsg, params object[] args)
	{
		// The common fields are rebuilt on every call, and AddField takes the current string, so a
		// later change of m_szAccount or m_szLoginKey affects only requests sent after it.
		WWWForm form = new WWWForm();
		// The message goes out as its enum number, not its name, so renaming an eILSMessage member
		// keeps the wire value while renumbering one changes the MSG the server receives.
		form.AddField("MSG", ((int)eMsg).ToString());
		// Version, Package and OS are sent as their getters' ToString output; they do not pass
		// through ToField like the P fields.
		form.AddField("Version", GetVersion().ToString());
		form.AddField("Package", GetPackage().ToString());
		form.AddField("OS", GetOS().ToString());
		// m_szAccount starts as string.Empty, so until a login answer sets it, login and
		// account-creation requests carry an empty Account field and send the account as P0
		// instead.
		form.AddField("Account", m_szAccount);
		form.AddField("LoginKey", m_szLoginKey);
		// Argument positions are the protocol: args[0] becomes P0, args[1] P1 and so on, so
		// reordering a wrapper's arguments shifts every later field. For SendChat the channel goes
		// as P0 and the message text as P6.
		for (int i = 0; i < args.Length; ++i)
		{
			// Each value is formatted by ToField; a wrapper with no arguments passes an empty
			// params array and sends only the six common fields.
			form.AddField("P" + i, ToField(args[i]));
		}

		// GetEnvironmentVariable returns null when the variable is unset, so the stored login
		// address is used then; the chosen address is also given to the loading control so a retry
		// goes to the same place.
		string szUrl = Environment.GetEnvironmentVariable("ILS_SERVER_URL") ?? m_szLoginUrl;

		// Loading Bar ID (RemoveRequest 가 닫는다)
		if ((int)eMsg >= 1000000)
		{
			// Only messages numbered 1000000 or above are tracked: AddRequest records the message,
			// and the loading control receives the message, the address and this very form, which
			// it can later hand back to RequestAgain. Lower-numbered messages get no loading bar
			// from here.
			AddRequest(eMsg);
			// The control is fetched from the ctrl manager on each send; when the lookup yields
			// nothing the next line skips opening it, but the request below is still sent.
			ILSCtrlLoading _CtrlLoading = (ILSCtrlLoading)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.Loading);
			if (_CtrlLoading) _CtrlLoading.LoadingOpen(eMsg, szUrl, form);
		}

		// WebServer is overwritten on every send, so with several requests running it refers only
		// to the latest; earlier WWW objects live on only inside their own coroutines.
		WebServer = new WWW(szUrl, form);
		// The coroutine runs on this singleton's MonoBehaviour, so deactivating or destroying its
		// GameObject stops the wait and the answer is never stored.
		StartCoroutine(WaitForRequest(WebServer));
	}

	// Loading 이 12초 넘게 답을 못 받으면 같은 요청을 다시 보낸다
	public void RequestAgain(eILSMessage eMsg, string szUrl, WWWForm sendData)
	{
		// The form is resent exactly as built, so a retry carries the Account and LoginKey of the
		// first attempt.
		Debug.Log(string.Format("RequestAgain: {0}", eMsg));
		// A retry is dropped, not queued, while the latest WWW is still running; because WebServer
		// holds only the newest request, a newer unrelated request still in progress also holds
		// off the retry.
		if (WebServer != null && !WebServer.isDone) return;
		// The new WWW replaces WebServer, so it now decides whether further retries may start.
		WebServer = new WWW(szUrl, sendData);
		StartCoroutine(WaitForRequest(WebServer));
	}

	/// <summary>
	/// Waits for one request and moves its body text into the shared answer slot; yielding the WWW
	/// suspends the coroutine until the download finishes or fails.
	/// </summary>
	IEnumerator WaitForRequest(WWW www)
	{
		yield return www;

		// 네트워크 오류: 로딩이 RequestAgain 으로 다시 보낸다
		if (!string.IsNullOrEmpty(www.error))
		{
			// The coroutine ends here without writing m_szRevMessage or calling RemoveRequest, so
			// Update dispatches nothing for this message and any loading entry from SendRequest is
			// left as it was.
			Debug.LogError(string.Format("WWW error: {0}", www.error));
			yield break;
		}

		// Update 가 앞의 답을 처리할 때까지 기다린다
		while (m_szRevMessage != string.Empty)
			yield return null;

		// Writing only after the slot reads string.Empty keeps a newer answer from overwriting one
		// Update has not handled; when two answers land together, the second coroutine polls each
		// frame until the slot empties.
		m_szRevMessage = www.text;
	}

	/// <summary>
	/// Formats one argument as a form string; the checks run in order, so enums and int arrays are
	/// caught before the general ToString fallback.
	/// </summary>
	string ToField(object arg)
	{
		// A null argument, such as the default record arrays of RequestWebServerMatchResult,
		// becomes an empty field but still takes its P slot, so later positions don't shift.
		if (arg == null) return string.Empty;
		// Enums go as their integer value: a member whose value is 3 is sent as "3", not as its
		// name.
		if (arg is Enum) return Convert.ToInt32(arg).ToString();
		// Int arrays are joined with commas and no spaces, so {12, 7, 30} becomes "12,7,30"; an
		// empty array gives an empty string, the same as null.
		if (arg is int[]) return string.Join(",", (int[])arg);
		// Everything else, strings and ints among them, uses ToString, so strings pass through
		// unchanged.
		return arg.ToString();
	}

	//---------------------------------------------------------------------------
	// Login
	public void RequestWebServerNewAccount(string szAccount, string szPassword) { SendRequest(eILSMessage.NewAccount, szAccount, szPassword); }
	/// <summary>
	/// Account login and creation send the account as P0 and the password as P1; the Account field
	/// still holds whatever m_szAccount had before this login's answer.
	/// </summary>
	public void RequestWebServerAccountLogin(string szAccount, string szPassword) { SendRequest(eILSMessage.AccountLogin, szAccount, szPassword); }
	public void RequestWebServerGuestLogin(string szAccount) { SendRequest(eILSMessage.GuestLogin, szAccount); }
	public void RequestWebServerGoogleLogin(string szAccount) { SendRequest(eILSMessage.GoogleLogin, szAccount); }
	public void RequestWebServerFacebookLogin(string szAccount) { SendRequest(eILSMessage.FacebookLogin, szAccount); }
	public void RequestWebServerWelvatixLogin(string szAccount) { SendRequest(eILSMessage.WelvatixLogin, szAccount); }
	/// <summary>
	/// The guest-change logins send the new account as P0 and the device ID as P1, so both
	/// identities arrive in one request.
	/// </summary>
	public void RequestWebServerGuestChangeGoogleLogin(string szAccount, string szDeviceID) { SendRequest(eILSMessage.GuestChangeGoogleLogin, szAccount, szDeviceID); }
	public void RequestWebServerGuestChangeFacebookLogin(string szAccount, string szDeviceID) { SendRequest(eILSMessage.GuestChangeFacebookLogin, szAccount, szDeviceID); }
	public void RequestWebServerGuestChangeWelvatixLogin(string szAccount, string szDeviceID) { SendRequest(eILSMessage.GuestChangeWelvatixLogin, szAccount, szDeviceID); }

	//---------------------------------------------------------------------------
	// Club
	public void RequestWebServerDuplicateClubName(string szClubName) { SendRequest(eILSMessage.DuplicateClubName, szClubName); }
	/// <summary>
	/// P0 is the club name and P1 the starter deck set number; the name check above sends only the
	/// name.
	/// </summary>
	public void RequestWebServerCreateClub(string szClubName, int iStarterDeckSet) { SendRequest(eILSMessage.CreateClub, szClubName, iStarterDeckSet); }
	public void RequestWebServerMyClubTotalData(int iClubID) { SendRequest(eILSMessage.MyClubTotalData, iClubID); }
	public void RequestWebServerMyClubData() { SendRequest(eILSMessage.MyClubData); }
	public void RequestWebServerMyClubInfo() { SendRequest(eILSMessage.MyClubInfo); }
	public void RequestWebServerMyClubState() { SendRequest(eILSMessage.MyClubState); }
	public void RequestWebServerMyClubAlarm() { SendRequest(eILSMessage.MyClubAlarm); }
	/// <summary>
	/// eType passes through ToField, so it arrives as its eILSMSGMyClubAlarm number in P0.
	/// </summary>
	public void RequestWebServerUpdateMyClubAlarm(eILSMSGMyClubAlarm eType) { SendRequest(eILSMessage.UpdateMyClubAlarm, eType); }
	public void RequestWebServerHomeInfo() { SendRequest(eILSMessage.HomeInfo); }

	//---------------------------------------------------------------------------
	// Chat, Squad
	public void RequestWebServerSendChat(int iChannelID, eILSChatType eChatType, string szClubName, string szClubNation, int iBadgeIndex, string szOtherClubName, string szMessage) { SendRequest(eILSMessage.SendChat, iChannelID, eChatType, szClubName, szClubNation, iBadgeIndex, szOtherClubName, szMessage); }
	/// <summary>
	/// P0 is iLastChatID and P1 the channel, the reverse of SendChat, where the channel comes
	/// first.
	/// </summary>
	public void RequestWebServerChatList(int iLastChatID, int iChannelID) { SendRequest(eILSMessage.ChatList, iLastChatID, iChannelID); }
	/// <summary>
	/// Three of the five arguments are int arrays, each joined into one field: ids {101,102}, slots
	/// {0,1}, attack 2, defense 1, roles {4,6} send P0 "101,102", P1 "0,1", P2 "2", P3 "1", P4
	/// "4,6".
	/// </summary>
	public void RequestWebServerSaveSquad(int[] iPlayerIDs, int[] iSlots, int iStrategyAttack, int iStrategyDefense, int[] iRoleIDs) { SendRequest(eILSMessage.SaveSquad, iPlayerIDs, iSlots, iStrategyAttack, iStrategyDefense, iRoleIDs); }

	//---------------------------------------------------------------------------
	// Shop
	public void RequestWebServerShopList() { SendRequest(eILSMessage.ShopList); }
	/// <summary>
	/// The card, equipment and other-goods purchases share one shape: P0 the index, P1 the count.
	/// </summary>
	public void RequestWebServerBuyPlayerCard(int iIndex, int iCount) { SendRequest(eILSMessage.BuyPlayerCard, iIndex, iCount); }
	public void RequestWebServerBuyEquipment(int iIndex, int iCount) { SendRequest(eILSMessage.BuyEquipment, iIndex, iCount); }
	public void RequestWebServerBuyETC(int iIndex, int iCount) { SendRequest(eILSMessage.BuyETC, iIndex, iCount); }
	/// <summary>
	/// The purchase fields go in order ticket, order id, purchase data, signature as P0 to P3; the
	/// seven-argument variant below puts three user fields first, shifting the ticket to P3.
	/// </summary>
	public void RequestWebServerBuyGP(string szGPTicket, string szOrderId, string szPurchaseData, string szSignature) { SendRequest(eILSMessage.BuyGP, szGPTicket, szOrderId, szPurchaseData, szSignature); }
	public void RequestWebServerBuyGPIOS(string szGPTicket, string szOrderId, string szPurchaseData, string szSignature) { SendRequest(eILSMessage.BuyGPIOS, szGPTicket, szOrderId, szPurchaseData, szSignature); }
	public void RequestWebServerBuyGPWelvatix(string szUserInfo, string szUserID, string szNationCode, string szGPTicket, string szOrderId, string szPurchaseData, string szSignature) { SendRequest(eILSMessage.BuyGPWelvatix, szUserInfo, szUserID, szNationCode, szGPTicket, szOrderId, szPurchaseData, szSignature); }
	/// <summary>
	/// SP purchase and GP ticket requests send only the index, with no count.
	/// </summary>
	public void RequestWebServerBuySP(int iIndex) { SendRequest(eILSMessage.BuySP, iIndex); }
	public void RequestWebServerGPTicket(int iIndex) { SendRequest(eILSMessage.GPTicket, iIndex); }

	//---------------------------------------------------------------------------
	// Friend
	public void RequestWebServerFriendList() { SendRequest(eILSMessage.FriendList); }
	/// <summary>
	/// Friend actions take a club ID as P0; the list and recommend requests send no P fields at
	/// all.
	/// </summary>
	public void RequestWebServerFriendReceiveList() { SendRequest(eILSMessage.FriendReceiveList); }
	public void RequestWebServerFriendAdd(int iClubID) { SendRequest(eILSMessage.FriendAdd, iClubID); }
	public void RequestWebServerFriendCancel(int iClubID) { SendRequest(eILSMessage.FriendCancel, iClubID); }
	public void RequestWebServerFriendDelete(int iClubID) { SendRequest(eILSMessage.FriendDelete, iClubID); }
	public void RequestWebServerFriendAccept(int iClubID) { SendRequest(eILSMessage.FriendAccept, iClubID); }
	public void RequestWebServerFriendReject(int iClubID) { SendRequest(eILSMessage.FriendReject, iClubID); }
	/// <summary>
	/// Search sends the club name text as P0, unlike the ID-based friend calls around it.
	/// </summary>
	public void RequestWebServerFriendSearch(string szClubName) { SendRequest(eILSMessage.FriendSearch, szClubName); }
	public void RequestWebServerFriendRecommend() { SendRequest(eILSMessage.FriendRecommend); }
	public void RequestWebServerFriendTrophy(int iClubID) { SendRequest(eILSMessage.FriendTrophy, iClubID); }
	public void RequestWebServerFriendMatch(int iClubID) { SendRequest(eILSMessage.FriendMatch, iClubID); }

	//---------------------------------------------------------------------------
	// Player, Equipment
	public void RequestWebServerUpgradeSocial(eILSClubSocial eSocial) { SendRequest(eILSMessage.UpgradeSocial, eSocial); }
	/// <summary>
	/// The social type goes as its enum number in P0, both when starting the upgrade and when
	/// completing it.
	/// </summary>
	public void RequestWebServerUpgradeSocialComplete(eILSClubSocial eSocial) { SendRequest(eILSMessage.UpgradeSocialComplete, eSocial); }
	/// <summary>
	/// P2 carries the source IDs as one comma-joined field, followed by five plain ints in P3 to
	/// P7.
	/// </summary>
	public void RequestWebServerAddup(int iPlayerID, int iCount, int[] iSourceIDs, int iParam0, int iParam1, int iParam2, int iParam3, int iParam4) { SendRequest(eILSMessage.Addup, iPlayerID, iCount, iSourceIDs, iParam0, iParam1, iParam2, iParam3, iParam4); }
	public void RequestWebServerCombine(int iPlayerID, int iSourceID, int[] iEnchanted) { SendRequest(eILSMessage.Combine, iPlayerID, iSourceID, iEnchanted); }
	public void RequestWebServerTrainingCampList() { SendRequest(eILSMessage.TrainingCampList); }
	/// <summary>
	/// eNation goes as its eILSTrainingCamp number in P1, between the player ID in P0 and the slot
	/// in P2.
	/// </summary>
	public void RequestWebServerTrainingCamp(int iPlayerID, eILSTrainingCamp eNation, int iSlot) { SendRequest(eILSMessage.TrainingCamp, iPlayerID, eNation, iSlot); }
	public void RequestWebServerTrainingCampComplete(int iPlayerID) { SendRequest(eILSMessage.TrainingCampComplete, iPlayerID); }
	public void RequestWebServerCabinetList() { SendRequest(eILSMessage.CabinetList); }
	public void RequestWebServerSellEquipment(int iItemID) { SendRequest(eILSMessage.SellEquipment, iItemID); }
	public void RequestWebServerUpgradeEquipment(int iItemID, int iType) { SendRequest(eILSMessage.UpgradeEquipment, iItemID, iType); }
	public void RequestWebServerWearEquipment(int iPlayerID, int iItemID, int iSlot) { SendRequest(eILSMessage.WearEquipment, iPlayerID, iItemID, iSlot); }

	//---------------------------------------------------------------------------
	// Mail, Mission
	public void RequestWebServerMailList(int iOrder) { SendRequest(eILSMessage.MailList, iOrder); }
	/// <summary>
	/// Mail and mission wrappers each send at most one ID; the list requests send none.
	/// </summary>
	public void RequestWebServerReceiveMail(int iMailID) { SendRequest(eILSMessage.ReceiveMail, iMailID); }
	public void RequestWebServerDeleteMail(int iMailID) { SendRequest(eILSMessage.DeleteMail, iMailID); }
	public void RequestWebServerMissionAllList() { SendRequest(eILSMessage.MissionAllList); }
	public void RequestWebServerMissionTutorialList() { SendRequest(eILSMessage.MissionTutorialList); }
	public void RequestWebServerMissionTutorialClear(int iMissionID) { SendRequest(eILSMessage.MissionTutorialClear, iMissionID); }
	public void RequestWebServerMissionTutorialComplete(int iMissionID) { SendRequest(eILSMessage.MissionTutorialComplete, iMissionID); }
	public void RequestWebServerMissionDailyList() { SendRequest(eILSMessage.MissionDailyList); }
	public void RequestWebServerMissionDailyComplete(int iMissionID) { SendRequest(eILSMessage.MissionDailyComplete, iMissionID); }
	public void RequestWebServerMissionList() { SendRequest(eILSMessage.MissionList); }
	public void RequestWebServerMissionComplete(int iMissionID) { SendRequest(eILSMessage.MissionComplete, iMissionID); }

	//---------------------------------------------------------------------------
	// Arcade, World Ranking
	public void RequestWebServerArcadeInfo() { SendRequest(eILSMessage.ArcadeInfo); }
	public void RequestWebServerArcadeMissionList(int iStage) { SendRequest(eILSMessage.ArcadeMissionList, iStage); }
	/// <summary>
	/// The results array becomes one comma-joined P1 after the club ID in P0.
	/// </summary>
	public void RequestWebServerArcadeMissionClear(int iClubID, int[] iResults) { SendRequest(eILSMessage.ArcadeMissionClear, iClubID, iResults); }
	public void RequestWebServerArcadeMissionComplete(int iStage, int iMissionIndex) { SendRequest(eILSMessage.ArcadeMissionComplete, iStage, iMissionIndex); }
	public void RequestWebServerArcadeMatchTeamInfo(int iStage) { SendRequest(eILSMessage.ArcadeMatchTeamInfo, iStage); }
	public void RequestWebServerWorldRankingRankerList(int iSortPos) { SendRequest(eILSMessage.WorldRankingRankerList, iSortPos); }
	public void RequestWebServerWorldRankingMatchTeamSearch() { SendRequest(eILSMessage.WorldRankingMatchTeamSearch); }

	//---------------------------------------------------------------------------
	// Match
	public void RequestWebServerMatchStart(eILSMatchType eMatchType, int iClubID) { SendRequest(eILSMessage.MatchStart, eMatchType, iClubID); }
	/// <summary>
	/// Match wrappers begin with the match type as a number in P0 and the club ID in P1; scores,
	/// when present, follow from P2.
	/// </summary>
	public void RequestWebServerMatchGiveup(eILSMatchType eMatchType, int iClubID) { SendRequest(eILSMessage.MatchGiveup, eMatchType, iClubID); }
	/// <summary>
	/// With default arguments the record fields still go out: P4 "0" and P5 to P7 empty. With count
	/// 2, ids {9,14}, goals {1,0} and assists {0,2}, P4 is "2" and P5 to P7 are "9,14", "1,0" and
	/// "0,2".
	/// </summary>
	public void RequestWebServerMatchResult(eILSMatchType eMatchType, int iClubID, int iMyScore, int iOpponentScore, int nRecordCount = 0, int[] listRecordPlayerID = null, int[] listRecordGoal = null, int[] listRecordAssist = null) { SendRequest(eILSMessage.MatchResult, eMatchType, iClubID, iMyScore, iOpponentScore, nRecordCount, listRecordPlayerID, listRecordGoal, listRecordAssist); }
	/// <summary>
	/// The club exp, player exp and reward list requests send the same five fields, ending with
	/// nMatchTime as P4.
	/// </summary>
	public void RequestWebServerMatchResultClubExp(eILSMatchType eMatchType, int iClubID, int iMyScore, int iOpponentScore, int nMatchTime) { SendRequest(eILSMessage.MatchResultClubExp, eMatchType, iClubID, iMyScore, iOpponentScore, nMatchTime); }
	public void RequestWebServerMatchResultPlayerExp(eILSMatchType eMatchType, int iClubID, int iMyScore, int iOpponentScore, int nMatchTime) { SendRequest(eILSMessage.MatchResultPlayerExp, eMatchType, iClubID, iMyScore, iOpponentScore, nMatchTime); }
	public void RequestWebServerMatchResultRewardList(eILSMatchType eMatchType, int iClubID, int iMyScore, int iOpponentScore, int nMatchTime) { SendRequest(eILSMessage.MatchResultRewardList, eMatchType, iClubID, iMyScore, iOpponentScore, nMatchTime); }
	/// <summary>
	/// P2 is the chosen reward index, after match type and club ID.
	/// </summary>
	public void RequestWebServerMatchReward(eILSMatchType eMatchType, int iClubID, int iRewardIndex) { SendRequest(eILSMessage.MatchReward, eMatchType, iClubID, iRewardIndex); }
	public void RequestWebServerWorldRankingSeasonHistory() { SendRequest(eILSMessage.WorldRankingSeasonHistory); }
	public void RequestWebServerWorldRankingHistory() { SendRequest(eILSMessage.WorldRankingHistory); }
	public void RequestWebServerTournamentMatchResultList(int iIndex) { SendRequest(eILSMessage.TournamentMatchResultList, iIndex); }
	public void RequestWebServerPlayerUpgradeEquipment(int iPlayerID, int iSocketIndex, int iType) { SendRequest(eILSMessage.PlayerUpgradeEquipment, iPlayerID, iSocketIndex, iType); }
	public void RequestWebServerChangePlayerSkill(int iPlayerID, int iSocketIndex) { SendRequest(eILSMessage.ChangePlayerSkill, iPlayerID, iSocketIndex); }
	public void RequestWebServerTournamentInfo() { SendRequest(eILSMessage.TournamentInfo); }
	public void RequestWebServerTournamentJoin(int iTournament) { SendRequest(eILSMessage.TournamentJoin, iTournament); }
	public void RequestWebServerClubIntroduce(string szIntroduce) { SendRequest(eILSMessage.ClubIntroduce, szIntroduce); }
	public void RequestWebServerChangePlayerName(int iPlayerID, string szName) { SendRequest(eILSMessage.ChangePlayerName, iPlayerID, szName); }
	public void RequestWebServerWorldRankingNewSeasonAlarm() { SendRequest(eILSMessage.WorldRankingNewSeasonAlarm); }
	public void RequestWebServerSellPlayerCard(int iPlayerID) { SendRequest(eILSMessage.SellPlayerCard, iPlayerID); }
	public void RequestWebServerReviewAlarm() { SendRequest(eILSMessage.ReviewAlarm); }
	public void RequestWebServerChatClubInfo(int iClubID, string szClubName) { SendRequest(eILSMessage.ChatClubInfo, iClubID, szClubName); }

	//---------------------------------------------------------------------------
	// Dream League, A Match, Event
	public void RequestWebServerDreamLeagueInfo() { SendRequest(eILSMessage.DreamLeagueInfo); }
	/// <summary>
	/// League, group and daily go as P0 to P2 in that order.
	/// </summary>
	public void RequestWebServerDreamLeagueClubList(int iLeague, int iGroup, int iDaily) { SendRequest(eILSMessage.DreamLeagueClubList, iLeague, iGroup, iDaily); }
	public void RequestWebServerDreamLeagueMatchTeamInfo(int iClubID) { SendRequest(eILSMessage.DreamLeagueMatchTeamInfo, iClubID); }
	public void RequestWebServerDreamLeagueSeasonHistory() { SendRequest(eILSMessage.DreamLeagueSeasonHistory); }
	public void RequestWebServerDreamLeagueNewSeasonAlarm() { SendRequest(eILSMessage.DreamLeagueNewSeasonAlarm); }
	public void RequestWebServerWorldRankingInfo() { SendRequest(eILSMessage.WorldRankingInfo); }
	public void RequestWebServerChangeClubName(string szClubName) { SendRequest(eILSMessage.ChangeClubName, szClubName); }
	/// <summary>
	/// iSourceCardList is comma-joined into P2 after the player and source IDs.
	/// </summary>
	public void RequestWebServerEnhance(int iPlayerID, int iSourceID, int[] iSourceCardList) { SendRequest(eILSMessage.Enhance, iPlayerID, iSourceID, iSourceCardList); }
	public void RequestWebServerATeamInfo() { SendRequest(eILSMessage.ATeamInfo); }
	public void RequestWebServerATeamMatchTeamInfo(int iNationID) { SendRequest(eILSMessage.ATeamMatchTeamInfo, iNationID); }
	public void RequestWebServerSellEquipmentGrade(int iGrade) { SendRequest(eILSMessage.SellEquipmentGrade, iGrade); }
	public void RequestWebServerLockPlayerCard(int iPlayerID, int iLock) { SendRequest(eILSMessage.LockPlayerCard, iPlayerID, iLock); }
	public void RequestWebServerTrainingCampCancel(int iPlayerID) { SendRequest(eILSMessage.TrainingCampCancel, iPlayerID); }
	public void RequestWebServerEventInfo() { SendRequest(eILSMessage.EventInfo); }
	public void RequestWebServerEventItemExchange(int iIndex) { SendRequest(eILSMessage.EventItemExchange, iIndex); }
	public void RequestWebServerEventItemRankList() { SendRequest(eILSMessage.EventItemRankList); }
	public void RequestWebServerEventItemRankReward() { SendRequest(eILSMessage.EventItemRankReward); }
	/// <summary>
	/// Two arrays go out here, source IDs as P2 and grade counts as P3, each as one comma field.
	/// </summary>
	public void RequestWebServerExpTransfer(int iPlayerID, int iCount, int[] iSourceIDs, int[] iGradeCount) { SendRequest(eILSMessage.ExpTransfer, iPlayerID, iCount, iSourceIDs, iGradeCount); }
	public void RequestWebServerChangePrivateTactics(int iPlayerID, string szTactics) { SendRequest(eILSMessage.ChangePrivateTactics, iPlayerID, szTactics); }
	public void RequestWebServerChangeEmblem(int iEmblemIndex) { SendRequest(eILSMessage.ChangeEmblem, iEmblemIndex); }
	public void RequestWebServerChangeUniform(int iUniform) { SendRequest(eILSMessage.ChangeUniform, iUniform); }
	public void RequestWebServerTrainingCampEarlyComplete(int iPlayerID) { SendRequest(eILSMessage.TrainingCampEarlyComplete, iPlayerID); }
	public void RequestWebServerUpdateMannerPoint() { SendRequest(eILSMessage.UpdateMannerPoint); }
	public void RequestWebServerNoMannerReport(int iAccountID) { SendRequest(eILSMessage.NoMannerReport, iAccountID); }
	public void RequestWebServerDreamLeagueOtherLeagueInfo(int iLeague, int iGroup) { SendRequest(eILSMessage.DreamLeagueOtherLeagueInfo, iLeague, iGroup); }
	public void RequestWebServerBuffEventList() { SendRequest(eILSMessage.BuffEventList); }
	public void RequestWebServerDreamLeaguePlayerRecordList(int iType) { SendRequest(eILSMessage.DreamLeaguePlayerRecordList, iType); }
	public void RequestWebServerWorldRankingPlayerRecordList(int iType) { SendRequest(eILSMessage.WorldRankingPlayerRecordList, iType); }
	public void RequestWebServerCollectionPlayerList(int iLicenseBaseID) { SendRequest(eILSMessage.CollectionPlayerList, iLicenseBaseID); }
	public void RequestWebServerCollectionPlayerRegister(int iPlayerID, int iLicenseBaseID) { SendRequest(eILSMessage.CollectionPlayerRegister, iPlayerID, iLicenseBaseID); }

	//---------------------------------------------------------------------------
	// Challenge, Inventory, Socket
	public void RequestWebServerChallengeInfo() { SendRequest(eILSMessage.ChallengeInfo); }
	/// <summary>
	/// P0 is the area and P1 the sort position; the world ranking ranker list sends only the sort
	/// position.
	/// </summary>
	public void RequestWebServerChallengeRankerList(int iArea, int iSortPos) { SendRequest(eILSMessage.ChallengeRankerList, iArea, iSortPos); }
	public void RequestWebServerChallengeAreaJoin(int iArea) { SendRequest(eILSMessage.ChallengeAreaJoin, iArea); }
	public void RequestWebServerChallengeMatchTeamInfo(int iParam) { SendRequest(eILSMessage.ChallengeMatchTeamInfo, iParam); }
	public void RequestWebServerChallengeNewSeasonAlarm() { SendRequest(eILSMessage.ChallengeNewSeasonAlarm); }
	public void RequestWebServerInventoryItemList(int iType) { SendRequest(eILSMessage.InventoryItemList, iType); }
	/// <summary>
	/// The socket wrappers, including remove further down, share the order player ID, socket type,
	/// socket index as P0 to P2.
	/// </summary>
	public void RequestWebServerSocketExpansion(int iPlayerID, int iSocketType, int iSocketIndex) { SendRequest(eILSMessage.SocketExpansion, iPlayerID, iSocketType, iSocketIndex); }
	public void RequestWebServerSocketEnhance(int iPlayerID, int iSocketType, int iSocketIndex) { SendRequest(eILSMessage.SocketEnhance, iPlayerID, iSocketType, iSocketIndex); }
	public void RequestWebServerCombineEquipment(int iItemID1, int iItemID2) { SendRequest(eILSMessage.CombineEquipment, iItemID1, iItemID2); }
	public void RequestWebServerWorldRankingJoin() { SendRequest(eILSMessage.WorldRankingJoin); }
	public void RequestWebServerLastSeasonRankInfo(int iClubID) { SendRequest(eILSMessage.LastSeasonRankInfo, iClubID); }

	//---------------------------------------------------------------------------
	// Association
	public void RequestWebServerAssociationInfo() { SendRequest(eILSMessage.AssociationInfo); }
	/// <summary>
	/// Association requests send a single P0 (a name, text or ID) or no P fields at all.
	/// </summary>
	public void RequestWebServerAssociationSearchList(string szName) { SendRequest(eILSMessage.AssociationSearchList, szName); }
	public void RequestWebServerAssociationMemberList() { SendRequest(eILSMessage.AssociationMemberList); }
	public void RequestWebServerAssociationFound(string szName) { SendRequest(eILSMessage.AssociationFound, szName); }
	public void RequestWebServerAssociationClose() { SendRequest(eILSMessage.AssociationClose); }
	public void RequestWebServerAssociationInvite(string szClubName) { SendRequest(eILSMessage.AssociationInvite, szClubName); }
	public void RequestWebServerAssociationJoinAccept(int iParam) { SendRequest(eILSMessage.AssociationJoinAccept, iParam); }
	public void RequestWebServerAssociationExpulsion(int iClubID) { SendRequest(eILSMessage.AssociationExpulsion, iClubID); }
	public void RequestWebServerAssociationLevelUp() { SendRequest(eILSMessage.AssociationLevelUp); }
	public void RequestWebServerAssociationLeaderChange(int iClubID) { SendRequest(eILSMessage.AssociationLeaderChange, iClubID); }
	public void RequestWebServerAssociationSubLeaderChange(int iClubID) { SendRequest(eILSMessage.AssociationSubLeaderChange, iClubID); }
	public void RequestWebServerAssociationNameChange(string szName) { SendRequest(eILSMessage.AssociationNameChange, szName); }
	public void RequestWebServerAssociationNoticeChange(string szNotice) { SendRequest(eILSMessage.AssociationNoticeChange, szNotice); }
	public void RequestWebServerAssociationIntroduceChange(string szIntroduce) { SendRequest(eILSMessage.AssociationIntroduceChange, szIntroduce); }
	/// <summary>
	/// The emblem is sent as a URL string in P0, unlike ChangeEmblem, which sends an index.
	/// </summary>
	public void RequestWebServerAssociationEmblemChange(string szEmblemURL) { SendRequest(eILSMessage.AssociationEmblemChange, szEmblemURL); }
	public void RequestWebServerAssociationJoin(int iAssociationID) { SendRequest(eILSMessage.AssociationJoin, iAssociationID); }
	public void RequestWebServerAssociationInviteAccept(int iParam) { SendRequest(eILSMessage.AssociationInviteAccept, iParam); }
	public void RequestWebServerAssociationLeave() { SendRequest(eILSMessage.AssociationLeave); }
	public void RequestWebServerAssociationDonation(int iIndex) { SendRequest(eILSMessage.AssociationDonation, iIndex); }
	public void RequestWebServerAssociationAttendance() { SendRequest(eILSMessage.AssociationAttendance); }
	public void RequestWebServerAssociationBuildingInfo() { SendRequest(eILSMessage.AssociationBuildingInfo); }
	public void RequestWebServerAssociationBuildingUpgrade(int iBuffIndex) { SendRequest(eILSMessage.AssociationBuildingUpgrade, iBuffIndex); }
	public void RequestWebServerAssociationBuildingBuff(int iBuffIndex, int iType) { SendRequest(eILSMessage.AssociationBuildingBuff, iBuffIndex, iType); }
	public void RequestWebServerAssociationShopList() { SendRequest(eILSMessage.AssociationShopList); }
	public void RequestWebServerAssociationBuyItem(int iIndex) { SendRequest(eILSMessage.AssociationBuyItem, iIndex); }

	//---------------------------------------------------------------------------
	// Memo, ETC
	public void RequestWebServerMemoList() { SendRequest(eILSMessage.MemoList); }
	/// <summary>
	/// P0 is the recipient club name and P1 the memo text.
	/// </summary>
	public void RequestWebServerSendMemo(string szClubName, string szContents) { SendRequest(eILSMessage.SendMemo, szClubName, szContents); }
	public void RequestWebServerReadMemo(int iMemoID) { SendRequest(eILSMessage.ReadMemo, iMemoID); }
	public void RequestWebServerDeleteMemo(int iMemoID) { SendRequest(eILSMessage.DeleteMemo, iMemoID); }
	public void RequestWebServerUsingAutoMatch() { SendRequest(eILSMessage.UsingAutoMatch); }
	public void RequestWebServerEventMatchCool() { SendRequest(eILSMessage.EventMatchCool); }
	public void RequestWebServerSocketRemove(int iPlayerID, int iSocketType, int iSocketIndex) { SendRequest(eILSMessage.SocketRemove, iPlayerID, iSocketType, iSocketIndex); }
	public void RequestWebServerDetachEquipment(int iPlayerID, int iSocketIndex) { SendRequest(eILSMessage.DetachEquipment, iPlayerID, iSocketIndex); }
	public void RequestWebServerBingoInfo() { SendRequest(eILSMessage.BingoInfo); }
	public void RequestWebServerBingoLineComplete() { SendRequest(eILSMessage.BingoLineComplete); }
	public void RequestWebServerHeroUpgrade(int iIndex) { SendRequest(eILSMessage.HeroUpgrade, iIndex); }
	public void RequestWebServerUsingMatchPoints() { SendRequest(eILSMessage.UsingMatchPoints); }
	public void RequestWebServerUsingConditions() { SendRequest(eILSMessage.UsingConditions); }

	//---------------------------------------------------------------------------
	// Auction, Tournament, Transfer Market
	public void RequestWebServerAuctionInfo() { SendRequest(eILSMessage.AuctionInfo); }
	/// <summary>
	/// P0 the slot, P1 the player ID, P2 the price; a tender leaves out the player and sends slot
	/// and price.
	/// </summary>
	public void RequestWebServerAuctionRegister(int iSlot, int iPlayerID, int iPrice) { SendRequest(eILSMessage.AuctionRegister, iSlot, iPlayerID, iPrice); }
	public void RequestWebServerAuctionTender(int iSlot, int iPrice) { SendRequest(eILSMessage.AuctionTender, iSlot, iPrice); }
	public void RequestWebServerAuctionTenderList(int iIndex) { SendRequest(eILSMessage.AuctionTenderList, iIndex); }
	public void RequestWebServerTournamentSquadInfo(int iTournament, int iHomeID, int iAwayID) { SendRequest(eILSMessage.TournamentSquadInfo, iTournament, iHomeID, iAwayID); }
	public void RequestWebServerTournamentCarryover(int iTournament, int iIndex) { SendRequest(eILSMessage.TournamentCarryover, iTournament, iIndex); }
	public void RequestWebServerTournamentBetting(int iTournament, int iIndex) { SendRequest(eILSMessage.TournamentBetting, iTournament, iIndex); }
	/// <summary>
	/// iParam1 and iParam2 pass through as P0 and P1, with the bet amount in P2.
	/// </summary>
	public void RequestWebServerTournamentBettingRequest(int iParam1, int iParam2, int iBet) { SendRequest(eILSMessage.TournamentBettingRequest, iParam1, iParam2, iBet); }
	public void RequestWebServerTournamentDividend(int iTournament, int iIndex) { SendRequest(eILSMessage.TournamentDividend, iTournament, iIndex); }
	public void RequestWebServerTournamentAdjustment(int iSeason, int iTournament) { SendRequest(eILSMessage.TournamentAdjustment, iSeason, iTournament); }
	public void RequestWebServerTournamentAdjustmentResult(int iSeason, int iTournament, int iBetMode) { SendRequest(eILSMessage.TournamentAdjustmentResult, iSeason, iTournament, iBetMode); }
	/// <summary>
	/// The wallet address is appended as P3 after season, tournament and bet mode.
	/// </summary>
	public void RequestWebServerTournamentAdjustmentRequest(int iSeason, int iTournament, int iBetMode, string szWalletAddress) { SendRequest(eILSMessage.TournamentAdjustmentRequest, iSeason, iTournament, iBetMode, szWalletAddress); }
	public void RequestWebServerTransferMarketPlayerList(int iParam1, int iParam2) { SendRequest(eILSMessage.TransferMarketPlayerList, iParam1, iParam2); }
	public void RequestWebServerTransferMarketBuyPlayerRequest(int iTransferMarketID) { SendRequest(eILSMessage.TransferMarketBuyPlayerRequest, iTransferMarketID); }
	public void RequestWebServerTransferMarketSellPlayer(int iPlayerID, int iPrice) { SendRequest(eILSMessage.TransferMarketSellPlayer, iPlayerID, iPrice); }
	public void RequestWebServerTransferMarketAdjustment() { SendRequest(eILSMessage.TransferMarketAdjustment); }
	/// <summary>
	/// The wallet address follows the market ID and type as P2.
	/// </summary>
	public void RequestWebServerTransferMarketAdjustmentRequest(int iTransferMarketID, int iType, string szWalletAddress) { SendRequest(eILSMessage.TransferMarketAdjustmentRequest, iTransferMarketID, iType, szWalletAddress); }

	//---------------------------------------------------------------------------
	// PlayCoin (ILSGameHubManager), Welvatix (ILSWelvatixManager), Ads (ILSAdsManager)
	public void RequestWebServerTournamentBettingCheck(int iTournament, int iIndex, string szPaymentNo) { SendRequest(eILSMessage.TournamentBettingCheck, iTournament, iIndex, szPaymentNo); }
	/// <summary>
	/// iParams is comma-joined into P2, placed before the payment number in P3.
	/// </summary>
	public void RequestWebServerTournamentBettingComplete(int iTournament, int iIndex, int[] iParams, string szPaymentNo) { SendRequest(eILSMessage.TournamentBettingComplete, iTournament, iIndex, iParams, szPaymentNo); }
	public void RequestWebServerTournamentAdjustmentCheck(string szTransferNo) { SendRequest(eILSMessage.TournamentAdjustmentCheck, szTransferNo); }
	public void RequestWebServerTransferMarketBuyPlayerCheck(int iTransferMarketID, string szPaymentNo) { SendRequest(eILSMessage.TransferMarketBuyPlayerCheck, iTransferMarketID, szPaymentNo); }
	/// <summary>
	/// Check, complete and cancel for a market purchase each send the market ID as P0 and the
	/// payment number as P1.
	/// </summary>
	public void RequestWebServerTransferMarketBuyPlayerComplete(int iTransferMarketID, string szPaymentNo) { SendRequest(eILSMessage.TransferMarketBuyPlayerComplete, iTransferMarketID, szPaymentNo); }
	public void RequestWebServerTransferMarketBuyPlayerCancel(int iTransferMarketID, string szPaymentNo) { SendRequest(eILSMessage.TransferMarketBuyPlayerCancel, iTransferMarketID, szPaymentNo); }
	public void RequestWebServerTransferMarketAdjustmentCheck(string szTransferNo) { SendRequest(eILSMessage.TransferMarketAdjustmentCheck, szTransferNo); }
	public void RequestWebServerCheckWalletAddress(string szWalletAddress) { SendRequest(eILSMessage.CheckWalletAddress, szWalletAddress); }
	public void RequestWebServerRefreshPlayCoin(string szWalletAddress) { SendRequest(eILSMessage.RefreshPlayCoin, szWalletAddress); }
	/// <summary>
	/// The access token goes as P1; like every request, it travels alongside the common Account and
	/// LoginKey fields.
	/// </summary>
	public void RequestWebServerWelvatixAccountLogin(string szAccount, string szAccessToken) { SendRequest(eILSMessage.WelvatixAccountLogin, szAccount, szAccessToken); }
	public void RequestWebServerWelvatixAccountLogout(string szAccount) { SendRequest(eILSMessage.WelvatixAccountLogout, szAccount); }
	public void RequestWebServerRefreshGameCash(string szAccount, string szUserID) { SendRequest(eILSMessage.RefreshGameCash, szAccount, szUserID); }
	/// <summary>
	/// P2 and P3 are the exchange values, after the account and user ID.
	/// </summary>
	public void RequestWebServerCreateGamePurchases(string szAccount, string szUserID, int iExchangeAfter, int iExchangePrice) { SendRequest(eILSMessage.CreateGamePurchases, szAccount, szUserID, iExchangeAfter, iExchangePrice); }
	public void RequestWebServerAdvertisementReward(int iType) { SendRequest(eILSMessage.AdvertisementReward, iType); }

	//---------------------------------------------------------------------------
	// Chat Block, Coupon, Push
	public void RequestWebServerChatBlock(int iClubID, int iTime) { SendRequest(eILSMessage.ChatBlock, iClubID, iTime); }
	/// <summary>
	/// The coupon text is sent as P0.
	/// </summary>
	public void RequestWebServerReceiveCoupon(string szCoupon) { SendRequest(eILSMessage.ReceiveCoupon, szCoupon); }
	public void RequestWebServerRefreshPush() { SendRequest(eILSMessage.RefreshPush); }
	/// <summary>
	/// iRegister goes as a number in P1 after szFCMID.
	/// </summary>
	public void RequestWebServerFCMRegister(string szFCMID, int iRegister) { SendRequest(eILSMessage.FCMRegister, szFCMID, iRegister); }
}
