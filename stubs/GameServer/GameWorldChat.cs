// Stand-in for the game server: the chat of the world (its lines, the clubs a GM blocked) and the clubs'
// manner points: a report takes some, and after a cool they come back a little at a time.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	public const int MANNER_REPORT = 10;		// manner points a no-manner report takes
	public const int MANNER_RECOVER = 10;		// manner points that come back after a cool
	public const int MANNER_COOL_SEC = 600;

	public partial class Club
	{
		public int m_iAdmin;				// eILSAdminType: a GM may block clubs in chat
		public DateTime m_dtChatBlock;		// blocked in chat until
	}

	// a new line of the chat; its ChatID is its place in the world's chat
	public string[] AddChat(Club club, eILSChatType eType, int iChannel, string szMessage)
	{
		string[] r = new string[(int)eILSMSGChat.Num];
		for (int i = 0; i < r.Length; i++)
			r[i] = string.Empty;
		r[(int)eILSMSGChat.ChatID] = (m_listChat.Count + 1).ToString();
		r[(int)eILSMSGChat.ChannelID] = iChannel.ToString();
		r[(int)eILSMSGChat.ChatType] = ((int)eType).ToString();
		r[(int)eILSMSGChat.SendClubID] = club.m_iID.ToString();
		r[(int)eILSMSGChat.SendClubName] = club.m_szName;
		r[(int)eILSMSGChat.SendClubNation] = club.m_szNation;
		r[(int)eILSMSGChat.SendClubBadge] = "0";
		r[(int)eILSMSGChat.ReceiveClubID] = "0";
		r[(int)eILSMSGChat.ReceiveAssociationID] = "0";
		r[(int)eILSMSGChat.ChatMsg] = szMessage;
		m_listChat.Add(r);
		return r;
	}

	public bool IsChatBlocked(Club club)
	{
		return SecondsLeft(club.m_dtChatBlock) > 0;
	}

	// a report takes manner points and starts their cool
	public void ReportNoManner(Club club)
	{
		club.m_iMannerPoint = Math.Max(0, club.m_iMannerPoint - MANNER_REPORT);
		club.m_dtMannerCool = Now().AddSeconds(MANNER_COOL_SEC);
	}

	// after the cool, some manner points come back and the next cool starts while they are not full
	public void RecoverManner(Club club)
	{
		if (club.m_iMannerPoint >= MANNER_MAX || SecondsLeft(club.m_dtMannerCool) > 0)
			return;
		club.m_iMannerPoint = Math.Min(MANNER_MAX, club.m_iMannerPoint + MANNER_RECOVER);
		club.m_dtMannerCool = club.m_iMannerPoint < MANNER_MAX ? Now().AddSeconds(MANNER_COOL_SEC) : Now();
	}
}
