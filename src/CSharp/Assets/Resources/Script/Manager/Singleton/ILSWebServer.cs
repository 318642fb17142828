/*
 * Turns one buffered server reply per frame into client-side effects. Update reads m_szRevMessage,
 * drops anything before the first opening brace and parses the rest with LitJson. It then requires
 * a non-empty Message field whose integer value is taken as an eILSMessage. The buffer is cleared
 * and the pending request removed before ResultNumber and Param are read. A negative result ends
 * processing; otherwise a switch hands the parsed payload to club, control, panel and other
 * singleton managers. Many success branches send follow-up requests whose replies come back
 * through this same method on later frames.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class ILSWebServer : ILSSingleton<ILSWebServer>
{
	/// <summary>
	/// Unity calls Update every frame on an enabled component. The single string field is the only
	/// input, so at most one reply is handled per frame, and an empty buffer makes the whole call a
	/// no-op.
	/// </summary>
	void Update()
	{
		// string.Empty is the idle value. Every path below that gets past parsing resets the
		// buffer to it before dispatch, so the same reply text is never handled on two frames.
		if(m_szRevMessage != string.Empty)
		{
			// Collects the JSON part of the reply, rebuilt piece by piece from the split below.
			string szRevMessageJson = string.Empty;

			// Set when the parsed reply has no Message key or an empty Message value; both cases
			// are discarded the same way.
			bool bIsDebug = false;
			
			// Splitting on the opening brace removes every brace, so the loop puts each one back.
			// For example, xx{"a":1,"b":{"c":2}} splits into xx, "a":1,"b": and "c":2}}, and
			// joining pieces 1 onward with a brace before each gives {"a":1,"b":{"c":2}} without
			// the xx prefix.
			string[] szSplit = m_szRevMessage.Split("{".ToCharArray());

			// Starting at 1 skips the text before the first brace. If the reply holds no brace at
			// all, Split returns one piece, the loop never runs, and szRevMessageJson stays empty.
			for (int i = 1; i < szSplit.Length; ++i)
			{
				szRevMessageJson += "{" + szSplit[i];
			}

			string szMessage = string.Empty;
			
			// Stays null only when parsing throws, and in that case the method returns before Json
			// is read.
			LitJson.JsonData Json = null;

			// Only the parse is guarded. Text that is not valid JSON is logged in full, discarded,
			// and the chat timer is reset, the same three steps used below for a reply without a
			// usable Message.
			try
			{
				Json = LitJson.JsonMapper.ToObject(szRevMessageJson);
			}
			catch(Exception)
			{
				Debug.LogError(string.Format("szRevMessage: {0}", m_szRevMessage));

				m_szRevMessage = string.Empty;

				// The chat timer is reset on both discard paths, as it also is after a successful
				// ChatList reply further down.
				ILSSingleton<ILSCtrlManager>.inst.ResetChatTimer();

				return;
			}
			
			// A missing key and a present but empty value lead to the same discard path through
			// bIsDebug.
			if(ILSGlobal.JsonDataContainsKey(Json, "Message") == false)
			{
				bIsDebug = true;
			}
			else
			{
				// Message may arrive as a JSON string or a number; ToString yields its text either
				// way, and that text feeds the integer conversion below.
				szMessage = Json["Message"].ToString();
				
				if(string.IsNullOrEmpty(szMessage) == true)
				{
					bIsDebug = true;
				}
			}
			
			// Single exit for both malformed cases. The raw text, not the rebuilt JSON, is logged,
			// so any prefix that was cut off is still visible in the log.
			if(bIsDebug == true)
			{
				Debug.LogError(string.Format("szRevMessage: {0}", m_szRevMessage));
				
				m_szRevMessage = string.Empty;

				ILSSingleton<ILSCtrlManager>.inst.ResetChatTimer();
				
				return;
			}

			// Cleared before anything in the switch runs. Follow-up requests sent from a case, or
			// an exception thrown while handling one, therefore cannot make this reply run again
			// on the next frame.
			m_szRevMessage = string.Empty;

			// For example, the text 57 becomes 57 and is cast to the enum. An integer with no
			// named member still casts without error; it is logged, its request is removed, and it
			// then matches no case in the switch.
			eILSMessage eMessageNum = (eILSMessage)Convert.ToInt32(szMessage);
			
			// These seven message types are left out of the routine log. Every other reply that
			// gets this far is logged with its enum name and its rebuilt JSON.
			if(eMessageNum != eILSMessage.MyClubAlarm &&
			   eMessageNum != eILSMessage.MyClubState &&
			   eMessageNum != eILSMessage.UpdateMannerPoint &&
			   eMessageNum != eILSMessage.ChatList &&
			   eMessageNum != eILSMessage.SendChat &&
			   eMessageNum != eILSMessage.MissionTutorialClear &&
			   eMessageNum != eILSMessage.RefreshPush)
			{
				Debug.Log(string.Format("eILSMessage: {0} => szRevMessage: {1}", eMessageNum, szRevMessageJson));
			}

			// Runs before the result is checked, so the pending request is cleared for failed and
			// negative replies too, not only for successful ones.
			RemoveRequest(eMessageNum);
			
			// ResultNumber and Param come as text and are converted to int. Zero in ResultNumber
			// means success in every case below. Param carries a per-message extra value, such as
			// a remaining time, a list mode or a flag.
			string szResultNumber = Json["ResultNumber"].ToString();
			string szResultParam = Json["Param"].ToString();
			
			int iResultNum = Convert.ToInt32(szResultNumber);
			int iParamNum = Convert.ToInt32(szResultParam);

			// A negative result stops here, and no case in the switch runs. The value -1000000
			// gets its own log line, while any other negative value is logged with the message
			// type. Nothing is shown to the player on this path.
			if(iResultNum < 0)
			{
				if(iResultNum == -1000000)
				{
					Debug.Log(string.Format("Server DB Error."));
				}
				else
				{
					Debug.Log(string.Format("Error -> Message:{0} Result:{1}", eMessageNum, iResultNum));
				}

				return;
			}

			// Most cases follow one pattern. A result of 0 applies the payload; any other result
			// shows the text that GetServerErrorMessage returns for the integer sum of the message
			// value and the result. For example, a message whose enum value were 3000 with result
			// 2 looks up key 3002. Several cases notify a panel or popup before checking the
			// result, so those receivers also see failures.
			switch(eMessageNum)
			{
			// The six cases from here through AbnormalMessage open a popup without looking at the
			// result. Each uses its own fixed first argument, from 10000 to 60000, and its own
			// popup type and message key.
			case eILSMessage.ServerCheck:
				ILSSingleton<ILSCtrlManager>.inst.ActivePopup(10000, null, ePopupType.Maintenance, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("maintenance"));
				break;
			case eILSMessage.VersionUpdate:
				ILSSingleton<ILSCtrlManager>.inst.ActivePopup(20000, null, ePopupType.Update, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("update"));
				break;
			case eILSMessage.AccountBlock:
				// string.Format with no arguments returns the block text with doubled braces
				// collapsed. The text must therefore contain no numbered placeholders, since none
				// are supplied.
				ILSSingleton<ILSCtrlManager>.inst.ActivePopup(30000, null, ePopupType.Warning, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("block")));
				break;
			case eILSMessage.AbnormalConnect:
				ILSSingleton<ILSCtrlManager>.inst.ActivePopup(40000, null, ePopupType.Warning, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("abnormal"));
				break;
			case eILSMessage.DuplicateLogin:
				ILSSingleton<ILSCtrlManager>.inst.ActivePopup(50000, null, ePopupType.Warning, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("duplicate"));
				break;
			case eILSMessage.AbnormalMessage:
				ILSSingleton<ILSCtrlManager>.inst.ActivePopup(60000, null, ePopupType.Warning, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("abnormalMsg"));
				break;
			// On success, CLogin exposes the account at param[0] and the club ID as text at
			// param[1]. The account goes to SetAccount and the parsed club ID to the club manager,
			// and then the login type is recorded.
			case eILSMessage.NewAccount:
				if(iResultNum == 0)
				{
					CLogin cLogin = new CLogin(Json);
					SetAccount(cLogin.param[0]);
					int iClubID = Convert.ToInt32(cLogin.param[1]);
					ILSSingleton<ILSClubManager>.inst.SetMyClubID(iClubID);
					// A new account is recorded with the Dev login type, the same type
					// AccountLogin uses below.
					ILSSingleton<ILSAndroidManager>.inst.SetLogin(eILSLogin.Dev);
				}
				else
				{
					// Failure uses the shared lookup; for example, NewAccount's value plus a
					// result of 1 selects the next key after the message's own value.
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Same success steps as NewAccount, including the Dev login type.
			case eILSMessage.AccountLogin:
				if(iResultNum == 0)
				{
					CLogin cLogin = new CLogin(Json);
					SetAccount(cLogin.param[0]);
					int iClubID = Convert.ToInt32(cLogin.param[1]);
					ILSSingleton<ILSClubManager>.inst.SetMyClubID(iClubID);
					ILSSingleton<ILSAndroidManager>.inst.SetLogin(eILSLogin.Dev);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// A guest login writes the account and club ID into static fields of ILSClubManager
			// instead of calling SetAccount and SetMyClubID. The regular account and the club ID
			// stored through SetMyClubID are therefore left as they were.
			case eILSMessage.GuestLogin:
				if(iResultNum == 0)
				{
					CLogin cLogin = new CLogin(Json);
					ILSClubManager.m_szGuestAccount = cLogin.param[0];
					// Convert.ToInt32 parses the club ID text; for example, param[1] of 4521
					// stores the int 4521.
					ILSClubManager.m_iGuestClubID = Convert.ToInt32(cLogin.param[1]);
					ILSSingleton<ILSAndroidManager>.inst.SetLogin(eILSLogin.Guest);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Identical to the account login path except for the recorded login type, which is
			// Google.
			case eILSMessage.GoogleLogin:
				if(iResultNum == 0)
				{
					CLogin cLogin = new CLogin(Json);
					SetAccount(cLogin.param[0]);
					int iClubID = Convert.ToInt32(cLogin.param[1]);
					ILSSingleton<ILSClubManager>.inst.SetMyClubID(iClubID);
					ILSSingleton<ILSAndroidManager>.inst.SetLogin(eILSLogin.Google);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Same success steps as the other non-guest logins, recording the Facebook login type.
			case eILSMessage.FacebookLogin:
				if(iResultNum == 0)
				{
					CLogin cLogin = new CLogin(Json);
					SetAccount(cLogin.param[0]);
					int iClubID = Convert.ToInt32(cLogin.param[1]);
					ILSSingleton<ILSClubManager>.inst.SetMyClubID(iClubID);
					ILSSingleton<ILSAndroidManager>.inst.SetLogin(eILSLogin.Facebook);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Same steps again, recording the login type whose name matches this message.
			case eILSMessage.WelvatixLogin:
				if(iResultNum == 0)
				{
					CLogin cLogin = new CLogin(Json);
					SetAccount(cLogin.param[0]);
					int iClubID = Convert.ToInt32(cLogin.param[1]);
					ILSSingleton<ILSClubManager>.inst.SetMyClubID(iClubID);
					ILSSingleton<ILSAndroidManager>.inst.SetLogin(eILSLogin.Welvatix);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The three guest-change replies take the same success path as the direct login of the
			// same kind: SetAccount and SetMyClubID rather than the guest statics, and the
			// matching login type.
			case eILSMessage.GuestChangeGoogleLogin:
				if(iResultNum == 0)
				{
					CLogin cLogin = new CLogin(Json);
					SetAccount(cLogin.param[0]);
					int iClubID = Convert.ToInt32(cLogin.param[1]);
					ILSSingleton<ILSClubManager>.inst.SetMyClubID(iClubID);
					ILSSingleton<ILSAndroidManager>.inst.SetLogin(eILSLogin.Google);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Records the Facebook login type, exactly as FacebookLogin does.
			case eILSMessage.GuestChangeFacebookLogin:
				if(iResultNum == 0)
				{
					CLogin cLogin = new CLogin(Json);
					SetAccount(cLogin.param[0]);
					int iClubID = Convert.ToInt32(cLogin.param[1]);
					ILSSingleton<ILSClubManager>.inst.SetMyClubID(iClubID);
					ILSSingleton<ILSAndroidManager>.inst.SetLogin(eILSLogin.Facebook);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Records the same login type as WelvatixLogin.
			case eILSMessage.GuestChangeWelvatixLogin:
				if(iResultNum == 0)
				{
					CLogin cLogin = new CLogin(Json);
					SetAccount(cLogin.param[0]);
					int iClubID = Convert.ToInt32(cLogin.param[1]);
					ILSSingleton<ILSClubManager>.inst.SetMyClubID(iClubID);
					ILSSingleton<ILSAndroidManager>.inst.SetLogin(eILSLogin.Welvatix);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Param tells the outcome of a name check: 0 means the name is free and 1 means it is
			// taken. The create-club panel is told true only for 0. A Param other than 0 or 1
			// updates the panel with false and shows no message.
			case eILSMessage.DuplicateClubName:
				if(iResultNum == 0)
				{
					// Looked up with GetPanel, not GetEnablePanel, and used only when the lookup
					// returns non-null.
					ILSPanelCreateClub panelCreateClub = (ILSPanelCreateClub)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.CreateClub);
					if(panelCreateClub != null)
					{
						panelCreateClub.OnDuplicateClubNameSuccess(iParamNum == 0);
					}
					if(iParamNum == 0)
					{
						ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage(eILSServerErrorMessage.DuplicateClubName_AvailableClubName));
					}
					else if(iParamNum == 1)
					{
						ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage(eILSServerErrorMessage.DuplicateClubName_AlreadyExist));
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// CCreateClub carries the new club ID at param[1], not param[0].
			case eILSMessage.CreateClub:
				if(iResultNum == 0)
				{
					CCreateClub cCreateClub = new CCreateClub(Json);
					int iClubID = Convert.ToInt32(cCreateClub.param[1]);
					ILSSingleton<ILSClubManager>.inst.SetMyClubID(iClubID);
					// Two separate live-server checks each register a create_club event carrying
					// the club ID as a decimal string; for example, club 1234 sends 1234. Neither
					// event is sent when Build_IsLiveServer is false.
					if(ILSSingleton<ILSDataManager>.inst.Build_IsLiveServer == true)
					{
						ILSSingleton<ILSAndroidManager>.inst.FELRegister("create_club", "clubid", string.Format("{0}", iClubID));
					}
					if(ILSSingleton<ILSDataManager>.inst.Build_IsLiveServer == true)
					{
						Dictionary<string, string> dicEventValue = new Dictionary<string, string>();
						dicEventValue.Add("clubid", string.Format("{0}", iClubID));
						ILSSingleton<ILSAppsFlyerManager>.inst.EventRegister("create_club", dicEventValue);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Full club load. Param sets the global timer, the Home panel becomes current, daily
			// counts are stored, and the login key is taken from the daily data. Club, player list
			// and prices are then replaced, and the wallet address check runs last.
			case eILSMessage.MyClubTotalData:
				if(iResultNum == 0)
				{
					ILSGlobal.SetGlobalTimer(iParamNum);
					ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Home);
					CDaily cDaily = new CDaily(Json);
					ILSSingleton<ILSClubManager>.inst.SetDailyCount(cDaily);
					// The login key is the fourth daily parameter. m_szLoginKey is overwritten on
					// every successful full club load.
					m_szLoginKey = cDaily.param[3];
					CClubInfo cClubInfo = new CClubInfo(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyClub(cClubInfo);
					CPlayerList cPlayerList = new CPlayerList(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyPlayerList(cPlayerList);
					CPriceInfo cPriceInfo = new CPriceInfo(Json);
					ILSSingleton<ILSClubManager>.inst.ReplacePriceInfo(cPriceInfo);
					ILSSingleton<ILSGameHubManager>.inst.CheckWalletAddress();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Replaces both club and player list. Many success branches below call
			// RequestWebServerMyClubData, so their refreshed state arrives through this case on a
			// later frame.
			case eILSMessage.MyClubData:
				if(iResultNum == 0)
				{
					CClubInfo cClubInfo = new CClubInfo(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyClub(cClubInfo);
					CPlayerList cPlayerList = new CPlayerList(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyPlayerList(cPlayerList);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// MyClubInfo and MyClubState below do the same thing, replacing only the club record
			// and leaving the player list as it is.
			case eILSMessage.MyClubInfo:
				if(iResultNum == 0)
				{
					CClubInfo cClubInfo = new CClubInfo(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyClub(cClubInfo);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Unlike MyClubInfo, this type is in the set excluded from routine logging.
			case eILSMessage.MyClubState:
				if(iResultNum == 0)
				{
					CClubInfo cClubInfo = new CClubInfo(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyClub(cClubInfo);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Replaces only the player list, leaving the club record untouched.
			case eILSMessage.MyPlayerList:
				if(iResultNum == 0)
				{
					CPlayerList cPlayerList = new CPlayerList(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyPlayerList(cPlayerList);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Alarms are always stored in the club manager on success. The Home panel redraws its
			// alarm only when GetEnablePanel finds it.
			case eILSMessage.MyClubAlarm:
				if(iResultNum == 0)
				{
					CMyClubAlarm cMyClubAlarm = new CMyClubAlarm(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyAlarm(cMyClubAlarm);
					ILSPanelHome panelHome = (ILSPanelHome)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Home);
					if(panelHome != null)
					{
						panelHome.UpdateAlarm();
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Success has no visible effect here; only a failure produces a message.
			case eILSMessage.UpdateMyClubAlarm:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Four home-screen objects are built from the same reply and handed over together, but
			// only if the Home panel lookup returns non-null.
			case eILSMessage.HomeInfo:
				if(iResultNum == 0)
				{
					CHomeDreamLeagueInfo cDreamLeagueInfo = new CHomeDreamLeagueInfo(Json);
					CHomeWorldRankingInfo cWorldRankingInfo = new CHomeWorldRankingInfo(Json);
					CHomeChallengeInfo cChallengeInfo = new CHomeChallengeInfo(Json);
					CHomeTournamentInfoList cTournamentInfoList = new CHomeTournamentInfoList(Json);
					ILSPanelHome panelHome = (ILSPanelHome)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Home);
					if(panelHome != null)
					{
						panelHome.SetMatchInfo(cDreamLeagueInfo, cWorldRankingInfo, cChallengeInfo, cTournamentInfoList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Three outcomes: 0 advances the chat timer, 2 reports how long the sender must wait,
			// and any other result uses the shared error lookup.
			case eILSMessage.SendChat:
				if(iResultNum == 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.IncreseChatTimer();
				}
				else if(iResultNum == 2)
				{
					// Param holds the wait in seconds. For example, 93784 gives 1 day, leaves
					// 7384, gives 2 hours, leaves 184, and gives 3 minutes.
					int iRemainTime = iParamNum;
					// Division by a float literal followed by an int cast truncates toward zero,
					// so 1.08 days becomes 1.
					int iDay = (int)(iRemainTime / 86400f);
					iRemainTime = (int)(iRemainTime % 86400f);
					int iHour = (int)(iRemainTime / 3600f);
					iRemainTime = (int)(iRemainTime % 3600f);
					int iMin = (int)(iRemainTime / 60f);
					string szTime;
					// Under an hour, only minutes are shown; under a day, hours and minutes;
					// otherwise days and hours, with minutes dropped. For example, 3000 seconds
					// shows 50 plus the minute label.
					if(iDay == 0 && iHour == 0)
					{
						szTime = string.Format("{0}{1}", iMin, ILSSingleton<ILSDataManager>.inst.GetString("time", "min"));
					}
					else if(iDay == 0)
					{
						szTime = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "hour"), iHour, iMin);
					}
					else
					{
						szTime = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "day"), iDay, iHour);
					}
					// Client message 47 is used as a format string, and the time text fills its
					// first placeholder.
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage(47), szTime));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Handles a chat fetch. The first chat-info parameter can trigger a manner-point
			// refresh, and Param picks how the chat list is used.
			case eILSMessage.ChatList:
				if(iResultNum == 0)
				{
					CChatInfo cChatInfo = new CChatInfo(Json);
					// A value of 1 sends an UpdateMannerPoint request; its reply replaces the club
					// record in the UpdateMannerPoint case below.
					int iUpdateManner = Convert.ToInt32(cChatInfo.param[0]);
					if(iUpdateManner == 1)
					{
						RequestWebServerUpdateMannerPoint();
					}
					// Param 0 appends the received chats to the chat control. Params 1 and 2 only
					// record the newest chat ID. Any other Param leaves the chat untouched and
					// only resets the timer.
					if(iParamNum == 0)
					{
						CChatList cChatList = new CChatList(Json);
						ILSSingleton<ILSCtrlManager>.inst.AddChat(cChatList);
					}
					else if(iParamNum == 1 || iParamNum == 2)
					{
						CChatList cChatList = new CChatList(Json);
						if(cChatList.nCount > 0)
						{
							// A stored last ID of 0 is treated as the first load, so EnterChannel
							// runs before an ID is set. It does not run again once a nonzero ID
							// has been stored.
							if(ILSSingleton<ILSClubManager>.inst.GetLastChatID() == 0)
							{
								ILSGlobal.EnterChannel();
							}
							// The last element's first parameter becomes the last chat ID. An
							// empty list (nCount 0) leaves the stored ID unchanged.
							int iLastChatID = Convert.ToInt32(cChatList.cChat[cChatList.nCount - 1].param[0]);
							ILSSingleton<ILSClubManager>.inst.SetLastChatID(iLastChatID);
						}
					}
					// Reached on every successful ChatList reply, whatever Param holds.
					ILSSingleton<ILSCtrlManager>.inst.ResetChatTimer();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// After a squad save, club data is reloaded and tutorial mission 5007 is reported
			// cleared; that reply is handled by MissionTutorialClear below.
			case eILSMessage.SaveSquad:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubData();
					RequestWebServerMissionTutorialClear(5007);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Param carries the event cooldown. Ads, buy cooldowns, the event cooldown and then
			// the item list are passed to the shop in that order, but only when the shop panel is
			// enabled.
			case eILSMessage.ShopList:
				if(iResultNum == 0)
				{
					int iEventCool = iParamNum;
					CAdvertisementList cAdsList = new CAdvertisementList(Json);
					CShopBuyCoolList cBuyCoolList = new CShopBuyCoolList(Json);
					CShopList cShopList = new CShopList(Json);
					ILSPanelShop panelShop = (ILSPanelShop)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Shop);
					if(panelShop != null)
					{
						panelShop.SetADsInfoList(cAdsList);
						panelShop.SetBuyCool(cBuyCoolList);
						panelShop.SetEventCool(iEventCool);
						panelShop.SetList(cShopList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// On a player card purchase, club data is reloaded and the bought cards go to the shop
			// description popup if its GameObject is active, otherwise to the Shop panel.
			case eILSMessage.BuyPlayerCard:
				if(iResultNum == 0)
				{
					CPlayerList cPlayerList = new CPlayerList(Json);
					RequestWebServerMyClubData();
					ILSCtrlPopupShopDesc popupShopDesc = (ILSCtrlPopupShopDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupShopDesc);
					if(popupShopDesc.gameObject.active == true)
					{
						// Inside this branch iResultNum is always 0, so the receiver only ever
						// sees a success code here.
						popupShopDesc.OnSuccessBuy(iResultNum, cPlayerList);
					}
					else
					{
						ILSPanelShop panelShop = (ILSPanelShop)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Shop);
						panelShop.OnSuccessBuy(iResultNum, cPlayerList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Same routing as BuyPlayerCard, with cabinet entries in place of players.
			case eILSMessage.BuyEquipment:
				if(iResultNum == 0)
				{
					CCabinetList cCabinetList = new CCabinetList(Json);
					RequestWebServerMyClubData();
					ILSCtrlPopupShopDesc popupShopDesc = (ILSCtrlPopupShopDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupShopDesc);
					if(popupShopDesc.gameObject.active == true)
					{
						popupShopDesc.OnSuccessBuy(iResultNum, cCabinetList);
					}
					else
					{
						ILSPanelShop panelShop = (ILSPanelShop)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Shop);
						panelShop.OnSuccessBuy(iResultNum, cCabinetList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Unlike the two purchases above, there is no active check: the description popup
			// always receives the bought items.
			case eILSMessage.BuyETC:
				if(iResultNum == 0)
				{
					CReceiveItemList cReceiveItemList = new CReceiveItemList(Json);
					RequestWebServerMyClubData();
					ILSCtrlPopupShopDesc popupShopDesc = (ILSCtrlPopupShopDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupShopDesc);
					popupShopDesc.OnSuccessBuy(iResultNum, cReceiveItemList);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The four currency purchases below have identical bodies: reload club data and report
			// success to the description popup with a null payload.
			case eILSMessage.BuyGP:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubData();
					ILSCtrlPopupShopDesc popupShopDesc = (ILSCtrlPopupShopDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupShopDesc);
					popupShopDesc.OnSuccessBuy(iResultNum, null);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.BuyGPIOS:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubData();
					ILSCtrlPopupShopDesc popupShopDesc = (ILSCtrlPopupShopDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupShopDesc);
					popupShopDesc.OnSuccessBuy(iResultNum, null);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.BuyGPWelvatix:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubData();
					ILSCtrlPopupShopDesc popupShopDesc = (ILSCtrlPopupShopDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupShopDesc);
					popupShopDesc.OnSuccessBuy(iResultNum, null);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.BuySP:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubData();
					ILSCtrlPopupShopDesc popupShopDesc = (ILSCtrlPopupShopDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupShopDesc);
					popupShopDesc.OnSuccessBuy(iResultNum, null);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The ticket data goes to the description popup without a visibility check.
			case eILSMessage.GPTicket:
				if(iResultNum == 0)
				{
					CGPTicket cGPTicket = new CGPTicket(Json);
					ILSCtrlPopupShopDesc popupShopDesc = (ILSCtrlPopupShopDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupShopDesc);
					popupShopDesc.SetGPTicket(cGPTicket);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The five friend list replies (list, received, requested, search and recommend) share
			// one body: build a CFriendList and pass it to the enabled Friend panel through the
			// base panel's SetList.
			case eILSMessage.FriendList:
				if(iResultNum == 0)
				{
					CFriendList cFriendList = new CFriendList(Json);
					ILSPanel panel = ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Friend);
					if(panel != null)
					{
						panel.SetList(cFriendList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.FriendReceiveList:
				if(iResultNum == 0)
				{
					CFriendList cFriendList = new CFriendList(Json);
					ILSPanel panel = ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Friend);
					if(panel != null)
					{
						panel.SetList(cFriendList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.FriendRequestList:
				if(iResultNum == 0)
				{
					CFriendList cFriendList = new CFriendList(Json);
					ILSPanel panel = ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Friend);
					if(panel != null)
					{
						panel.SetList(cFriendList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// If no Friend panel is enabled, a fixed client message is shown instead of the panel
			// callback.
			case eILSMessage.FriendAdd:
				if(iResultNum == 0)
				{
					ILSPanelFriend panelFriend = (ILSPanelFriend)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Friend);
					if(panelFriend != null)
					{
						// The Friend panel tells actions apart by the first argument: 1 for add, 2
						// for cancel, 0 for delete, 3 for accept and 4 for reject, as the cases
						// below pass them.
						panelFriend.OnFriendResult(1, iResultNum);
					}
					else
					{
						ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(23));
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.FriendCancel:
				if(iResultNum == 0)
				{
					ILSPanelFriend panelFriend = (ILSPanelFriend)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Friend);
					if(panelFriend != null)
					{
						panelFriend.OnFriendResult(2, iResultNum);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.FriendDelete:
				if(iResultNum == 0)
				{
					ILSPanelFriend panelFriend = (ILSPanelFriend)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Friend);
					if(panelFriend != null)
					{
						panelFriend.OnFriendResult(0, iResultNum);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.FriendAccept:
				if(iResultNum == 0)
				{
					ILSPanelFriend panelFriend = (ILSPanelFriend)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Friend);
					if(panelFriend != null)
					{
						panelFriend.OnFriendResult(3, iResultNum);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.FriendReject:
				if(iResultNum == 0)
				{
					ILSPanelFriend panelFriend = (ILSPanelFriend)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Friend);
					if(panelFriend != null)
					{
						panelFriend.OnFriendResult(4, iResultNum);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.FriendSearch:
				if(iResultNum == 0)
				{
					CFriendList cFriendList = new CFriendList(Json);
					ILSPanel panel = ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Friend);
					if(panel != null)
					{
						panel.SetList(cFriendList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.FriendRecommend:
				if(iResultNum == 0)
				{
					CFriendList cFriendList = new CFriendList(Json);
					ILSPanel panel = ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Friend);
					if(panel != null)
					{
						panel.SetList(cFriendList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The panel is notified before the result is checked, so it receives failures as well,
			// and a failure also shows the error text.
			case eILSMessage.FriendTrophy:
				ILSPanelFriend panelFriendTrophy = (ILSPanelFriend)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Friend);
				if(panelFriendTrophy != null)
				{
					panelFriendTrophy.OnFriendTrophyResult(iResultNum);
				}
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// As with FriendTrophy, the match result reaches the panel first. Only on success is
			// the opponent's club, players and stats parsed and passed on.
			case eILSMessage.FriendMatch:
				ILSPanelFriend panelFriendMatch = (ILSPanelFriend)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Friend);
				if(panelFriendMatch != null)
				{
					panelFriendMatch.OnFreindMatchResult(iResultNum);
				}
				if(iResultNum == 0)
				{
					CClubInfo cClubInfo = new CClubInfo(Json);
					CPlayerList cPlayerList = new CPlayerList(Json);
					CMatchAddStatsList cMatchAddStatsList = new CMatchAddStatsList(Json);
					if(panelFriendMatch != null)
					{
						panelFriendMatch.SetOpponentTeam(cMatchAddStatsList, cClubInfo, cPlayerList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Only failures produce feedback; a successful registration changes nothing here.
			case eILSMessage.RegisterCaptain:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Both social upgrade replies refresh only the club state. That request's reply
			// replaces the club record in the MyClubState case above.
			case eILSMessage.UpgradeSocial:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubState();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.UpgradeSocialComplete:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubState();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The first player in the reply is taken as the result of the operation and shown in
			// the Player panel's add-up popup, and club data is then reloaded.
			case eILSMessage.Addup:
				if(iResultNum == 0)
				{
					CPlayerList cPlayerList = new CPlayerList(Json);
					CPlayer cPlayer = cPlayerList.cPlayer[0];
					ILSPanelPlayer panelPlayer = (ILSPanelPlayer)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Player);
					if(panelPlayer != null)
					{
						panelPlayer.m_ctrlPopupAddup.OnSuccessAddup(cPlayer);
					}
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Same shape as Addup, routed to the combine popup.
			case eILSMessage.Combine:
				if(iResultNum == 0)
				{
					CPlayerList cPlayerList = new CPlayerList(Json);
					CPlayer cPlayer = cPlayerList.cPlayer[0];
					ILSPanelPlayer panelPlayer = (ILSPanelPlayer)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Player);
					if(panelPlayer != null)
					{
						panelPlayer.m_ctrlPopupCombine.OnSuccessCombine(cPlayer);
					}
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The club and player lists are replaced before the result is checked, so a failed
			// reply still overwrites them with whatever it carries.
			case eILSMessage.TrainingCampList:
				CClubInfo cTrainingClubInfo = new CClubInfo(Json);
				ILSSingleton<ILSClubManager>.inst.ReplaceMyClub(cTrainingClubInfo);
				CPlayerList cTrainingPlayerList = new CPlayerList(Json);
				ILSSingleton<ILSClubManager>.inst.ReplaceMyPlayerList(cTrainingPlayerList);
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Success only triggers a club data reload.
			case eILSMessage.TrainingCamp:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The detail popup is given the raw result, success or failure, and failures also show
			// the error text.
			case eILSMessage.TrainingCampComplete:
				ILSCtrlPopupDetail popupDetailComplete = (ILSCtrlPopupDetail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDetail);
				if(popupDetailComplete != null)
				{
					popupDetailComplete.OnSuccessTrainingCampComplete(iResultNum);
				}
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The club record is always replaced on success. When the Cabinet panel is enabled,
			// the player list is also replaced and the panel gets the list; otherwise the cabinet
			// popup gets it and the player list is left alone.
			case eILSMessage.CabinetList:
				if(iResultNum == 0)
				{
					CClubInfo cClubInfo = new CClubInfo(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyClub(cClubInfo);
					CCabinetList cCabinetList = new CCabinetList(Json);
					ILSPanel panel = ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Cabinet);
					if(panel != null)
					{
						CPlayerList cPlayerList = new CPlayerList(Json);
						ILSSingleton<ILSClubManager>.inst.ReplaceMyPlayerList(cPlayerList);
						panel.SetList(cCabinetList);
					}
					else
					{
						ILSCtrlPopupCabinet popupCabinet = (ILSCtrlPopupCabinet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCabinet);
						if(popupCabinet != null)
						{
							popupCabinet.SetList(cCabinetList);
						}
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The first cabinet entry and Param go to the item description popup only if it is
			// active in the hierarchy. The cabinet list and inventory are then refreshed, with the
			// inventory request using the fixed argument 103.
			case eILSMessage.UpgradeEquipment:
				if(iResultNum == 0)
				{
					CCabinetList cCabinetList = new CCabinetList(Json);
					ILSCtrlPopupItemDesc popupItemDesc = (ILSCtrlPopupItemDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupItemDesc);
					if(popupItemDesc != null && popupItemDesc.gameObject.activeInHierarchy == true)
					{
						popupItemDesc.OnSuccessUpgrade(cCabinetList.cCabinet[0], iParamNum);
					}
					RequestWebServerCabinetList();
					RequestWebServerInventoryItemList(103);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The item popup is told of the sale only when active in the hierarchy, and club data
			// is reloaded either way.
			case eILSMessage.SellEquipment:
				if(iResultNum == 0)
				{
					ILSCtrlPopupItemDesc popupItemDesc = (ILSCtrlPopupItemDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupItemDesc);
					if(popupItemDesc != null && popupItemDesc.gameObject.activeInHierarchy == true)
					{
						popupItemDesc.OnSuccessSell();
					}
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The cabinet popup is told of the equip when found, and then club data is reloaded.
			case eILSMessage.WearEquipment:
				if(iResultNum == 0)
				{
					ILSCtrlPopupCabinet popupCabinet = (ILSCtrlPopupCabinet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCabinet);
					if(popupCabinet != null)
					{
						popupCabinet.OnSuccessEquip();
					}
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Mail list goes to the enabled Mail panel through the base SetList.
			case eILSMessage.MailList:
				if(iResultNum == 0)
				{
					CMailList cMailList = new CMailList(Json);
					ILSPanel panel = ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Mail);
					if(panel != null)
					{
						panel.SetList(cMailList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The Mail panel is called with the raw result and true before the result is checked.
			// On success, the club is replaced, and the player list is also replaced when Param is
			// 1.
			case eILSMessage.ReceiveMail:
				CReceiveItemList cMailItemList = new CReceiveItemList(Json);
				ILSPanelMail panelMailReceive = (ILSPanelMail)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Mail);
				if(panelMailReceive != null)
				{
					panelMailReceive.OnSuccessMail(iResultNum, true, cMailItemList);
				}
				if(iResultNum == 0)
				{
					CClubInfo cClubInfo = new CClubInfo(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyClub(cClubInfo);
					if(iParamNum == 1)
					{
						CPlayerList cPlayerList = new CPlayerList(Json);
						ILSSingleton<ILSClubManager>.inst.ReplaceMyPlayerList(cPlayerList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Deletion is reported with false and no items, again before the result check.
			case eILSMessage.DeleteMail:
				ILSPanelMail panelMailDelete = (ILSPanelMail)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Mail);
				if(panelMailDelete != null)
				{
					panelMailDelete.OnSuccessMail(iResultNum, false, null);
				}
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// All three mission lists are parsed, but they reach the panel only if it is enabled.
			case eILSMessage.MissionAllList:
				if(iResultNum == 0)
				{
					CMissionDailyList cMissionDailyList = new CMissionDailyList(Json);
					CMissionList cMissionList = new CMissionList(Json);
					CMissionTutorialList cMissionTutorialList = new CMissionTutorialList(Json);
					ILSPanelMission panelMission = (ILSPanelMission)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Mission);
					if(panelMission != null)
					{
						panelMission.SetMissionListAll(cMissionDailyList, cMissionList, cMissionTutorialList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The single-list mission cases below pass one list through the same SetMissionList
			// call.
			case eILSMessage.MissionTutorialList:
				if(iResultNum == 0)
				{
					CMissionTutorialList cMissionTutorialList = new CMissionTutorialList(Json);
					ILSPanelMission panelMission = (ILSPanelMission)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Mission);
					if(panelMission != null)
					{
						panelMission.SetMissionList(cMissionTutorialList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// When Param is 1 on the live server, a finished_tutorial event is registered with
			// this club's ID. The refreshed tutorial list then goes to the Mission panel.
			case eILSMessage.MissionTutorialClear:
				if(iResultNum == 0)
				{
					if(iParamNum == 1 && ILSSingleton<ILSDataManager>.inst.Build_IsLiveServer == true)
					{
						Dictionary<string, string> dicEventValue = new Dictionary<string, string>();
						dicEventValue.Add("clubid", string.Format("{0}", ILSSingleton<ILSClubManager>.inst.GetMyClubID()));
						ILSSingleton<ILSAppsFlyerManager>.inst.EventRegister("finished_tutorial", dicEventValue);
					}
					CMissionTutorialList cMissionTutorialList = new CMissionTutorialList(Json);
					ILSPanelMission panelMission = (ILSPanelMission)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Mission);
					if(panelMission != null)
					{
						panelMission.SetMissionList(cMissionTutorialList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Each mission complete reply requests its refreshed list first and then tells the
			// panel about the reward. The list reply arrives on a later frame through the matching
			// list case.
			case eILSMessage.MissionTutorialComplete:
				if(iResultNum == 0)
				{
					RequestWebServerMissionTutorialList();
					ILSPanelMission panelMission = (ILSPanelMission)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Mission);
					if(panelMission != null)
					{
						panelMission.OnSuccessReward(iResultNum);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Daily mission list routed the same way as the tutorial list.
			case eILSMessage.MissionDailyList:
				if(iResultNum == 0)
				{
					CMissionDailyList cMissionDailyList = new CMissionDailyList(Json);
					ILSPanelMission panelMission = (ILSPanelMission)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Mission);
					if(panelMission != null)
					{
						panelMission.SetMissionList(cMissionDailyList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Refreshes the daily list, mirroring MissionTutorialComplete.
			case eILSMessage.MissionDailyComplete:
				if(iResultNum == 0)
				{
					RequestWebServerMissionDailyList();
					ILSPanelMission panelMission = (ILSPanelMission)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Mission);
					if(panelMission != null)
					{
						panelMission.OnSuccessReward(iResultNum);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Regular mission list, passed through SetMissionList.
			case eILSMessage.MissionList:
				if(iResultNum == 0)
				{
					CMissionList cMissionList = new CMissionList(Json);
					ILSPanelMission panelMission = (ILSPanelMission)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Mission);
					if(panelMission != null)
					{
						panelMission.SetMissionList(cMissionList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Refreshes the regular mission list before reporting the reward.
			case eILSMessage.MissionComplete:
				if(iResultNum == 0)
				{
					RequestWebServerMissionList();
					ILSPanelMission panelMission = (ILSPanelMission)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Mission);
					if(panelMission != null)
					{
						panelMission.OnSuccessReward(iResultNum);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Param is passed along with the arcade list, for the panel to interpret.
			case eILSMessage.ArcadeInfo:
				if(iResultNum == 0)
				{
					CArcadeList cArcadeList = new CArcadeList(Json);
					ILSPanelMatchArcade panelArcade = (ILSPanelMatchArcade)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchArcade);
					if(panelArcade != null)
					{
						panelArcade.SetArcadeData(iParamNum, cArcadeList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Arcade mission list to the enabled arcade panel.
			case eILSMessage.ArcadeMissionList:
				if(iResultNum == 0)
				{
					CArcadeMissionList cArcadeMissionList = new CArcadeMissionList(Json);
					ILSPanelMatchArcade panelArcade = (ILSPanelMatchArcade)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchArcade);
					if(panelArcade != null)
					{
						panelArcade.SetArcadeMission(cArcadeMissionList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Only failures produce feedback.
			case eILSMessage.ArcadeMissionClear:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The panel gets the reward result and Param, and arcade info is re-requested so the
			// ArcadeInfo case refreshes it.
			case eILSMessage.ArcadeMissionComplete:
				if(iResultNum == 0)
				{
					ILSPanelMatchArcade panelArcade = (ILSPanelMatchArcade)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchArcade);
					if(panelArcade != null)
					{
						panelArcade.OnSuccessGetReward(iResultNum, iParamNum);
					}
					RequestWebServerArcadeInfo();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Only the opponent's stats are passed here, using the one-argument SetOpponentTeam.
			case eILSMessage.ArcadeMatchTeamInfo:
				if(iResultNum == 0)
				{
					ILSPanelMatchArcade panelArcade = (ILSPanelMatchArcade)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchArcade);
					CMatchAddStatsList cMatchAddStatsList = new CMatchAddStatsList(Json);
					if(panelArcade != null)
					{
						panelArcade.SetOpponentTeam(cMatchAddStatsList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The world ranking list uses the base panel's SetList.
			case eILSMessage.WorldRankingRankerList:
				if(iResultNum == 0)
				{
					CWorldRankingRankerList cRankerList = new CWorldRankingRankerList(Json);
					ILSPanel panel = ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchWorldRaking);
					if(panel != null)
					{
						panel.SetList(cRankerList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The find-opponent popup always gets the result first. Only on success is the
			// opponent's club, players and stats parsed for the ranking panel.
			case eILSMessage.WorldRankingMatchTeamSearch:
				ILSPopupFindOpponent popupFindRanking = (ILSPopupFindOpponent)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupFindOpponent);
				if(popupFindRanking != null)
				{
					popupFindRanking.OnSuccessFindOpponent(iResultNum);
				}
				if(iResultNum == 0)
				{
					CClubInfo cClubInfo = new CClubInfo(Json);
					CPlayerList cPlayerList = new CPlayerList(Json);
					CMatchAddStatsList cMatchAddStatsList = new CMatchAddStatsList(Json);
					ILSPanelMatchRanking panelRanking = (ILSPanelMatchRanking)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchWorldRaking);
					if(panelRanking != null)
					{
						panelRanking.SetOpponentTeam(cMatchAddStatsList, cClubInfo, cPlayerList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// No work is done, though the reply has already been logged and its request removed
			// above.
			case eILSMessage.FriendlyMatchTeamInfo:	/* Not Used */	break;
			// Match
			case eILSMessage.MatchStart:
				if(iResultNum == 0)
				{
					CClubInfo cClubInfo = new CClubInfo(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyClub(cClubInfo);
					CMatchResultList cMatchResultList = new CMatchResultList(Json);
					m_nMatchResultID = Convert.ToInt32(cMatchResultList.cMatchResult[0].param[0]);
					// With bIsRewardDebug set, the match ID is still stored but the live match is
					// not started.
					if(ILSDataManager.bIsRewardDebug == false)
					{
						ILSSingleton<ILSLiveManager>.inst.MatchStart();
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Giving up replaces both the club and the player list from the reply.
			case eILSMessage.MatchGiveup:
				if(iResultNum == 0)
				{
					CClubInfo cClubInfo = new CClubInfo(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyClub(cClubInfo);
					CPlayerList cPlayerList = new CPlayerList(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyPlayerList(cPlayerList);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The parsed list is kept in a static field of ILSLiveManager, where
			// MatchResultRewardList below updates it. The result popup is given Param only if its
			// GameObject is active.
			case eILSMessage.MatchResult:
				if(iResultNum == 0)
				{
					CMatchResultList cMatchResultList = new CMatchResultList(Json);
					ILSLiveManager.cMatchResultList = cMatchResultList;
					ILSCtrlPopupLiveResult popupLiveResult = (ILSCtrlPopupLiveResult)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupLiveResult);
					if(popupLiveResult.gameObject.active == true)
					{
						popupLiveResult.OnSetMatchResult(iParamNum);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The club info is parsed but not stored in the club manager. In reward-debug mode
			// nothing else happens; otherwise the popup gets club and experience data when active.
			case eILSMessage.MatchResultClubExp:
				if(iResultNum == 0)
				{
					CClubInfo cClubInfo = new CClubInfo(Json);
					if(ILSDataManager.bIsRewardDebug == false)
					{
						CMatchExp cMatchExp = new CMatchExp(Json);
						ILSCtrlPopupLiveResult popupLiveResult = (ILSCtrlPopupLiveResult)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupLiveResult);
						if(popupLiveResult.gameObject.active == true)
						{
							popupLiveResult.OnSetMatchClubExp(cClubInfo, cMatchExp);
						}
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Same shape as the club experience case, passing the player list instead.
			case eILSMessage.MatchResultPlayerExp:
				if(iResultNum == 0)
				{
					CPlayerList cPlayerList = new CPlayerList(Json);
					if(ILSDataManager.bIsRewardDebug == false)
					{
						CMatchExp cMatchExp = new CMatchExp(Json);
						ILSCtrlPopupLiveResult popupLiveResult = (ILSCtrlPopupLiveResult)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupLiveResult);
						if(popupLiveResult.gameObject.active == true)
						{
							popupLiveResult.OnSetMatchPlayerExp(cPlayerList, cMatchExp);
						}
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// If no result list is stored yet, this reply's list is stored as is, and the copy
			// below then copies entries onto themselves.
			case eILSMessage.MatchResultRewardList:
				if(iResultNum == 0)
				{
					CMatchResultList cMatchResultList = new CMatchResultList(Json);
					if(ILSLiveManager.cMatchResultList == null)
					{
						ILSLiveManager.cMatchResultList = cMatchResultList;
					}
					// Copies parameters 9 through 20, twelve entries, from the first result of the
					// new reply into the stored first result. All other stored parameters keep
					// their values.
					for(int iIndex = 9; iIndex < 21; ++iIndex)
					{
						ILSLiveManager.cMatchResultList.cMatchResult[0].param[iIndex] = cMatchResultList.cMatchResult[0].param[iIndex];
					}
					ILSCtrlPopupLiveResult popupLiveResult = (ILSCtrlPopupLiveResult)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupLiveResult);
					if(popupLiveResult.gameObject.active == true)
					{
						popupLiveResult.OnSetMatchRewardList();
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// On success, the club is replaced and received items go to the LiveReward panel. On
			// failure, the error text is shown and the panel is told through OnFailedReceiveItem.
			case eILSMessage.MatchReward:
				if(iResultNum == 0)
				{
					CClubInfo cClubInfo = new CClubInfo(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyClub(cClubInfo);
					CReceiveItemList cReceiveItemList = new CReceiveItemList(Json);
					ILSPanelLiveReward panelLiveReward = (ILSPanelLiveReward)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.LiveReward);
					if(panelLiveReward != null)
					{
						panelLiveReward.OnSeccessReceiveItem(cReceiveItemList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
					ILSPanelLiveReward panelLiveReward = (ILSPanelLiveReward)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.LiveReward);
					if(panelLiveReward != null)
					{
						panelLiveReward.OnFailedReceiveItem();
					}
				}
				break;
			// ETC
			case eILSMessage.WorldRankingSeasonHistory:
				if(iResultNum == 0)
				{
					CWorldRankingSeasonHistoryList cSeasonHistoryList = new CWorldRankingSeasonHistoryList(Json);
					ILSPanelClub panelClub = (ILSPanelClub)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.ClubManage);
					if(panelClub != null)
					{
						panelClub.m_ctrlHistory.SetWorldRankingSeasonList(cSeasonHistoryList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Only failures produce feedback.
			case eILSMessage.ArcadeHistory:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Found with GetPanel rather than GetEnablePanel, so the ranking panel can get history
			// without being the enabled panel.
			case eILSMessage.WorldRankingHistory:
				if(iResultNum == 0)
				{
					CMatchHistoryList cMatchHistoryList = new CMatchHistoryList(Json);
					ILSPanelMatchRanking panelRanking = (ILSPanelMatchRanking)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.MatchWorldRaking);
					if(panelRanking != null)
					{
						panelRanking.OnSetWorldRankingHistory(cMatchHistoryList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The friendly and tournament history replies only report failures.
			case eILSMessage.FriendlyHistory:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.TournamentHistory:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Tournament match results go to the tournament VS popup when found.
			case eILSMessage.TournamentMatchResultList:
				if(iResultNum == 0)
				{
					CTournamentMatchResultList cTourMatchResultList = new CTournamentMatchResultList(Json);
					ILSCtrlPopupTourVS popupTourVS = (ILSCtrlPopupTourVS)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTourVS);
					if(popupTourVS != null)
					{
						popupTourVS.OnSetList(cTourMatchResultList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The detail popup refresh runs as a coroutine started on this component, given Param.
			// Then the upgraded cabinet entry goes to the item popup if active, and club data and
			// inventory (argument 103) are reloaded.
			case eILSMessage.PlayerUpgradeEquipment:
				if(iResultNum == 0)
				{
					ILSCtrlPopupDetail popupDetail = (ILSCtrlPopupDetail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDetail);
					if(popupDetail != null)
					{
						StartCoroutine(popupDetail.OnUpdatePopupData(eILSMessage.PlayerUpgradeEquipment, iParamNum));
					}
					CCabinetList cCabinetList = new CCabinetList(Json);
					ILSCtrlPopupItemDesc popupItemDesc = (ILSCtrlPopupItemDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupItemDesc);
					if(popupItemDesc != null && popupItemDesc.gameObject.activeInHierarchy == true)
					{
						popupItemDesc.OnSuccessUpgrade(cCabinetList.cCabinet[0], iParamNum);
					}
					RequestWebServerMyClubData();
					RequestWebServerInventoryItemList(103);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The detail refresh gets -1 as its number, in place of a Param value.
			case eILSMessage.ChangePlayerSkill:
				if(iResultNum == 0)
				{
					ILSCtrlPopupDetail popupDetail = (ILSCtrlPopupDetail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDetail);
					if(popupDetail != null)
					{
						StartCoroutine(popupDetail.OnUpdatePopupData(eILSMessage.ChangePlayerSkill, -1));
					}
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Tournament info to the enabled tournament panel.
			case eILSMessage.TournamentInfo:
				if(iResultNum == 0)
				{
					CTournamentInfoList cTournamentInfoList = new CTournamentInfoList(Json);
					ILSPanelMatchTournament panelTournament = (ILSPanelMatchTournament)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchTournament);
					if(panelTournament != null)
					{
						panelTournament.OnSetInfo(cTournamentInfoList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The panel learns of the join before the club record is replaced from the same reply.
			case eILSMessage.TournamentJoin:
				if(iResultNum == 0)
				{
					ILSPanelMatchTournament panelTournament = (ILSPanelMatchTournament)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchTournament);
					if(panelTournament != null)
					{
						panelTournament.OnSuccessJoin(iResultNum);
					}
					CClubInfo cClubInfo = new CClubInfo(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyClub(cClubInfo);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Shows the save message and then reloads club info, whose reply lands in MyClubInfo.
			case eILSMessage.ClubIntroduce:
				if(iResultNum == 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("save"));
					RequestWebServerMyClubInfo();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Shows the save message and then reloads full club data.
			case eILSMessage.ChangePlayerName:
				if(iResultNum == 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("save"));
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The new-season data and Param are kept in static fields of ILSPanelHome rather than
			// passed to a live panel instance.
			case eILSMessage.WorldRankingNewSeasonAlarm:
				if(iResultNum == 0)
				{
					CWorldRankingNewSeason cNewSeason = new CWorldRankingNewSeason(Json);
					ILSPanelHome.cWorldRankingNewSeason = cNewSeason;
					ILSPanelHome.iWorldRankingNewSeasonType = iParamNum;
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Shows a fixed client message and then reloads club data.
			case eILSMessage.SellPlayerCard:
				if(iResultNum == 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(36));
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Only failures produce feedback.
			case eILSMessage.ReviewAlarm:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Replaces the club record from the reply on success.
			case eILSMessage.FriendInvitation:
				if(iResultNum == 0)
				{
					CClubInfo cClubInfo = new CClubInfo(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyClub(cClubInfo);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// If the chatting popup's GameObject is active, it gets the club info. Otherwise the
			// club info popup is filled with false as the second argument.
			case eILSMessage.ChatClubInfo:
				if(iResultNum == 0)
				{
					CChatClubInfo cChatClubInfo = new CChatClubInfo(Json);
					ILSCtrlPopupClubInfo popupClubInfo = (ILSCtrlPopupClubInfo)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PupupClubInfo);
					ILSCtrlPopupChatting popupChatting = (ILSCtrlPopupChatting)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupChatting);
					if(popupChatting != null && popupChatting.gameObject.active == true)
					{
						popupChatting.OnClubInfoSuccess(cChatClubInfo);
					}
					else
					{
						popupClubInfo.SetClubInfo(cChatClubInfo, false);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Dream league info to the enabled dream league panel.
			case eILSMessage.DreamLeagueInfo:
				if(iResultNum == 0)
				{
					CDreamLeagueInfo cDreamLeagueInfo = new CDreamLeagueInfo(Json);
					ILSPanelMatchDSLeague panelDreamLeague = (ILSPanelMatchDSLeague)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchDreamLeague);
					if(panelDreamLeague != null)
					{
						panelDreamLeague.SetDreamLeagueInfo(cDreamLeagueInfo);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Own league's club list, passed with 0 as the second argument.
			case eILSMessage.DreamLeagueClubList:
				if(iResultNum == 0)
				{
					CDreamLeagueClubList cDreamLeagueClubList = new CDreamLeagueClubList(Json);
					ILSPanelMatchDSLeague panelDreamLeague = (ILSPanelMatchDSLeague)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchDreamLeague);
					if(panelDreamLeague != null)
					{
						panelDreamLeague.SetDreamLeagueClubList(cDreamLeagueClubList, 0);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Another league's club list, passed with Param, so the panel can tell it apart from
			// the own-league list, which uses 0.
			case eILSMessage.DreamLeagueOtherLeagueInfo:
				if(iResultNum == 0)
				{
					CDreamLeagueClubList cDreamLeagueClubList = new CDreamLeagueClubList(Json);
					ILSPanelMatchDSLeague panelDreamLeague = (ILSPanelMatchDSLeague)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchDreamLeague);
					if(panelDreamLeague != null)
					{
						panelDreamLeague.SetDreamLeagueClubList(cDreamLeagueClubList, iParamNum);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Full opponent data (club, players and stats) goes to the dream league panel.
			case eILSMessage.DreamLeagueMatchTeamInfo:
				if(iResultNum == 0)
				{
					CClubInfo cClubInfo = new CClubInfo(Json);
					CPlayerList cPlayerList = new CPlayerList(Json);
					CMatchAddStatsList cMatchAddStatsList = new CMatchAddStatsList(Json);
					ILSPanelMatchDSLeague panelDreamLeague = (ILSPanelMatchDSLeague)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchDreamLeague);
					if(panelDreamLeague != null)
					{
						panelDreamLeague.SetOpponentTeam(cMatchAddStatsList, cClubInfo, cPlayerList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Dream league season history goes into the ClubManage history control.
			case eILSMessage.DreamLeagueSeasonHistory:
				if(iResultNum == 0)
				{
					CDreamLeagueSeasonHistoryList cSeasonHistoryList = new CDreamLeagueSeasonHistoryList(Json);
					ILSPanelClub panelClub = (ILSPanelClub)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.ClubManage);
					if(panelClub != null)
					{
						panelClub.m_ctrlHistory.SetDreamLeagueSeasonList(cSeasonHistoryList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Stored in ILSPanelHome statics, like the world ranking new-season alarm.
			case eILSMessage.DreamLeagueNewSeasonAlarm:
				if(iResultNum == 0)
				{
					CDreamLeagueNewSeason cNewSeason = new CDreamLeagueNewSeason(Json);
					ILSPanelHome.cDreamLeagueNewSeason = cNewSeason;
					ILSPanelHome.iDreamLeagueNewSeasonType = iParamNum;
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Info and daily list go to the ranking panel, found with GetPanel.
			case eILSMessage.WorldRankingInfo:
				if(iResultNum == 0)
				{
					CWorldRankingInfo cWorldRankingInfo = new CWorldRankingInfo(Json);
					CWorldRankingDailyList cWorldRankingDailyList = new CWorldRankingDailyList(Json);
					ILSPanelMatchRanking panelRanking = (ILSPanelMatchRanking)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.MatchWorldRaking);
					if(panelRanking != null)
					{
						panelRanking.SetWorldRankingInfo(cWorldRankingInfo, cWorldRankingDailyList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The rename popup is told before club data is reloaded.
			case eILSMessage.ChangeClubName:
				if(iResultNum == 0)
				{
					ILSCtrlPopupChangeClubName popupChangeClubName = (ILSCtrlPopupChangeClubName)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupChangeClubName);
					popupChangeClubName.OnSuccessChangeClubName();
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Inventory is requested with argument 0 through the singleton instance, the enhance
			// popup gets the first returned player, and club data is reloaded.
			case eILSMessage.Enhance:
				if(iResultNum == 0)
				{
					CPlayerList cPlayerList = new CPlayerList(Json);
					CPlayer cPlayer = cPlayerList.cPlayer[0];
					ILSSingleton<ILSWebServer>.inst.RequestWebServerInventoryItemList(0);
					ILSPanelPlayer panelPlayer = (ILSPanelPlayer)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Player);
					if(panelPlayer != null)
					{
						panelPlayer.m_ctrlPopupEnhance.OnSuccessEnhance(cPlayer);
					}
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Both A-team lists go to the panel along with Param.
			case eILSMessage.ATeamInfo:
				if(iResultNum == 0)
				{
					CATeamInfoList cATeamInfoList = new CATeamInfoList(Json);
					CATeamRankerList cATeamRankerList = new CATeamRankerList(Json);
					ILSPanelMatchAMatch panelAMatch = (ILSPanelMatchAMatch)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchAMatch);
					if(panelAMatch != null)
					{
						panelAMatch.SetAMatchList(cATeamInfoList, cATeamRankerList, iParamNum);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Only the opponent's stats are passed, as in the arcade team info case.
			case eILSMessage.ATeamMatchTeamInfo:
				if(iResultNum == 0)
				{
					ILSPanelMatchAMatch panelAMatch = (ILSPanelMatchAMatch)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchAMatch);
					CMatchAddStatsList cMatchAddStatsList = new CMatchAddStatsList(Json);
					if(panelAMatch != null)
					{
						panelAMatch.SetOpponentTeam(cMatchAddStatsList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Param goes to the sell popup only when it is active in the hierarchy, and the
			// cabinet list is then re-requested.
			case eILSMessage.SellEquipmentGrade:
				if(iResultNum == 0)
				{
					ILSCtrlPopupCabinetSell popupCabinetSell = (ILSCtrlPopupCabinetSell)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCabinetSell);
					if(popupCabinetSell != null && popupCabinetSell.gameObject.activeInHierarchy == true)
					{
						popupCabinetSell.OnSuccessSell(iParamNum);
					}
					RequestWebServerCabinetList();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Locking a card only reloads club data.
			case eILSMessage.LockPlayerCard:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The detail popup gets the raw result before the failure check, as in
			// TrainingCampComplete.
			case eILSMessage.TrainingCampCancel:
				ILSCtrlPopupDetail popupDetailCancel = (ILSCtrlPopupDetail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDetail);
				if(popupDetailCancel != null)
				{
					popupDetailCancel.OnSuccessTrainingCampCancel(iResultNum);
				}
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Event info is stored in the club manager.
			case eILSMessage.EventInfo:
				if(iResultNum == 0)
				{
					CEvent cEvent = new CEvent(Json);
					ILSSingleton<ILSClubManager>.inst.SetEventInfo(cEvent);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The event info is replaced before the received items reach the event popup.
			case eILSMessage.EventItemExchange:
				if(iResultNum == 0)
				{
					CEvent cEvent = new CEvent(Json);
					ILSSingleton<ILSClubManager>.inst.SetEventInfo(cEvent);
					CReceiveItemList cReceiveItemList = new CReceiveItemList(Json);
					ILSCtrlPopupEvent popupEvent = (ILSCtrlPopupEvent)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEvent);
					if(popupEvent != null)
					{
						popupEvent.OnSuccessEventItemExchange(cReceiveItemList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The rank list goes to the event popup without a null check.
			case eILSMessage.EventItemRankList:
				if(iResultNum == 0)
				{
					CEventRankerList cEventRankerList = new CEventRankerList(Json);
					ILSCtrlPopupEvent popupEvent = (ILSCtrlPopupEvent)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEvent);
					popupEvent.OnReceiveRank(cEventRankerList);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Event info is re-requested before the popup is told the rank reward arrived.
			case eILSMessage.EventItemRankReward:
				if(iResultNum == 0)
				{
					RequestWebServerEventInfo();
					ILSCtrlPopupEvent popupEvent = (ILSCtrlPopupEvent)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEvent);
					popupEvent.OnReceiveRankReward();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Same shape as Enhance, routed to the experience-add popup.
			case eILSMessage.ExpTransfer:
				if(iResultNum == 0)
				{
					CPlayerList cPlayerList = new CPlayerList(Json);
					CPlayer cPlayer = cPlayerList.cPlayer[0];
					ILSSingleton<ILSWebServer>.inst.RequestWebServerInventoryItemList(0);
					ILSPanelPlayer panelPlayer = (ILSPanelPlayer)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Player);
					if(panelPlayer != null)
					{
						panelPlayer.m_ctrlPopupExpAdd.OnSuccessExpAdd(cPlayer);
					}
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The three change cases below each refresh data and show the save message; tactics
			// reload full club data, while emblem and uniform reload only club info.
			case eILSMessage.ChangePrivateTactics:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubData();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("save"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.ChangeEmblem:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubInfo();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("save"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.ChangeUniform:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubInfo();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("save"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Early completion reuses the normal complete handler of the detail popup, passing the
			// raw result.
			case eILSMessage.TrainingCampEarlyComplete:
				ILSCtrlPopupDetail popupDetailEarly = (ILSCtrlPopupDetail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDetail);
				if(popupDetailEarly != null)
				{
					popupDetailEarly.OnSuccessTrainingCampComplete(iResultNum);
				}
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The reply to the request sent from ChatList; it replaces the club record.
			case eILSMessage.UpdateMannerPoint:
				if(iResultNum == 0)
				{
					CClubInfo cClubInfo = new CClubInfo(Json);
					ILSSingleton<ILSClubManager>.inst.ReplaceMyClub(cClubInfo);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Only failures produce feedback.
			case eILSMessage.NoMannerReport:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The buff list is kept on the club manager, and the Home panel is updated only if
			// enabled.
			case eILSMessage.BuffEventList:
				if(iResultNum == 0)
				{
					CBuffEventInfoList cBuffList = new CBuffEventInfoList(Json);
					ILSSingleton<ILSClubManager>.inst.m_cBuffList = cBuffList;
					ILSPanelHome panelHome = (ILSPanelHome)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Home);
					if(panelHome != null)
					{
						panelHome.SetEventBuffInfoList(cBuffList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Both player record lists go to the same player rank popup.
			case eILSMessage.DreamLeaguePlayerRecordList:
				if(iResultNum == 0)
				{
					CRecordPlayerList cRecordPlayerList = new CRecordPlayerList(Json);
					ILSCtrlPopupPlayerRank popupPlayerRank = (ILSCtrlPopupPlayerRank)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupPlayerRank);
					popupPlayerRank.OnSetList(cRecordPlayerList);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.WorldRankingPlayerRecordList:
				if(iResultNum == 0)
				{
					CRecordPlayerList cRecordPlayerList = new CRecordPlayerList(Json);
					ILSCtrlPopupPlayerRank popupPlayerRank = (ILSCtrlPopupPlayerRank)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupPlayerRank);
					popupPlayerRank.OnSetList(cRecordPlayerList);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The collection list is handed to the illustrated manager, not to a panel.
			case eILSMessage.CollectionInfo:
				if(iResultNum == 0)
				{
					CCollectionList cCollectionList = new CCollectionList(Json);
					ILSSingleton<ILSIllustratedManager>.inst.OnSetCollectionInfo(cCollectionList);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The player list goes into the illustration control of the ClubManage panel.
			case eILSMessage.CollectionPlayerList:
				if(iResultNum == 0)
				{
					CCollectionPlayerList cCollectionPlayerList = new CCollectionPlayerList(Json);
					ILSPanelClub panelClub = (ILSPanelClub)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.ClubManage);
					if(panelClub != null)
					{
						panelClub.m_ctrlIllust.OnSetCollectionPlayerList(cCollectionPlayerList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Param goes to the same control's registration callback.
			case eILSMessage.CollectionPlayerRegister:
				if(iResultNum == 0)
				{
					ILSPanelClub panelClub = (ILSPanelClub)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.ClubManage);
					if(panelClub != null)
					{
						panelClub.m_ctrlIllust.OnSetCollectionPlayerRegister(iParamNum);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Challenge info and area list go to the enabled challenge panel.
			case eILSMessage.ChallengeInfo:
				if(iResultNum == 0)
				{
					CChallengeInfo cChallengeInfo = new CChallengeInfo(Json);
					CChallengeAreaInfoList cAreaInfoList = new CChallengeAreaInfoList(Json);
					ILSPanelMatchInfinity panelChallenge = (ILSPanelMatchInfinity)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchChallenge);
					if(panelChallenge != null)
					{
						panelChallenge.OnSetAreaInfo(cChallengeInfo, cAreaInfoList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Challenge ranker list to the same panel.
			case eILSMessage.ChallengeRankerList:
				if(iResultNum == 0)
				{
					CChallengeRankerList cRankerList = new CChallengeRankerList(Json);
					ILSPanelMatchInfinity panelChallenge = (ILSPanelMatchInfinity)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchChallenge);
					if(panelChallenge != null)
					{
						panelChallenge.OnSetRankerList(cRankerList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Joining an area re-requests challenge info for the ChallengeInfo case.
			case eILSMessage.ChallengeAreaJoin:
				if(iResultNum == 0)
				{
					RequestWebServerChallengeInfo();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The find-opponent popup gets the result first. On success, a Param of 1 or 2 passes
			// club, players and stats, while any other Param passes only stats through the
			// one-argument overload.
			case eILSMessage.ChallengeMatchTeamInfo:
				ILSPopupFindOpponent popupFindChallenge = (ILSPopupFindOpponent)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupFindOpponent);
				if(popupFindChallenge != null)
				{
					popupFindChallenge.OnSuccessFindOpponent(iResultNum);
				}
				if(iResultNum == 0)
				{
					if(iParamNum == 1 || iParamNum == 2)
					{
						CClubInfo cClubInfo = new CClubInfo(Json);
						CPlayerList cPlayerList = new CPlayerList(Json);
						CMatchAddStatsList cMatchAddStatsList = new CMatchAddStatsList(Json);
						ILSPanelMatchInfinity panelChallenge = (ILSPanelMatchInfinity)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchChallenge);
						if(panelChallenge != null)
						{
							panelChallenge.SetOpponentTeam(cMatchAddStatsList, cClubInfo, cPlayerList);
						}
					}
					else
					{
						CMatchAddStatsList cMatchAddStatsList = new CMatchAddStatsList(Json);
						ILSPanelMatchInfinity panelChallenge = (ILSPanelMatchInfinity)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchChallenge);
						if(panelChallenge != null)
						{
							panelChallenge.SetOpponentTeam(cMatchAddStatsList);
						}
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Stored in ILSPanelHome statics, like the other new-season alarms.
			case eILSMessage.ChallengeNewSeasonAlarm:
				if(iResultNum == 0)
				{
					CChallengeNewSeason cNewSeason = new CChallengeNewSeason(Json);
					ILSPanelHome.cChallengeNewSeason = cNewSeason;
					ILSPanelHome.iChallengeNewSeasonType = iParamNum;
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Target of the inventory refreshes requested elsewhere in this switch with arguments
			// 0, 101, 102 and 103; the list is stored in the club manager.
			case eILSMessage.InventoryItemList:
				if(iResultNum == 0)
				{
					CInventoryList cInventoryList = new CInventoryList(Json);
					ILSSingleton<ILSClubManager>.inst.SetInvenInfo(cInventoryList);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Same detail refresh as the other socket cases with -1, followed by a club reload and
			// an inventory request with argument 101.
			case eILSMessage.SocketExpansion:
				if(iResultNum == 0)
				{
					ILSCtrlPopupDetail popupDetail = (ILSCtrlPopupDetail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDetail);
					if(popupDetail != null)
					{
						StartCoroutine(popupDetail.OnUpdatePopupData(eILSMessage.SocketExpansion, -1));
					}
					RequestWebServerMyClubData();
					RequestWebServerInventoryItemList(101);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Socket removal reloads club data but not inventory.
			case eILSMessage.SocketRemove:
				if(iResultNum == 0)
				{
					ILSCtrlPopupDetail popupDetail = (ILSCtrlPopupDetail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDetail);
					if(popupDetail != null)
					{
						StartCoroutine(popupDetail.OnUpdatePopupData(eILSMessage.SocketRemove, -1));
					}
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Enhance passes Param to the detail refresh instead of -1.
			case eILSMessage.SocketEnhance:
				if(iResultNum == 0)
				{
					ILSCtrlPopupDetail popupDetail = (ILSCtrlPopupDetail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDetail);
					if(popupDetail != null)
					{
						StartCoroutine(popupDetail.OnUpdatePopupData(eILSMessage.SocketEnhance, iParamNum));
					}
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The combined cabinet entries go to the Cabinet panel found with GetPanel.
			case eILSMessage.CombineEquipment:
				if(iResultNum == 0)
				{
					CCabinetList cCabinetList = new CCabinetList(Json);
					ILSPanelCabinet panelCabinet = (ILSPanelCabinet)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Cabinet);
					if(panelCabinet != null)
					{
						panelCabinet.OnSuccessCombine(cCabinetList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Shows a fixed string and re-requests world ranking info, which the WorldRankingInfo
			// case hands to the ranking panel.
			case eILSMessage.WorldRankingJoin:
				if(iResultNum == 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetString("tour", "register2"));
					RequestWebServerWorldRankingInfo();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The last-season info is kept on the club manager only when its club ID, at param[0],
			// equals this club's ID. The club info popup gets it only when active in the
			// hierarchy.
			case eILSMessage.LastSeasonRankInfo:
				if(iResultNum == 0)
				{
					CLastSeasonRankInfo cLastSeasonRankInfo = new CLastSeasonRankInfo(Json);
					int iClubID = Convert.ToInt32(cLastSeasonRankInfo.param[0]);
					if(ILSSingleton<ILSClubManager>.inst.GetMyClubID() == iClubID)
					{
						ILSSingleton<ILSClubManager>.inst.m_cLastSeasonRankInfo = cLastSeasonRankInfo;
					}
					ILSCtrlPopupClubInfo popupClubInfo = (ILSCtrlPopupClubInfo)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PupupClubInfo);
					if(popupClubInfo != null && popupClubInfo.gameObject.activeInHierarchy == true)
					{
						popupClubInfo.SetBadgeInfo(cLastSeasonRankInfo);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The ads list goes to the Home panel when enabled.
			case eILSMessage.AdvertisementList:
				if(iResultNum == 0)
				{
					CAdvertisementList cAdsList = new CAdvertisementList(Json);
					ILSPanelHome panelHome = (ILSPanelHome)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Home);
					if(panelHome != null)
					{
						panelHome.OnAdsList(cAdsList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The shop list is re-requested before the received reward items reach the shop panel.
			case eILSMessage.AdvertisementReward:
				if(iResultNum == 0)
				{
					RequestWebServerShopList();
					CReceiveItemList cReceiveItemList = new CReceiveItemList(Json);
					ILSPanelShop panelShop = (ILSPanelShop)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Shop);
					if(panelShop != null)
					{
						panelShop.OnSuccessAdsReward(cReceiveItemList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// If the reply lists no association, both values stay null. Otherwise the first
			// association is used, and the first member is taken only when a member list is
			// present, so the panel may receive an info with a null member.
			case eILSMessage.AssociationInfo:
				if(iResultNum == 0)
				{
					CAssociationInfo cAssociationInfo = null;
					CAssociationMember cAssociationMember = null;
					CAssociationInfoList cAssociationInfoList = new CAssociationInfoList(Json);
					if(cAssociationInfoList.nCount > 0)
					{
						cAssociationInfo = cAssociationInfoList.cAssociationInfo[0];
						CAssociationMemberList cAssociationMemberList = new CAssociationMemberList(Json);
						if(cAssociationMemberList.nCount > 0)
						{
							cAssociationMember = cAssociationMemberList.cAssociationMember[0];
						}
					}
					ILSPanelAssosiation panelAssosiation = (ILSPanelAssosiation)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Assosiation);
					if(panelAssosiation != null)
					{
						panelAssosiation.OnReceiveAssociationInfo(cAssociationInfo, cAssociationMember);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Search results go to the association panel.
			case eILSMessage.AssociationSearchList:
				if(iResultNum == 0)
				{
					CAssociationInfoList cAssociationInfoList = new CAssociationInfoList(Json);
					ILSPanelAssosiation panelAssosiation = (ILSPanelAssosiation)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Assosiation);
					if(panelAssosiation != null)
					{
						panelAssosiation.OnReceiveAssociationSearchList(cAssociationInfoList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Member list to the association panel.
			case eILSMessage.AssociationMemberList:
				if(iResultNum == 0)
				{
					CAssociationMemberList cAssociationMemberList = new CAssociationMemberList(Json);
					ILSPanelAssosiation panelAssosiation = (ILSPanelAssosiation)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Assosiation);
					if(panelAssosiation != null)
					{
						panelAssosiation.OnReceiveAssociationMemberList(cAssociationMemberList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Founding, closing, accepting, inviting-accept, leaving and donating all reload club
			// info and association info and then show a success message; they differ only in the
			// message key.
			case eILSMessage.AssociationFound:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubInfo();
					RequestWebServerAssociationInfo();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("foundSuccess"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.AssociationClose:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubInfo();
					RequestWebServerAssociationInfo();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("closureSuccess"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// An invitation only shows a success message; nothing is refreshed.
			case eILSMessage.AssociationInvite:
				if(iResultNum == 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("inviteSuccess"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.AssociationJoinAccept:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubInfo();
					RequestWebServerAssociationInfo();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("AcceptSuccess"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Expulsion and the two leader changes refresh association info and the member list,
			// not club info.
			case eILSMessage.AssociationExpulsion:
				if(iResultNum == 0)
				{
					RequestWebServerAssociationInfo();
					RequestWebServerAssociationMemberList();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("releaseSuccess"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Level-up refreshes association info only.
			case eILSMessage.AssociationLevelUp:
				if(iResultNum == 0)
				{
					RequestWebServerAssociationInfo();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("assLevelUpSuccess"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.AssociationLeaderChange:
				if(iResultNum == 0)
				{
					RequestWebServerAssociationInfo();
					RequestWebServerAssociationMemberList();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("authorityChangeSuccess"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.AssociationSubLeaderChange:
				if(iResultNum == 0)
				{
					RequestWebServerAssociationInfo();
					RequestWebServerAssociationMemberList();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("authorityChangeSuccess"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Renaming refreshes association info and shows the complete message.
			case eILSMessage.AssociationNameChange:
				if(iResultNum == 0)
				{
					RequestWebServerAssociationInfo();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("complete"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Notice, introduce and emblem changes below silently refresh association info.
			case eILSMessage.AssociationNoticeChange:
				if(iResultNum == 0)
				{
					RequestWebServerAssociationInfo();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.AssociationIntroduceChange:
				if(iResultNum == 0)
				{
					RequestWebServerAssociationInfo();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.AssociationEmblemChange:
				if(iResultNum == 0)
				{
					RequestWebServerAssociationInfo();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// A join request only shows the send message.
			case eILSMessage.AssociationJoin:
				if(iResultNum == 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("send"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.AssociationInviteAccept:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubInfo();
					RequestWebServerAssociationInfo();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("AcceptSuccess"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.AssociationLeave:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubInfo();
					RequestWebServerAssociationInfo();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("leaveSuccess"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.AssociationDonation:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubInfo();
					RequestWebServerAssociationInfo();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("donationSuccess"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Attendance refreshes association info without a message.
			case eILSMessage.AssociationAttendance:
				if(iResultNum == 0)
				{
					RequestWebServerAssociationInfo();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The building info is stored on the club manager, and the association and Home panels
			// are notified when enabled. Param then sets the invitation flag, true for any nonzero
			// value.
			case eILSMessage.AssociationBuildingInfo:
				if(iResultNum == 0)
				{
					CAssociationBuildingInfo cBuildingInfo = new CAssociationBuildingInfo(Json);
					ILSSingleton<ILSClubManager>.inst.cAssociationBuildingInfo = cBuildingInfo;
					ILSPanelAssosiation panelAssosiation = (ILSPanelAssosiation)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Assosiation);
					if(panelAssosiation != null)
					{
						panelAssosiation.OnReceiveAssociationBuff();
					}
					ILSPanelHome panelHome = (ILSPanelHome)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Home);
					if(panelHome != null)
					{
						panelHome.SetAssosiationBuffInfoList();
					}
					ILSSingleton<ILSClubManager>.inst.m_bAssosiationInvitate = (iParamNum != 0);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Upgrade re-requests building info and shows its completion message.
			case eILSMessage.AssociationBuildingUpgrade:
				if(iResultNum == 0)
				{
					RequestWebServerAssociationBuildingInfo();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("assUpgradeCompl"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Applying a building buff re-requests building info without a message.
			case eILSMessage.AssociationBuildingBuff:
				if(iResultNum == 0)
				{
					RequestWebServerAssociationBuildingInfo();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Association shop list to the association panel.
			case eILSMessage.AssociationShopList:
				if(iResultNum == 0)
				{
					CShopList cShopList = new CShopList(Json);
					ILSPanelAssosiation panelAssosiation = (ILSPanelAssosiation)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Assosiation);
					if(panelAssosiation != null)
					{
						panelAssosiation.OnReceiveAssociationShopList(cShopList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// A purchase refreshes association info.
			case eILSMessage.AssociationBuyItem:
				if(iResultNum == 0)
				{
					RequestWebServerAssociationInfo();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The memo list goes to the memo list popup without a null check.
			case eILSMessage.MemoList:
				if(iResultNum == 0)
				{
					CMemoList cMemoList = new CMemoList(Json);
					ILSCtrlPopupMemo popupMemo = (ILSCtrlPopupMemo)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupMemoList);
					popupMemo.SetList(cMemoList);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Club info is reloaded, the send message is shown and the send popup is told. On
			// failure, a client message is used rather than the server error lookup.
			case eILSMessage.SendMemo:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubInfo();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("send"));
					ILSCtrlPopupEMail popupEMail = (ILSCtrlPopupEMail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupMemoSend);
					popupEMail.OnSuccessSend();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("errSendMemo"));
				}
				break;
			// Memo detail fills the read popup.
			case eILSMessage.ReadMemo:
				if(iResultNum == 0)
				{
					CMemoDetail cMemoDetail = new CMemoDetail(Json);
					ILSCtrlPopupEMailRead popupEMailRead = (ILSCtrlPopupEMailRead)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupMemoRead);
					popupEMailRead.SetPopup(cMemoDetail);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Only failures produce feedback.
			case eILSMessage.DeleteMemo:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Inventory is refreshed with argument 102.
			case eILSMessage.UsingAutoMatch:
				if(iResultNum == 0)
				{
					RequestWebServerInventoryItemList(102);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Match cooldown data goes to the Home panel when enabled.
			case eILSMessage.EventMatchCool:
				if(iResultNum == 0)
				{
					CEventMatchCool cEventMatchCool = new CEventMatchCool(Json);
					ILSPanelHome panelHome = (ILSPanelHome)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Home);
					if(panelHome != null)
					{
						panelHome.UpdateEventMatchCool(cEventMatchCool);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Detaching equipment reloads club data.
			case eILSMessage.DetachEquipment:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// All three bingo parts are stored together in the club manager.
			case eILSMessage.BingoInfo:
				if(iResultNum == 0)
				{
					CBingoInfo cBingoInfo = new CBingoInfo(Json);
					CBingoPlayerList cBingoPlayerList = new CBingoPlayerList(Json);
					CBingoLineList cBingoLineList = new CBingoLineList(Json);
					ILSSingleton<ILSClubManager>.inst.SetEventBingoInfo(cBingoInfo, cBingoPlayerList, cBingoLineList);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Bingo info is re-requested and the receiveMail message shown.
			case eILSMessage.BingoLineComplete:
				if(iResultNum == 0)
				{
					RequestWebServerBingoInfo();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("receiveMail"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The first returned player goes to the upgrade popup only when active in the
			// hierarchy, and club data is then reloaded.
			case eILSMessage.HeroUpgrade:
				if(iResultNum == 0)
				{
					CPlayerList cPlayerList = new CPlayerList(Json);
					CPlayer cPlayer = cPlayerList.cPlayer[0];
					ILSCtrlPopupUpgrade popupUpgrade = (ILSCtrlPopupUpgrade)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupUpgrade);
					if(popupUpgrade != null && popupUpgrade.gameObject.activeInHierarchy == true)
					{
						popupUpgrade.OnSuccessUpgrade(cPlayer);
					}
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Only failures produce feedback.
			case eILSMessage.SellPlayerCardGrade:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Both UsingMatchPoints and UsingConditions reload club info and restart auto match on
			// the arcade panel when it is enabled.
			case eILSMessage.UsingMatchPoints:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubInfo();
					ILSPanelMatchArcade panelArcade = (ILSPanelMatchArcade)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchArcade);
					if(panelArcade != null)
					{
						panelArcade.RestartAutoMatch();
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.UsingConditions:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubInfo();
					ILSPanelMatchArcade panelArcade = (ILSPanelMatchArcade)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchArcade);
					if(panelArcade != null)
					{
						panelArcade.RestartAutoMatch();
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Auction info only reports failures.
			case eILSMessage.AuctionInfo:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The player list popup is told, and both club data and auction info are re-requested.
			case eILSMessage.AuctionRegister:
				if(iResultNum == 0)
				{
					ILSCtrlPopupPlayerList popupPlayerList = (ILSCtrlPopupPlayerList)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupPlayerList);
					if(popupPlayerList != null)
					{
						popupPlayerList.OnSuccessRegister();
					}
					RequestWebServerMyClubData();
					RequestWebServerAuctionInfo();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Cancel and list replies below only report failures.
			case eILSMessage.AuctionRegisterCancel:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.AuctionRegisterList:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The tender popup is told of the bid, and club data is reloaded.
			case eILSMessage.AuctionTender:
				if(iResultNum == 0)
				{
					ILSCtrlPopupAuctionTenderList popupTenderList = (ILSCtrlPopupAuctionTenderList)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupAuctionTenderList);
					if(popupTenderList != null)
					{
						popupTenderList.OnSuccessAuctionTender();
					}
					RequestWebServerMyClubData();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Tender list to the tender popup.
			case eILSMessage.AuctionTenderList:
				if(iResultNum == 0)
				{
					CAuctionTenderList cTenderList = new CAuctionTenderList(Json);
					ILSCtrlPopupAuctionTenderList popupTenderList = (ILSCtrlPopupAuctionTenderList)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupAuctionTenderList);
					if(popupTenderList != null)
					{
						popupTenderList.SetList(cTenderList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Only failures produce feedback.
			case eILSMessage.AuctionCloseList:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Club list, players and stats fill the match preview popup without a null check.
			case eILSMessage.TournamentSquadInfo:
				if(iResultNum == 0)
				{
					CClubList cClubList = new CClubList(Json);
					CPlayerList cPlayerList = new CPlayerList(Json);
					CMatchAddStatsList cMatchAddStatsList = new CMatchAddStatsList(Json);
					ILSCtrlPopupMatchPreview popupMatchPreview = (ILSCtrlPopupMatchPreview)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupMatchPreview);
					popupMatchPreview.SetPopup(cClubList, cPlayerList, cMatchAddStatsList);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Param is passed to the tournament lobby panel.
			case eILSMessage.TournamentCarryover:
				if(iResultNum == 0)
				{
					ILSPanelMatchTourLobby panelTourLobby = (ILSPanelMatchTourLobby)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchTourLobby);
					if(panelTourLobby != null)
					{
						panelTourLobby.OnReceiveCarryover(iParamNum);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The same parsed pair goes to the lobby panel when it is the current panel, and to
			// the betting panel otherwise; each is used only if enabled.
			case eILSMessage.TournamentBetting:
				if(iResultNum == 0)
				{
					CTournamentMatchResultList cTourMatchResultList = new CTournamentMatchResultList(Json);
					CTournamentBetting cTournamentBetting = new CTournamentBetting(Json);
					if(ILSSingleton<ILSPanelManager>.inst.GetCurPanel() == eILSPanel.MatchTourLobby)
					{
						ILSPanelMatchTourLobby panelTourLobby = (ILSPanelMatchTourLobby)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchTourLobby);
						if(panelTourLobby != null)
						{
							panelTourLobby.OnReceiveBetting(cTourMatchResultList, cTournamentBetting);
						}
					}
					else
					{
						ILSPanelMatchTourBetting panelTourBetting = (ILSPanelMatchTourBetting)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchTourBetting);
						if(panelTourBetting != null)
						{
							panelTourBetting.OnReceiveBetting(cTourMatchResultList, cTournamentBetting);
						}
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Betting request: the receipt goes to the game hub with 2, while the transfer market
			// buy below passes 1 to the same method, so the hub can tell the two flows apart.
			case eILSMessage.TournamentBettingRequest:
				if(iResultNum == 0)
				{
					CPlayCoinReceipt cPlayCoinReceipt = new CPlayCoinReceipt(Json);
					ILSSingleton<ILSGameHubManager>.inst.OnSuccessPaymentRequest(2, cPlayCoinReceipt);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Check step of the betting payment, answered through the same hub callback as the
			// transfer market check.
			case eILSMessage.TournamentBettingCheck:
				if(iResultNum == 0)
				{
					CPlayCoinCheck cPlayCoinCheck = new CPlayCoinCheck(Json);
					ILSSingleton<ILSGameHubManager>.inst.OnSuccessCheckPaymentRequest(cPlayCoinCheck);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Completion hands the betting data to the hub; the transfer market completion below
			// passes null instead.
			case eILSMessage.TournamentBettingComplete:
				if(iResultNum == 0)
				{
					CTournamentBetting cTournamentBetting = new CTournamentBetting(Json);
					ILSSingleton<ILSGameHubManager>.inst.OnSuccessPaymentComplete(cTournamentBetting);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Three dividend lists go to the dividend panel together.
			case eILSMessage.TournamentDividend:
				if(iResultNum == 0)
				{
					CTournamentTeamList cTeamList = new CTournamentTeamList(Json);
					CTournamentDividendTeamList cDividendTeamList = new CTournamentDividendTeamList(Json);
					CTournamentDividendRateList cDividendRateList = new CTournamentDividendRateList(Json);
					ILSPanelMatchTourDivident panelTourDividend = (ILSPanelMatchTourDivident)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchTourDividend);
					if(panelTourDividend != null)
					{
						panelTourDividend.OnReceiveDividend(cTeamList, cDividendTeamList, cDividendRateList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Adjustment data to the adjustment panel.
			case eILSMessage.TournamentAdjustment:
				if(iResultNum == 0)
				{
					CTournamentAdjustment cAdjustment = new CTournamentAdjustment(Json);
					ILSPanelMatchTourAdjustment panelTourAdjustment = (ILSPanelMatchTourAdjustment)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchTourAdjustment);
					if(panelTourAdjustment != null)
					{
						panelTourAdjustment.OnReceiveAdjustment(cAdjustment);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Match results and adjustment result go together to the adjustment panel.
			case eILSMessage.TournamentAdjustmentResult:
				if(iResultNum == 0)
				{
					CTournamentMatchResultList cTourMatchResultList = new CTournamentMatchResultList(Json);
					CTournamentAdjustmentResult cAdjustmentResult = new CTournamentAdjustmentResult(Json);
					ILSPanelMatchTourAdjustment panelTourAdjustment = (ILSPanelMatchTourAdjustment)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchTourAdjustment);
					if(panelTourAdjustment != null)
					{
						panelTourAdjustment.OnReceiveAdjustmentResult(cTourMatchResultList, cAdjustmentResult);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Transfer request of the tournament adjustment, flagged 2 to match the betting flow.
			case eILSMessage.TournamentAdjustmentRequest:
				if(iResultNum == 0)
				{
					CPlayCoinReceipt cPlayCoinReceipt = new CPlayCoinReceipt(Json);
					ILSSingleton<ILSGameHubManager>.inst.OnSuccessTransferRequest(2, cPlayCoinReceipt);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Check step of the adjustment transfer.
			case eILSMessage.TournamentAdjustmentCheck:
				if(iResultNum == 0)
				{
					CPlayCoinCheck cPlayCoinCheck = new CPlayCoinCheck(Json);
					ILSSingleton<ILSGameHubManager>.inst.OnSuccessCheckTransferRequest(cPlayCoinCheck);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Market listings and their players go to the transfer market panel.
			case eILSMessage.TransferMarketPlayerList:
				if(iResultNum == 0)
				{
					CTransferMarketList cTransferMarketList = new CTransferMarketList(Json);
					CPlayerList cPlayerList = new CPlayerList(Json);
					ILSPanelTransferMarket panelTransferMarket = (ILSPanelTransferMarket)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.TransferMarket);
					if(panelTransferMarket != null)
					{
						panelTransferMarket.OnReceiveTransferMarketPlayerList(cTransferMarketList, cPlayerList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Payment request of a market purchase, flagged 1.
			case eILSMessage.TransferMarketBuyPlayerRequest:
				if(iResultNum == 0)
				{
					CPlayCoinReceipt cPlayCoinReceipt = new CPlayCoinReceipt(Json);
					ILSSingleton<ILSGameHubManager>.inst.OnSuccessPaymentRequest(1, cPlayCoinReceipt);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Check step, sharing the hub callback with betting.
			case eILSMessage.TransferMarketBuyPlayerCheck:
				if(iResultNum == 0)
				{
					CPlayCoinCheck cPlayCoinCheck = new CPlayCoinCheck(Json);
					ILSSingleton<ILSGameHubManager>.inst.OnSuccessCheckPaymentRequest(cPlayCoinCheck);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Completion with no payload.
			case eILSMessage.TransferMarketBuyPlayerComplete:
				if(iResultNum == 0)
				{
					ILSSingleton<ILSGameHubManager>.inst.OnSuccessPaymentComplete(null);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Cancel only reports failures.
			case eILSMessage.TransferMarketBuyPlayerCancel:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// A sale notifies the market panel when enabled.
			case eILSMessage.TransferMarketSellPlayer:
				if(iResultNum == 0)
				{
					ILSPanelTransferMarket panelTransferMarket = (ILSPanelTransferMarket)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.TransferMarket);
					if(panelTransferMarket != null)
					{
						panelTransferMarket.OnSuccessTransferMarketSellPlayer();
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Adjustment list to the market panel.
			case eILSMessage.TransferMarketAdjustment:
				if(iResultNum == 0)
				{
					CTransferMarketAdjustmentList cAdjustmentList = new CTransferMarketAdjustmentList(Json);
					ILSPanelTransferMarket panelTransferMarket = (ILSPanelTransferMarket)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.TransferMarket);
					if(panelTransferMarket != null)
					{
						panelTransferMarket.OnReceiveTransferMarketAdjustment(cAdjustmentList);
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Param 1 starts a transfer request, flagged 1. Any other Param reloads club data if
			// players came back, re-requests the adjustment list, and shows the sale-cancel
			// message for Param 5 or the card message otherwise.
			case eILSMessage.TransferMarketAdjustmentRequest:
				if(iResultNum == 0)
				{
					if(iParamNum == 1)
					{
						CPlayCoinReceipt cPlayCoinReceipt = new CPlayCoinReceipt(Json);
						ILSSingleton<ILSGameHubManager>.inst.OnSuccessTransferRequest(1, cPlayCoinReceipt);
					}
					else
					{
						CPlayerList cPlayerList = new CPlayerList(Json);
						if(cPlayerList.nCount > 0)
						{
							RequestWebServerMyClubData();
						}
						RequestWebServerTransferMarketAdjustment();
						if(iParamNum == 5)
						{
							ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("successSaleCancel"));
						}
						else
						{
							ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("getCard"));
						}
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Check step of the market adjustment transfer.
			case eILSMessage.TransferMarketAdjustmentCheck:
				if(iResultNum == 0)
				{
					CPlayCoinCheck cPlayCoinCheck = new CPlayCoinCheck(Json);
					ILSSingleton<ILSGameHubManager>.inst.OnSuccessCheckTransferRequest(cPlayCoinCheck);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The external event info is passed on only while Option is the current panel.
			case eILSMessage.ExternalEventInfo:
				if(iResultNum == 0)
				{
					CExternalEventInfo cExternalEventInfo = new CExternalEventInfo(Json);
					if(ILSSingleton<ILSPanelManager>.inst.GetCurPanel() == eILSPanel.Option)
					{
						ILSPanelOption panelOption = (ILSPanelOption)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Option);
						if(panelOption != null)
						{
							panelOption.OnReceiveExternalEventInfo(cExternalEventInfo);
						}
					}
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// On success, an empty string is written to Login.inl and the application quits.
			case eILSMessage.DeleteAccount:
				if(iResultNum == 0)
				{
					ILSFile.Write("Login.inl", string.Empty);
					Application.Quit();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Wallet check result goes to the game hub.
			case eILSMessage.CheckWalletAddress:
				if(iResultNum == 0)
				{
					CPlayCoin cPlayCoin = new CPlayCoin(Json);
					ILSSingleton<ILSGameHubManager>.inst.OnReceiveCheckWalletAddress(cPlayCoin);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Refreshed coin balance goes to the game hub.
			case eILSMessage.RefreshPlayCoin:
				if(iResultNum == 0)
				{
					CPlayCoin cPlayCoin = new CPlayCoin(Json);
					ILSSingleton<ILSGameHubManager>.inst.OnReceiveRefreshPlayCoin(cPlayCoin);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Login and logout below hand the account data to the same manager callback.
			case eILSMessage.WelvatixAccountLogin:
				if(iResultNum == 0)
				{
					CWelvatixAccount cWelvatixAccount = new CWelvatixAccount(Json);
					ILSSingleton<ILSWelvatixManager>.inst.OnReceiveWelvatixAccount(cWelvatixAccount);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.WelvatixAccountLogout:
				if(iResultNum == 0)
				{
					CWelvatixAccount cWelvatixAccount = new CWelvatixAccount(Json);
					ILSSingleton<ILSWelvatixManager>.inst.OnReceiveWelvatixAccount(cWelvatixAccount);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The error text, if any, is shown first. The exchange popup then gets Param and the
			// raw result whenever it is active in the hierarchy, success or not.
			case eILSMessage.RefreshGameCash:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				ILSCtrlPopupWelvatixShopExchange popupExchangeRefresh = (ILSCtrlPopupWelvatixShopExchange)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupWelvatixShopExchange);
				if(popupExchangeRefresh.gameObject.activeInHierarchy == true)
				{
					popupExchangeRefresh.OnReceiveRefreshGameCash(iParamNum, iResultNum);
				}
				break;
			// On success, club data is reloaded and a completion message shown. Either way the
			// exchange popup then gets Param and the raw result when active.
			case eILSMessage.CreateGamePurchases:
				if(iResultNum == 0)
				{
					RequestWebServerMyClubData();
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("welvatixShopCompleteExchange"));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				ILSCtrlPopupWelvatixShopExchange popupExchangePurchase = (ILSCtrlPopupWelvatixShopExchange)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupWelvatixShopExchange);
				if(popupExchangePurchase.gameObject.activeInHierarchy == true)
				{
					popupExchangePurchase.OnReceiveRefreshGameCash(iParamNum, iResultNum);
				}
				break;
			// Test and ChatBlock only report failures.
			case eILSMessage.Test:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.ChatBlock:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// The coupon popup is told of success without a null check.
			case eILSMessage.ReceiveCoupon:
				if(iResultNum == 0)
				{
					ILSCtrlPopupCoupon popupCoupon = (ILSCtrlPopupCoupon)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCoupon);
					popupCoupon.OnSuccessConpon();
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// Prices are replaced in the club manager, as in the full club load.
			case eILSMessage.PriceInfo:
				if(iResultNum == 0)
				{
					CPriceInfo cPriceInfo = new CPriceInfo(Json);
					ILSSingleton<ILSClubManager>.inst.ReplacePriceInfo(cPriceInfo);
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			// RefreshPush and FCMRegister only report failures; RefreshPush is also excluded from
			// routine logging.
			case eILSMessage.RefreshPush:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			case eILSMessage.FCMRegister:
				if(iResultNum != 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetServerErrorMessage((eILSServerErrorMessage)((int)eMessageNum + iResultNum)));
				}
				break;
			}
		}
	}
}
