// Stand-in for the game server: the friends of the world's clubs (requests, friends, trophies sent as gifts)
// and their rules: each friendship is kept on both clubs, in the state that each of them sees.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	public const int FRIEND_RECOMMEND = 10;			// clubs a recommendation lists
	public const int FRIEND_DELETE_DAY = 5;			// friends a club may delete a day
	public const int TROPHY_RECEIVE_DAY = 30;		// trophies a club may receive a day
	public const int TROPHY_HP = 10;				// honor points a trophy brings
	public const string MAIL_TROPHY = "110";		// String.csv mail title: a gift from a friend

	// another club as one club sees it
	public class Friend
	{
		public eILSFriendState m_eState;
		public DateTime m_dtRequest;
		public DateTime m_dtTrophy;		// when a trophy was last sent to it
		public DateTime m_dtMatch;		// when a friendly match was last played with it
		public int[] m_arrRecord = new int[3];	// win, draw, lose against it
	}

	public partial class Club
	{
		public Dictionary<int, Friend> m_mapFriend = new Dictionary<int, Friend>();	// by the other club's id
		public DateTime m_dtConnect;		// the last request of its game
		public int m_iDeleteCount;			// friends deleted on the day of m_dtDelete
		public DateTime m_dtDelete;
		public int m_iTrophyCount;			// trophies received on the day of m_dtTrophy
		public DateTime m_dtTrophy;
	}

	public eILSFriendState FriendState(Club club, int iOtherID)
	{
		Friend friend;
		return club.m_mapFriend.TryGetValue(iOtherID, out friend) ? friend.m_eState : eILSFriendState.Ready;
	}

	public int FriendCount(Club club, eILSFriendState eState)
	{
		int iCount = 0;
		foreach (Friend friend in club.m_mapFriend.Values)
		{
			if (friend.m_eState == eState)
				iCount++;
		}
		return iCount;
	}

	// the request of one club to another: each sees it in its own state
	public void RequestFriend(Club club, Club other)
	{
		club.m_mapFriend[other.m_iID] = new Friend { m_eState = eILSFriendState.Request, m_dtRequest = Now() };
		other.m_mapFriend[club.m_iID] = new Friend { m_eState = eILSFriendState.Receive, m_dtRequest = Now() };
		other.m_arrAlarm[(int)eILSMSGMyClubAlarm.Friend] = 1;
	}

	public void MakeFriends(Club club, Club other)
	{
		club.m_mapFriend[other.m_iID].m_eState = eILSFriendState.Complete;
		other.m_mapFriend[club.m_iID].m_eState = eILSFriendState.Complete;
	}

	public void Unfriend(Club club, Club other)
	{
		club.m_mapFriend.Remove(other.m_iID);
		other.m_mapFriend.Remove(club.m_iID);
	}

	// a friend may be deleted so many times a day
	public bool CanDeleteFriend(Club club)
	{
		return club.m_dtDelete.Date != Now().Date || club.m_iDeleteCount < FRIEND_DELETE_DAY;
	}

	public void CountDelete(Club club)
	{
		if (club.m_dtDelete.Date != Now().Date)
			club.m_iDeleteCount = 0;
		club.m_dtDelete = Now();
		club.m_iDeleteCount++;
	}

	// a trophy once a day to each friend, paid as honor points by a mail to it, up to its day's receiving
	public bool CanSendTrophy(Friend friend)
	{
		return friend.m_dtTrophy.Date != Now().Date;
	}

	public bool SendTrophy(Club club, Club other)
	{
		if (other.m_dtTrophy.Date != Now().Date)
			other.m_iTrophyCount = 0;
		if (other.m_iTrophyCount >= TROPHY_RECEIVE_DAY)
			return false;
		other.m_dtTrophy = Now();
		other.m_iTrophyCount++;
		club.m_mapFriend[other.m_iID].m_dtTrophy = Now();
		AddMission(club, MISSION_TROPHY, 1);
		SendMail(other, club.m_szName, MAIL_TROPHY, ITEM_HP, TROPHY_HP, 0);
		return true;
	}

	// a friendly match costs 1 match point, a rematch with the same friend on the same day 5
	public int FriendMatchCost(Club club, int iOtherID)
	{
		Friend friend;
		return club.m_mapFriend.TryGetValue(iOtherID, out friend) && friend.m_dtMatch.Date == Now().Date ? 5 : 1;
	}

	// a friendly match's result, kept by both friends
	void EndFriendMatch(Club club, Club other, int iMyScore, int iOppScore)
	{
		Friend friend, friendOther;
		if (other == null || !club.m_mapFriend.TryGetValue(other.m_iID, out friend) || !other.m_mapFriend.TryGetValue(club.m_iID, out friendOther))
			return;
		int iOutcome = iMyScore > iOppScore ? 0 : (iMyScore == iOppScore ? 1 : 2);
		friend.m_dtMatch = Now();
		friend.m_arrRecord[iOutcome]++;
		friendOther.m_arrRecord[2 - iOutcome]++;
	}
}
