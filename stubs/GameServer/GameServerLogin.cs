// Stand-in for the game server: the logins (developer account, guest by device, Google/Facebook/Welvatix user,
// a guest's club moved to a sign-in) and the Welvatix account check. Each login makes a new login key.
using System;

public partial class GameServer
{
	void AddLoginHandlers()
	{
		m_mapHandler[eILSMessage.NewAccount] = (req, answer) => {
			if (m_world.FindAccount(eILSLogin.Dev, req.P(0)) != null)
			{
				answer.Refuse(eILSServerErrorMessage.NewAccount_AlreadyExist);
				return;
			}
			AnswerLogin(answer, m_world.NewAccount(eILSLogin.Dev, req.P(0), req.P(1)));
		};
		m_mapHandler[eILSMessage.AccountLogin] = (req, answer) => {
			GameWorld.Account account = m_world.FindAccount(eILSLogin.Dev, req.P(0));
			if (account == null)
				answer.Refuse(eILSServerErrorMessage.AccountLogin_IsNotExistAccount);
			else if (account.m_szPassword != req.P(1))
				answer.Refuse(eILSServerErrorMessage.AccountLogin_WrongPassword);
			else
				AnswerLogin(answer, account);
		};
		m_mapHandler[eILSMessage.GuestLogin] = (req, answer) => AnswerLogin(answer, FindOrNew(eILSLogin.Guest, req.P(0)));
		m_mapHandler[eILSMessage.GoogleLogin] = (req, answer) => AnswerLogin(answer, FindOrNew(eILSLogin.Google, req.P(0)));
		m_mapHandler[eILSMessage.FacebookLogin] = (req, answer) => AnswerLogin(answer, FindOrNew(eILSLogin.Facebook, req.P(0)));
		m_mapHandler[eILSMessage.WelvatixLogin] = (req, answer) => AnswerLogin(answer, FindOrNew(eILSLogin.Welvatix, req.P(0)));
		m_mapHandler[eILSMessage.GuestChangeGoogleLogin] = (req, answer) => GuestChange(req, answer, eILSLogin.Google);
		m_mapHandler[eILSMessage.GuestChangeFacebookLogin] = (req, answer) => GuestChange(req, answer, eILSLogin.Facebook);
		m_mapHandler[eILSMessage.GuestChangeWelvatixLogin] = (req, answer) => GuestChange(req, answer, eILSLogin.Welvatix);

		// the Welvatix platform's side: its user number (USN) for the signed-in Welvatix account
		m_mapHandler[eILSMessage.WelvatixAccountLogin] = (req, answer) => {
			string[] arrRow = GameAnswer.Row((int)eILSMSGWelvatixAccount.Num);
			arrRow[(int)eILSMSGWelvatixAccount.Message] = string.Empty;
			arrRow[(int)eILSMSGWelvatixAccount.NationCode] = string.Empty;
			if (req.P(1) == string.Empty)
			{
				arrRow[(int)eILSMSGWelvatixAccount.Result] = "1";
				arrRow[(int)eILSMSGWelvatixAccount.Message] = "Welvatix sign-in token missing";
			}
			else
			{
				int iUSN;
				if (!m_world.m_mapWelvatixUSN.TryGetValue(req.P(0), out iUSN))
				{
					iUSN = 100000 + m_world.m_mapWelvatixUSN.Count + 1;
					m_world.m_mapWelvatixUSN.Add(req.P(0), iUSN);
				}
				arrRow[(int)eILSMSGWelvatixAccount.USN] = iUSN.ToString();
			}
			answer.Set("WelvatixAccount", arrRow);
		};
		m_mapHandler[eILSMessage.WelvatixAccountLogout] = (req, answer) => {
			string[] arrRow = GameAnswer.Row((int)eILSMSGWelvatixAccount.Num);
			arrRow[(int)eILSMSGWelvatixAccount.Mode] = "1";
			arrRow[(int)eILSMSGWelvatixAccount.Message] = arrRow[(int)eILSMSGWelvatixAccount.USN] = arrRow[(int)eILSMSGWelvatixAccount.NationCode] = string.Empty;
			answer.Set("WelvatixAccount", arrRow);
		};
	}

	GameWorld.Account FindOrNew(eILSLogin eLogin, string szLoginID)
	{
		if (szLoginID == string.Empty)
			throw new FormatException("no login id");
		return m_world.FindAccount(eLogin, szLoginID) ?? m_world.NewAccount(eLogin, szLoginID, string.Empty);
	}

	// the guest of this device hands its club to the sign-in account, if that one has none yet
	void GuestChange(Request req, GameAnswer answer, eILSLogin eLogin)
	{
		GameWorld.Account account = FindOrNew(eLogin, req.P(0));
		GameWorld.Account guest = m_world.FindAccount(eILSLogin.Guest, req.P(1));
		if (guest != null && guest.m_iClubID != 0 && account.m_iClubID == 0)
		{
			account.m_iClubID = guest.m_iClubID;
			guest.m_iClubID = 0;
		}
		AnswerLogin(answer, account);
	}

	// Login: the account to send back and its club (0: none yet, the client goes to CreateClub)
	void AnswerLogin(GameAnswer answer, GameWorld.Account account)
	{
		if (account.m_bBlock)
		{
			answer.m_iMessage = (int)eILSMessage.AccountBlock;
			return;
		}
		m_world.Login(account);
		string[] arrRow = GameAnswer.Row((int)eILSMSGLogin.Num);
		arrRow[(int)eILSMSGLogin.Account] = account.m_szAccount;
		arrRow[(int)eILSMSGLogin.ClubID] = account.m_iClubID.ToString();
		answer.Set("Login", arrRow);
	}
}
