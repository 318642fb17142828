using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

// arcade and A-match, the live match: through the scene, the DreamSquad stand-in and the server stand-in
public class MatchTests : IClassFixture<ServerFixture>
{
	// from Home (its daily check and event popups closed) into the match panel's mode
	public const string TO_MATCH = "send ILSCtrlPopupDailyCheck OnClickExit\nwait 1\nsend ILSCtrlWebView OnClickExit\nsend m_ctrlMenu OnClickMatch\nwait 1\n";

	ServerFixture m_fixture;

	public MatchTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	GameWorld World { get { return m_fixture.m_server.World; } }

	public static string Mode(int iMode)
	{
		// A mode is selected twice, then shown, so the mode panel appears in the output.
		return TO_MATCH + string.Format("send ILSPanelMatch OnClickSelectMatch {0}\nsend ILSPanelMatch OnClickSelectMatch {0}\nwait 2\nshow\n", iMode);
	}

	// the match clock shown in each show of the live panel
	static List<int> Clock(string szOut)
	{
		List<int> list = new List<int>();
		// Each "m:ss" becomes seconds, e.g. "1:05" → 65; only shows of the live panel carry the
		// label.
		foreach (Match m in Regex.Matches(szOut, @"m_ctrlScore/m_lblTime2 = (\d+):(\d\d)"))
			list.Add(int.Parse(m.Groups[1].Value) * 60 + int.Parse(m.Groups[2].Value));
		return list;
	}

	static string LastPanel(string szOut)
	{
		// Throws if the output has no panel line.
		MatchCollection mc = Regex.Matches(szOut, @"^panel (\w+)$", RegexOptions.Multiline);
		return mc[mc.Count - 1].Groups[1].Value;
	}

	// the first arcade stage, its pre-match screen, the whole match and the result pages; the game stops
	// there, and the next start offers the match again, sends its result and goes on to the reward. The world keeps
	// the result, the experience, the points spent and (on a win) the stage, its missions cleared and the reward;
	// the stage shows them as its progress
	[Fact]
	public void ArcadeStageIsPlayedThroughItsResult()
	{
		string szData = ServerFixture.NewDataPath();
		string szOut = m_fixture.RunGame(szData, ServerFixture.Guest("Arcaders") + Mode(0)
			+ "send ILSPanelMatchArcade OnClickStart\nwait 1\nsend ILSCtrlPopupMsg OnClickOK\nwait 3\nshow\n"
			+ "send ILSPanelLivePrevious OnClickStart\nwait 20\nshow\nwait 10\nshow\nwait 85\nshow\nsend ILSCtrlPopupLiveResult OnClickNext\nwait 1\nshow\n");
		Assert.Contains("ILSPanelMatchArcade/m_ctrlView/m_grid/0/m_lblTeamName = Min-jun Park", szOut);
		Assert.Contains("ILSPanelMatchArcade/m_ctrlViewMission/m_grid/0/m_lblTitle = Win the match", szOut);
		Assert.Contains("ILSPanelLivePrevious/m_lblTeame0 = Arcaders", szOut);
		Assert.Contains("ILSPanelLive/m_ctrlScore/m_lblName1 = Min-jun Park", szOut);
		List<int> listClock = Clock(szOut);
		Assert.True(listClock.Count >= 2 && listClock[0] > 0 && listClock[1] > listClock[0], string.Join(",", listClock));

		GameWorld.Club club = World.FindClub("Arcaders");
		GameWorld.Match match = club.m_match;
		Assert.True(match.m_bResult);
		Assert.Contains(string.Format("ILSCtrlPopupLiveResult/m_lblScore = {0}:{1}", match.m_iMyScore, match.m_iOppScore), szOut);
		// Points and condition both start at 100, so one arcade match costs 5.
		Assert.Equal(95, club.m_iMatchPoint);
		Assert.Equal(95, club.m_iCondition);
		bool bWon = match.m_iMyScore > match.m_iOppScore;
		// Experience is 40 for a win, 25 for a draw and 15 for a loss.
		Assert.Equal(bWon ? 40 : (match.m_iMyScore == match.m_iOppScore ? 25 : 15), club.m_iExp);
		Assert.Contains(string.Format("ILSCtrlPopupLiveResult/m_lblClubExp = [00ff00]{0}[-]/120 [00ff00]{0}EXP[-]", club.m_iExp), szOut);
		Assert.Equal(bWon ? 1 : 0, club.m_arrArcade[0]);
		Assert.Equal(1, World.MissionCount(club, GameWorld.MISSION_MATCH));
		Assert.Equal(bWon ? 1 : 0, World.MissionCount(club, GameWorld.MISSION_WINS));

		// With no login, the second run finds the unfinished match and sends its result. The
		// experience must not be added a second time.
		szOut = m_fixture.RunGame(szData, "wait 5\nshow\nsend ILSCtrlPopupMsg OnClickOK\nwait 3\nshow\nsend ILSCtrlPopupLiveResult OnClickConfirm\nwait 3\n"
			+ "send ILSPanelLiveReward OnClickReward 1\nwait 3\nshow\nsend ILSPanelLiveReward OnClickExit\nwait 3\nshow\n" + Mode(0));
		Assert.Contains("ILSCtrlPopupMsg/m_lblContent0 = An unfinished match was found. Its result will be sent now.", szOut);
		Assert.Contains(string.Format("ILSCtrlPopupLiveResult/m_lblScore = {0}:{1}", match.m_iMyScore, match.m_iOppScore), szOut);
		Assert.Contains("MatchResult => szRevMessage", szOut);
		Assert.Equal(bWon ? 40 : (match.m_iMyScore == match.m_iOppScore ? 25 : 15), club.m_iExp);
		Assert.Equal(bWon ? 1 : 0, match.m_iPicks);
		Assert.Equal(bWon, szOut.Contains("panel LiveReward"));
		if (bWon)
			Assert.Contains("ILSPanelLiveReward/m_pfRewardItem1/m_lblName = ", szOut);
		// Leaving the reward returns to Home before Mode(0) reopens the arcade.
		Assert.Equal("Home", LastPanel(szOut.Substring(0, szOut.LastIndexOf("panel MatchArcade"))));
		int iCleared = 0;
		for (int i = 0; i < GameWorld.ARCADE_MISSIONS; i++)
			iCleared += World.ArcadeMissions(club, 1000)[i * 2];
		Assert.True(bWon ? iCleared > 0 : iCleared == 0);
		Assert.Contains(string.Format("ILSPanelMatchArcade/m_ctrlView/m_grid/0/m_lblProgress = {0}%", iCleared * 20), szOut);
		MatchCollection mcPoint = Regex.Matches(szOut, @"ILSCtrlStateBar/m_lblMPoint = (\d+)");
		// The resent result spends no more points: the last shown value is still 95.
		Assert.Equal("95", mcPoint[mcPoint.Count - 1].Groups[1].Value);
	}

