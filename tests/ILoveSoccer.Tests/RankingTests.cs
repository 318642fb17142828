using Xunit;

// ranked modes: world ranking, dream league, challenge, through the scene and the server stand-in
public class RankingTests : IClassFixture<ServerFixture>
{
	ServerFixture m_fixture;

	public RankingTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	/// <summary>
	/// One world serves every test of the class, so each test founds a club under its own name for
	/// FindClub.
	/// </summary>
	GameWorld World { get { return m_fixture.m_server.World; } }

	// a guest's club, raised to the level in the world; the script runs on its second start
	string RunAtLevel(string szClub, int iLevel, string szScript, int iLeague = 0)
	{
		// Both starts use one data folder, so the second start logs the guest in by itself.
		string szData = ServerFixture.NewDataPath();
		m_fixture.RunGame(szData, ServerFixture.Guest(szClub));
		// Level and league are set in the world between the two starts, so the second start's
		// login sees them.
		World.FindClub(szClub).m_iLevel = iLevel;
		// The league ID and the group take the same value.
		World.FindClub(szClub).m_iLeagueID = World.FindClub(szClub).m_iLeagueGroup = iLeague;
		// The wait lets the automatic login reach Home before the script's first command.
		return m_fixture.RunGame(szData, "wait 4\n" + szScript);
	}

	// world ranking: joined, the rankers and the club's rating show; a match found by the search and given up
	// moves the club's points down and the opponent's up, both clubs' goals, and shows in the history and the rankers' rows
	[Fact]
	public void WorldRankingMatchMovesThePoints()
	{
		// Escape during the live match, then the popup's OK, gives the match up; each wait lets
		// the next panel load before its command.
		string szOut = RunAtLevel("Climbers", GameWorld.WORLD_RANKING_LEVEL, MatchTests.Mode(2) + "send ILSPanelMatchRanking OnClickLeagueJoin\nwait 2\nshow\n"
			+ "send ILSPanelMatchRanking OnClickStart\nwait 1\nsend ILSCtrlPopupMsg OnClickOK\nwait 4\nshow\n"
			+ "send ILSPanelLivePrevious OnClickStart\nwait 5\nkey Escape\nwait 1\nsend ILSCtrlPopupMsg OnClickOK\nwait 3\nshow\n");
		GameWorld.Club club = World.FindClub("Climbers");
		Assert.True(club.m_bWorldRankingJoin);
		Assert.Contains("ILSPanelMatchRanking/m_lblLeagePoint = 1000P", szOut);
		Assert.Contains("m_lblClubName = Stonegate FC", szOut);
		Assert.Single(club.m_listWorldRankingHistory);
		GameWorld.Club opponent = World.GetClub(club.m_listWorldRankingHistory[0].m_iClubID);
		Assert.Contains("ILSPanelLivePrevious/m_lblTeame1 = " + opponent.m_szName, szOut);
		Assert.True(club.m_iWorldRankingPoint < GameWorld.WORLD_RANKING_POINT);
		// Index 0 counts wins and index 2 losses, as the opponent's win at index 0 shows.
		Assert.Equal(new int[] { 0, 0, 1 }, club.m_arrWorldRanking);
		Assert.Equal(1, opponent.m_arrWorldRanking[0]);
		// The grid's rows are keyed by club ID.
		Assert.Contains(string.Format("ILSPanelMatchRanking/m_ctrlView/m_grid/{0}/m_lblGoal = 1", opponent.m_iID), szOut);
		Assert.Contains(string.Format("ILSPanelMatchRanking/m_ctrlView/m_grid/{0}/m_lblLost = 1", club.m_iID), szOut);
		Assert.Contains(string.Format("ILSPanelMatchRanking/m_lblLeagePoint = {0}P", club.m_iWorldRankingPoint), szOut);
		Assert.Contains("ILSPanelMatchRanking/m_lblLeageCount = [FFA800]14[-]", szOut);
	}

	// below the level a mode needs, the Match panel refuses it with the code's message
	[Fact]
	public void ModesAreRefusedBelowTheirLevel()
	{
		// Mode(5) without its leading TO_MATCH part, so both modes are tried from the same Match
		// panel; level 4 is below both.
		string szOut = RunAtLevel("Rookies", 4, MatchTests.Mode(2) + MatchTests.Mode(5).Substring(MatchTests.TO_MATCH.Length));
		Assert.Contains("Opens at club level 5.", szOut);
		Assert.Contains("Opens at club level 20.", szOut);
		Assert.DoesNotContain("panel MatchWorldRaking", szOut);
		Assert.DoesNotContain("panel MatchChallenge", szOut);
	}

