// Stand-in for the game server: the answers of chat from the world: the lines sent (ChatList in
// GameServerHome.cs gives them out), a GM's block, manner points, the club of a chat line.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddChatHandlers()
	{
		// P0 channel, P1 eILSChatType, P2 club name, P3 nation, P4 badge, P5 whisper's club name, P6 the line
		m_mapHandler[eILSMessage.SendChat] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			eILSChatType eType = (eILSChatType)req.PInt(1);
			GameWorld.Club other = eType == eILSChatType.Whisper ? m_world.FindClub(req.P(5)) : null;
			if (m_world.IsChatBlocked(club))
			{
				answer.Refuse(eILSServerErrorMessage.SendChat_ChatBlock);
				answer.m_iParam = GameWorld.SecondsLeft(club.m_dtChatBlock);
				return;
			}
			if (eType == eILSChatType.Whisper && other == null)
			{
				answer.Refuse(eILSServerErrorMessage.SendChat_IsNotExistWhisperClub);
				return;
			}
			string[] chat = m_world.AddChat(club, eType, req.PInt(0), req.P(6));
			chat[(int)eILSMSGChat.SendClubNation] = req.P(3);
			chat[(int)eILSMSGChat.SendClubBadge] = req.PInt(4).ToString();
			if (other != null)
			{
				chat[(int)eILSMSGChat.ReceiveClubID] = other.m_iID.ToString();
				chat[(int)eILSMSGChat.ReceiveClubName] = other.m_szName;
			}
			GameWorld.Association association;
			if (eType == eILSChatType.Association && m_world.m_mapAssociation.TryGetValue(club.m_iAssociationID, out association))
			{
				chat[(int)eILSMSGChat.ReceiveAssociationID] = association.m_iID.ToString();
				chat[(int)eILSMSGChat.ReceiveAssociationName] = association.m_szName;
			}
		};
		// a GM blocks a club in chat for P1 hours (0: lets it chat again); its lines stop showing meanwhile
		m_mapHandler[eILSMessage.ChatBlock] = (req, answer) => {
			GameWorld.Club other = m_world.GetClub(req.PInt(0));
			if (req.MyClub().m_iAdmin == (int)eILSAdminType.None || other == null)
				throw new FormatException("no chat block " + req.P(0));
			other.m_dtChatBlock = GameWorld.Now().AddHours(req.PInt(1));
		};
		m_mapHandler[eILSMessage.UpdateMannerPoint] = (req, answer) => {
			m_world.RecoverManner(req.MyClub());
			answer.Set("ClubInfo", ClubInfoRow(req.MyClub()));
		};
		// another club as ILSCtrlPopupClubInfo shows it: P0 its id (P1 its name as a chat line shows it, for a line without the id)
		m_mapHandler[eILSMessage.ChatClubInfo] = (req, answer) => {
			GameWorld.Club club = m_world.GetClub(req.PInt(0)) ?? m_world.FindClub(req.P(1).Trim());
			if (club == null)
			{
				answer.Refuse(eILSServerErrorMessage.ChatClubInfo_IsNotExistWhisperClub);
				return;
			}
			GameWorld.Association association;
			m_world.m_mapAssociation.TryGetValue(club.m_iAssociationID, out association);
			string[] r = GameAnswer.Row((int)eILSMSGChatClubInfo.Num);
			r[(int)eILSMSGChatClubInfo.ID] = club.m_iID.ToString();
			r[(int)eILSMSGChatClubInfo.Name] = club.m_szName;
			r[(int)eILSMSGChatClubInfo.Nation] = club.m_szNation;
			r[(int)eILSMSGChatClubInfo.Level] = club.m_iLevel.ToString();
			r[(int)eILSMSGChatClubInfo.Emblem] = club.m_iEmblem.ToString();
			r[(int)eILSMSGChatClubInfo.AssociationID] = club.m_iAssociationID.ToString();
			r[(int)eILSMSGChatClubInfo.AssociationName] = association != null ? association.m_szName : string.Empty;
			r[(int)eILSMSGChatClubInfo.AssociationEmblem] = association != null ? association.m_szEmblem : string.Empty;
			r[(int)eILSMSGChatClubInfo.WorldRankingPoint] = club.m_iWorldRankingPoint.ToString();
			r[(int)eILSMSGChatClubInfo.WorldRankingRank] = m_world.WorldRankingRank(club).ToString();
			r[(int)eILSMSGChatClubInfo.DreamLeagueLeagueID] = club.m_iLeagueID.ToString();
			r[(int)eILSMSGChatClubInfo.DreamLeagueGroupID] = club.m_iLeagueGroup.ToString();
			r[(int)eILSMSGChatClubInfo.DreamLeagueRank] = m_world.LeagueRank(club).ToString();
			r[(int)eILSMSGChatClubInfo.Tournament512WinCount] = club.m_iTournament512Win.ToString();
			r[(int)eILSMSGChatClubInfo.Tournament1024WinCount] = club.m_iTournament1024Win.ToString();
			answer.Set("ChatClubInfo", r);
		};
	}
}
