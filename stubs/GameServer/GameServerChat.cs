// Stand-in for the game server: the answers of chat (J17) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddChatHandlers()
	{
		// another club as ILSCtrlPopupClubInfo shows it: P0 its id (P1 its name, for a chat line without the id)
		m_mapHandler[eILSMessage.ChatClubInfo] = (req, answer) => {
			GameWorld.Club club = m_world.GetClub(req.PInt(0)) ?? m_world.FindClub(req.P(1));
			if (club == null)
				throw new FormatException("no club " + req.P(0));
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