	// dream league: the group's table with the world's clubs; a match against one, given up, shows in the table,
	// ranked by the points it shows, and the pairing can't be played again; the top league holds a club of the world
	[Fact]
	public void DreamLeagueMatchUpdatesTheTable()
	{
		int iRival;
		// Direct calls on the world hold its lock, as the fixture's Post does.
		lock (World)
		{
			// The rivals exist before the script is built, so Northfield FC's ID can go into the
			// script.
			World.EnsureRivals();
			iRival = World.FindClub("Northfield FC").m_iID;
		}
		// The last argument puts the club in league 1.
		string szOut = RunAtLevel("Leaguers", 3, MatchTests.Mode(3) + string.Format("send ILSPanelMatchDSLeague OnClickDSLeagueMatch {0}\nwait 1\n", iRival)
			+ "send ILSCtrlPopupMsg OnClickOK\nwait 3\nshow\nsend ILSPanelLivePrevious OnClickStart\nwait 5\nkey Escape\nwait 1\nsend ILSCtrlPopupMsg OnClickOK\nwait 3\n"
			+ "send ILSPanelMatch OnClickSelectMatch 3\nwait 2\nshow\nsend ILSPanelMatchDSLeague OnClickMasterLeague\nwait 2\nshow\n", 1);
		Assert.Contains("ILSPanelMatchDSLeague/m_ctrlView/m_grid/" + iRival + "/m_lblClubName = Northfield FC", szOut);
		Assert.Contains("ILSPanelLivePrevious/m_lblTeame1 = Northfield FC", szOut);
		GameWorld.Club club = World.FindClub("Leaguers");
		Assert.Equal(new int[] { 0, 0, 1 }, club.m_arrLeague);
		Assert.Equal(4, club.m_mapLeagueResult[iRival]);
		Assert.Equal(2, World.GetClub(iRival).m_mapLeagueResult[club.m_iID]);	// the pairing played from the other side too
		Assert.Contains("ILSPanelMatchDSLeague/m_ctrlView/m_grid/" + iRival + "/m_lblWin = " + World.GetClub(iRival).m_arrLeague[0], szOut);
		Assert.Contains("ILSPanelMatchDSLeague/m_ctrlView/m_grid/" + club.m_iID + "/m_lblScore = 1", szOut);
		Assert.Contains("ILSPanelMatchDSLeague/m_ctrlView/m_grid/" + club.m_iID + "/m_lblRank = 2", szOut);
		Assert.Contains("ILSPanelMatchDSLeague/m_ctrlView/m_grid/" + World.FindClub("Redwood FC").m_iID + "/m_lblRank = 3", szOut);
		Assert.Contains("ILSPanelMatchDSLeague/m_ctrlView/m_grid/" + World.FindClub("Stonegate FC").m_iID + "/m_lblClubName = Stonegate FC", szOut);
		Assert.Contains("[FF0000]Master League[-]", szOut);
		// the next season (Home's request turns it): the pairing open again, the goals from 0
		Assert.Contains("\"ResultNumber\":1,", m_fixture.Post(club, eILSMessage.DreamLeagueMatchTeamInfo, iRival));
		// A season one behind the current one makes Home's request turn it.
		club.m_iSeason = GameWorld.Season() - 1;
		m_fixture.Post(club, eILSMessage.HomeInfo);
		Assert.Contains("\"ResultNumber\":0,", m_fixture.Post(club, eILSMessage.DreamLeagueMatchTeamInfo, iRival));
		// Both goal counts start again from 0.
		Assert.Equal(new int[2], club.m_arrLeagueGoal);
	}

	// challenge: the areas of the club's band, joining one, a match against the area's AI team given up
	// (the streak stays 0) and the ranks of the area
	[Fact]
	public void ChallengeAreaIsJoinedAndPlayed()
	{
		// Area 21 is chosen on the second group's tab, which is open to a level-20 club.
		string szOut = RunAtLevel("Streakers", 20, MatchTests.Mode(5) + "send ILSPanelMatchInfinity OnClickSelectArea 21\nwait 1\nsend ILSPanelMatchInfinity OnClickJoinArea\nwait 1\n"
			+ "send ILSCtrlPopupMsg OnClickOK\nwait 2\nshow\nsend ILSPanelMatchInfinity OnClickStart\nwait 1\nsend ILSCtrlPopupMsg OnClickOK\nwait 4\nshow\n"
			+ "send ILSPanelLivePrevious OnClickStart\nwait 5\nkey Escape\nwait 1\nsend ILSCtrlPopupMsg OnClickOK\nwait 3\nshow\n");
		GameWorld.Club club = World.FindClub("Streakers");
		Assert.Equal(21, club.m_iChallengeArea);
		Assert.Contains("Group2/SelectArea21/lblCount = 1", szOut);
		Assert.Contains("panel LivePrevious", szOut);
		// A match given up leaves the streak at 0.
		Assert.Equal(0, club.m_iChallengeCount);
		Assert.Equal(new int[] { 0, 0, 1 }, club.m_arrRecord);
		lock (World)
		{
			Assert.False(World.JoinChallengeArea(club, 11));
			// A match started and ended 2 to 1 directly in the world raises the streak, the best
			// streak and the challenge mission to 1.
			World.StartMatch(club, eILSMatchType.Challenge, 21);
			World.EndMatch(club, 2, 1);
			Assert.Equal(1, club.m_iChallengeCount);
			Assert.Equal(1, club.m_iChallengeMax);
			Assert.Equal(1, World.MissionCount(club, GameWorld.MISSION_CHALLENGE));
		}
	}
}