	// the nations with their stages, a match against one, given up by the back key: a loss kept without experience
	[Fact]
	public void AMatchIsGivenUpByTheBackKey()
	{
		string szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), ServerFixture.Home("amt1", "Nationals") + Mode(1)
			+ "send ILSPanelMatchAMatch OnClickSelectNation 2\nsend ILSPanelMatchAMatch OnClickStart\nwait 1\nsend ILSCtrlPopupMsg OnClickOK\nwait 3\nshow\n"
			+ "send ILSPanelLivePrevious OnClickStart\nwait 5\nkey Escape\nwait 1\nshow\nsend ILSCtrlPopupMsg OnClickOK\nwait 3\nshow\n");
		Assert.Contains("ILSPanelMatchAMatch/m_listNation/m_grid/2/lblNation = Japan", szOut);
		Assert.Contains("ILSPanelMatchAMatch/m_listNation/m_grid/2/lblLevel = [d0e700]STAGE.[-]1", szOut);
		Assert.Contains("ILSPanelMatchAMatch/m_ctrlView/m_grid/1/lblClubName = ", szOut);
		Assert.Contains("ILSPanelLivePrevious/m_lblTeame1 = Japan", szOut);
		Assert.Contains("ILSPanelLivePrevious/m_lblCoach = Coach Mori", szOut);
		Assert.Contains("ctrl ILSCtrlPopupMsg", szOut);
		Assert.Equal("MatchAMatch", LastPanel(szOut));

		GameWorld.Club club = World.FindClub("Nationals");
		Assert.Null(club.m_match);
		// Giving up counts in the record's third slot; the stage stays 1, and AMATCH_POINT is
		// still spent.
		Assert.Equal(new int[] { 0, 0, 1 }, club.m_arrRecord);
		Assert.Equal(0, club.m_iExp);
		Assert.Equal(1, World.ATeamLevel(club, 2));
		Assert.Equal(100 - GameWorld.AMATCH_POINT, club.m_iMatchPoint);
	}

	// an auto run of one match with the one auto match ticket: the ticket is used, the match starts, plays and
	// ends by itself, and the run ends there
	[Fact]
	public void ArcadeAutoMatchRunsByItself()
	{
		string szData = ServerFixture.NewDataPath();
		m_fixture.RunGame(szData, ServerFixture.Guest("Autos"));
		GameWorld.Club club = World.FindClub("Autos");
		lock (World)
			World.Give(club, 102, 1);
		string szOut = m_fixture.RunGame(szData, "wait 4\n" + Mode(0) + "send ILSPanelMatchArcade OnClickAutoMatchStart\nwait 1\nshow\n"
			+ "send ILSCtrlPopupAutorun OnClickOK\nwait 10\nshow\nwait 140\nshow\n");
		Assert.Contains("ILSCtrlPopupAutorun/m_lblContents = Start up to 1 auto matches?", szOut);
		Assert.Contains("ILSPanelLive/m_ctrlScore/m_lblName1 = Min-jun Park", szOut);
		Assert.Contains("The auto matches have ended.", szOut);
		Assert.Equal(0, club.m_mapInventory[102]);
		Assert.True(club.m_match.m_bResult);
		Assert.Equal(95, club.m_iMatchPoint);
	}

	// too few match points: the client leads to the shop and the server refuses the start
	[Fact]
	public void TooFewMatchPointsAreRefused()
	{
		string szData = ServerFixture.NewDataPath();
		m_fixture.RunGame(szData, ServerFixture.Guest("Tired"));
		GameWorld.Club club = World.FindClub("Tired");
		// 3 is below the 5 an arcade match costs; the server's own StartMatch returns null and
		// spends nothing.
		club.m_iMatchPoint = 3;
		string szOut = m_fixture.RunGame(szData, "wait 4\n" + Mode(0) + "send ILSPanelMatchArcade OnClickStart\nwait 1\nsend ILSCtrlPopupMsg OnClickOK\nwait 2\nshow\nsend ILSCtrlPopupMsg OnClickOK\nwait 2\nshow\n");
		Assert.Contains("ILSCtrlPopupMsg/m_lblContent0 = Not enough match points. Go to the shop?", szOut);
		Assert.Contains("ILSPanelShop/m_ctrlView/m_grid/40005/m_lblTitle = Match point recovery", szOut);
		Assert.DoesNotContain("panel LivePrevious", szOut);
		Assert.Null(club.m_match);
		lock (World)
			Assert.Null(World.StartMatch(club, eILSMatchType.Arcade, 1000));
		Assert.Equal(3, club.m_iMatchPoint);
	}

	// the world's match rules: a loss gives no pick; a win gives two, the second for GP; arcade stages open in order;
	// an A-match win moves the stage on
	[Fact]
	public void MatchRewardsAndArcadeOrder()
	{
		lock (World)
		{
			GameWorld.Club club = World.CreateClub(World.NewAccount(eILSLogin.Dev, "rules1", "pw"), "Rulers", 2);
			// Stage 1001 stays closed until 1000 is won.
			Assert.False(World.IsArcadeOpen(club, 1001));
			World.StartMatch(club, eILSMatchType.Arcade, 1000);
			World.EndMatch(club, 0, 1);
			int iItem, iCount;
			// A loss leaves no pick: the call returns 1.
			Assert.Equal(1, World.PickReward(club, 0, out iItem, out iCount));

			World.StartMatch(club, eILSMatchType.Arcade, 1000);
			World.EndMatch(club, 2, 0);
			Assert.True(World.IsArcadeOpen(club, 1001));
			int iGP = club.m_iGP;
			Assert.Equal(0, World.PickReward(club, 0, out iItem, out iCount));
			Assert.True(iCount > 0);
			// An item of 2 is GP, paid straight into m_iGP.
			Assert.Equal(iGP, club.m_iGP - (iItem == 2 ? iCount : 0));
			iGP = club.m_iGP;
			Assert.Equal(0, World.PickReward(club, 1, out iItem, out iCount));
			// The second pick costs MATCH_REWARD_GP; a third returns 2.
			Assert.Equal(iGP - GameWorld.MATCH_REWARD_GP, club.m_iGP - (iItem == 2 ? iCount : 0));
			Assert.Equal(2, World.PickReward(club, 2, out iItem, out iCount));

			// a won A-match moves the nation's stage on and pays its GP; each match played in the world's event counts for its mission
			iGP = club.m_iGP;
			World.StartMatch(club, eILSMatchType.AMatch, 3);
			World.EndMatch(club, 1, 0);
			// All three matches count for the event and the two wins for MISSION_WIN.
			Assert.Equal(3, World.MissionCount(club, GameWorld.MISSION_EVENT));
			Assert.Equal(2, World.MissionCount(club, GameWorld.MISSION_WIN));
			Assert.Equal(2, World.ATeamLevel(club, 3));
			Assert.Equal(iGP + GameWorld.AMATCH_WIN_GP, club.m_iGP);

			// the stage's won missions pay by mail once, then all five
			World.ClearArcadeMissions(club, 1000, new int[] { 1, 1, 1, 1, 1 });
			for (int i = 0; i < 4; i++)
				Assert.Equal(1, World.CompleteArcadeMission(club, 1000, i));
			// A claimed mission returns -1; the fifth returns 2, marking all five done.
			Assert.Equal(-1, World.CompleteArcadeMission(club, 1000, 0));
			Assert.Equal(2, World.CompleteArcadeMission(club, 1000, 4));
			Assert.Equal(6, club.m_listMail.Count);
		}
	}
}
