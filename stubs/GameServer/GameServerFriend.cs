// Stand-in for the game server: the answers of friends and other clubs from the world: the friends,
// received requests, recommendations and search (eILSMSGFriend rows in the state the asker sees), requests
// and their answers, trophies, the no-manner report and the friend's team for a friendly match.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddFriendHandlers()
	{
		m_mapHandler[eILSMessage.FriendList] = (req, answer) => answer.SetList("FriendList", FriendRows(Connect(req), eILSFriendState.Complete));
		m_mapHandler[eILSMessage.FriendReceiveList] = (req, answer) => answer.SetList("FriendList", FriendRows(Connect(req), eILSFriendState.Receive));
		// clubs without a friendship with the asker, the last connected first
		m_mapHandler[eILSMessage.FriendRecommend] = (req, answer) => {
			GameWorld.Club club = Connect(req);
			List<GameWorld.Club> listOther = new List<GameWorld.Club>();
			foreach (GameWorld.Club other in m_world.m_mapClub.Values)
			{
				if (other != club && !club.m_mapFriend.ContainsKey(other.m_iID))
					listOther.Add(other);
			}
			listOther.Sort((a, b) => b.m_dtConnect.CompareTo(a.m_dtConnect));
			List<string[]> list = new List<string[]>();
			for (int i = 0; i < listOther.Count && i < GameWorld.FRIEND_RECOMMEND; i++)
				list.Add(FriendRow(club, listOther[i]));
			answer.SetList("FriendList", list);
		};
		// the other clubs whose names hold the text
		m_mapHandler[eILSMessage.FriendSearch] = (req, answer) => {
			GameWorld.Club club = Connect(req);
			if (req.P(0).Trim() == string.Empty)
			{
				answer.Refuse(eILSServerErrorMessage.FriendSearch_ClubNameBlank);
				return;
			}
			List<string[]> list = new List<string[]>();
			foreach (GameWorld.Club other in m_world.m_mapClub.Values)
			{
				if (other != club && other.m_szName.IndexOf(req.P(0).Trim(), StringComparison.OrdinalIgnoreCase) >= 0)
					list.Add(FriendRow(club, other));
			}
			answer.SetList("FriendList", list);
		};
		m_mapHandler[eILSMessage.FriendAdd] = (req, answer) => {
			GameWorld.Club club = Connect(req), other = OtherClub(req);
			int iMax = ILSGlobal.GetFriendMaxCount();
			if (other == club || m_world.FriendState(club, other.m_iID) != eILSFriendState.Ready)
				answer.Refuse(eILSServerErrorMessage.FriendAdd_StateCannotSendRequest);
			else if (m_world.FriendCount(club, eILSFriendState.Complete) + m_world.FriendCount(club, eILSFriendState.Request) >= iMax)
				answer.Refuse(eILSServerErrorMessage.FriendAdd_FriendListFull);
			else if (m_world.FriendCount(other, eILSFriendState.Receive) >= iMax)
				answer.Refuse(eILSServerErrorMessage.FriendAdd_OpponentClubReceiveListFull);
			else
				m_world.RequestFriend(club, other);
		};
		m_mapHandler[eILSMessage.FriendCancel] = (req, answer) => {
			GameWorld.Club club = Connect(req), other = OtherClub(req);
			if (m_world.FriendState(club, other.m_iID) != eILSFriendState.Request)
				answer.Refuse(eILSServerErrorMessage.FriendCancel_IsNotRequestState);
			else
				m_world.Unfriend(club, other);
		};
		m_mapHandler[eILSMessage.FriendAccept] = (req, answer) => {
			GameWorld.Club club = Connect(req), other = OtherClub(req);
			int iMax = ILSGlobal.GetFriendMaxCount();
			if (m_world.FriendState(club, other.m_iID) != eILSFriendState.Receive)
				answer.Refuse(eILSServerErrorMessage.FriendAccept_IsNotReceiveState);
			else if (m_world.FriendCount(club, eILSFriendState.Complete) >= iMax)
				answer.Refuse(eILSServerErrorMessage.FriendAccept_FriendListFull);
			else if (m_world.FriendCount(other, eILSFriendState.Complete) >= iMax)
				answer.Refuse(eILSServerErrorMessage.FriendAccept_OpponentClubFriendListFull);
			else
				m_world.MakeFriends(club, other);
		};
		m_mapHandler[eILSMessage.FriendReject] = (req, answer) => {
			GameWorld.Club club = Connect(req), other = OtherClub(req);
			if (m_world.FriendState(club, other.m_iID) != eILSFriendState.Receive)
				answer.Refuse(eILSServerErrorMessage.FriendReject_IsNotReceiveState);
			else
				m_world.Unfriend(club, other);
		};
		m_mapHandler[eILSMessage.FriendDelete] = (req, answer) => {
			GameWorld.Club club = Connect(req), other = OtherClub(req);
			if (m_world.FriendState(club, other.m_iID) != eILSFriendState.Complete)
				answer.Refuse(eILSServerErrorMessage.FriendDelete_OpponentClubIsNotFriendState);
			else if (!m_world.CanDeleteFriend(club))
				answer.Refuse(eILSServerErrorMessage.FriendDelete_DeleteDayMaxOver);
			else
			{
				m_world.CountDelete(club);
				m_world.Unfriend(club, other);
			}
		};
		// a friend's trophy of the day; the answer's refusal for one sent already is the day's receiving limit too
		m_mapHandler[eILSMessage.FriendTrophy] = (req, answer) => {
			GameWorld.Club club = Connect(req), other = OtherClub(req);
			GameWorld.Friend friend;
			if (!club.m_mapFriend.TryGetValue(other.m_iID, out friend) || friend.m_eState != eILSFriendState.Complete)
				throw new FormatException("not a friend " + other.m_iID);
			if (!m_world.CanSendTrophy(friend) || !m_world.SendTrophy(club, other))
				answer.Refuse(eILSServerErrorMessage.FriendTrophy_TrophyReceiveDayMaxOver);
		};
		// the friend's club, squad and both squads' stats; the client then starts the live match (MatchStart)
		m_mapHandler[eILSMessage.FriendMatch] = (req, answer) => {
			GameWorld.Club club = Connect(req), other = OtherClub(req);
			if (m_world.FriendState(club, other.m_iID) != eILSFriendState.Complete)
				answer.Refuse(eILSServerErrorMessage.FriendMatch_IsNotFriend);
			else
				SetOpponent(answer, club, other);
		};
		// a report takes manner points from the reported club
		m_mapHandler[eILSMessage.NoMannerReport] = (req, answer) => {
			GameWorld.Club club = Connect(req), other = OtherClub(req);
			if (other != club)
				m_world.ReportNoManner(other);
		};
	}

	// the asker's club, connected now
	GameWorld.Club Connect(Request req)
	{
		GameWorld.Club club = req.MyClub();
		club.m_dtConnect = GameWorld.Now();
		return club;
	}

	// the club of P0
	GameWorld.Club OtherClub(Request req)
	{
		GameWorld.Club other = m_world.GetClub(req.PInt(0));
		if (other == null)
			throw new FormatException("no club " + req.P(0));
		return other;
	}

	List<string[]> FriendRows(GameWorld.Club club, eILSFriendState eState)
	{
		List<string[]> list = new List<string[]>();
		foreach (KeyValuePair<int, GameWorld.Friend> pair in club.m_mapFriend)
		{
			if (pair.Value.m_eState == eState)
				list.Add(FriendRow(club, m_world.GetClub(pair.Key)));
		}
		return list;
	}

	// another club as the club sees it
	string[] FriendRow(GameWorld.Club club, GameWorld.Club other)
	{
		GameWorld.Friend friend;
		club.m_mapFriend.TryGetValue(other.m_iID, out friend);
		DateTime dtTomorrow = GameWorld.Now().Date.AddDays(1);
		string[] r = GameAnswer.Row((int)eILSMSGFriend.Num);
		r[(int)eILSMSGFriend.ClubID] = other.m_iID.ToString();
		r[(int)eILSMSGFriend.ClubName] = other.m_szName;
		r[(int)eILSMSGFriend.ClubNation] = other.m_szNation;
		r[(int)eILSMSGFriend.ClubLevel] = other.m_iLevel.ToString();
		r[(int)eILSMSGFriend.ClubIntroduce] = other.m_szIntroduce;
		r[(int)eILSMSGFriend.WorldRankingPoint] = other.m_iWorldRankingPoint.ToString();
		r[(int)eILSMSGFriend.Emblem] = other.m_iEmblem.ToString();
		DateTime dtConnect = other.m_dtConnect > other.m_dtCreate ? other.m_dtConnect : other.m_dtCreate;
		r[(int)eILSMSGFriend.ConnectTime] = ((int)(GameWorld.Now() - dtConnect).TotalSeconds).ToString();
		r[(int)eILSMSGFriend.Match] = "1";
		r[(int)eILSMSGFriend.Trophy] = "0";
		if (friend == null)
			return r;
		r[(int)eILSMSGFriend.State] = ((int)friend.m_eState).ToString();
		r[(int)eILSMSGFriend.RequestTime] = friend.m_dtRequest.ToString("yyyy-MM-dd HH:mm");
		bool bMatched = friend.m_dtMatch.Date == GameWorld.Now().Date;
		r[(int)eILSMSGFriend.Match] = bMatched ? "0" : "1";
		r[(int)eILSMSGFriend.MatchCool] = bMatched ? GameWorld.SecondsLeft(dtTomorrow).ToString() : "0";
		bool bTrophy = m_world.CanSendTrophy(friend);
		r[(int)eILSMSGFriend.Trophy] = bTrophy ? "1" : "0";
		r[(int)eILSMSGFriend.TrophyCool] = bTrophy ? "0" : GameWorld.SecondsLeft(dtTomorrow).ToString();
		for (int i = 0; i < 3; i++)
			r[(int)eILSMSGFriend.Win + i] = friend.m_arrRecord[i].ToString();
		return r;
	}
}
