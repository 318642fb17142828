using Xunit;

public class MissionTests : IClassFixture<ServerFixture>
{
	ServerFixture m_fixture;

	public MissionTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	GameWorld World { get { return m_fixture.m_server.World; } }

	// a club of a developer account, made in the world, and the script that logs it in and opens the missions
	string OpenMissions(string szName, out GameWorld.Club club)
	{
		club = m_fixture.NewClub(szName);
		return ServerFixture.Login(szName) + "send m_ctrlContext OnClickMission\nwait 2\nshow\n";
	}

	const string GRID = "ILSPanelMission/m_ctrlView/m_grid/";

	// the daily, achievement and tutorial tabs list the missions with the world's progress (the club menu clears
	// the first tutorial mission); a finished one's reward is claimed into the mail box and the list moves on
	[Fact]
	public void MissionsListAndRewardsGoToMail()
	{
		GameWorld.Club club;
		// The club menu is opened before the missions, which clears tutorial mission 5000.
		string szScript = OpenMissions("Achievers", out club).Replace("send m_ctrlContext", "send m_ctrlMenu OnClickClubInfo\nwait 2\nkey Escape\nwait 1\nsend m_ctrlContext");
		lock (World)
		{
			// 1002 is finished at 1, while 1001 stands at 1 of 3; level 5 meets mission 2200.
			World.AddMission(club, 1002, 1);
			World.AddMission(club, 1001, 1);
			club.m_iLevel = 5;
		}
		string szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), szScript + "send ILSPanelMission OnClickReward 1002\nwait 2\nshow\n"
			+ "send ILSPanelMission OnClickTab 1\nwait 2\nshow\nsend ILSPanelMission OnClickReward 2200\nwait 2\nshow\n"
			+ "send ILSPanelMission OnClickTab 2\nwait 2\nshow\nsend ILSPanelMission OnClickReward 5000\nwait 2\nshow\n");
		Assert.DoesNotContain("_empty", szOut);
		Assert.Contains(GRID + "1001/m_lblTitle = Play 3 matches", szOut);
		Assert.Contains(GRID + "1001/m_lblCur = 1", szOut);
		Assert.Contains(GRID + "1002/m_lblReward = SP x2,000", szOut);
		Assert.Contains(GRID + "2200/m_lblTitle = Reach club level 5", szOut);
		Assert.Contains(GRID + "2201/m_lblTitle = Reach club level 10", szOut);		// the series' next step
		Assert.Contains(GRID + "2100/m_lblTitle = Win 10 matches", szOut);
		Assert.Contains(GRID + "5000/m_lblTitle = Open the club menu", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = The reward was sent to your mailbox.", szOut);
		int iLast = szOut.LastIndexOf("panel Mission");
		// Once claimed, 5000 leaves the list and 5001 follows it.
		Assert.DoesNotContain(GRID + "5000/", szOut.Substring(iLast));
		Assert.Contains(GRID + "5001/m_lblTitle = Write your club introduction", szOut.Substring(iLast));
		// The mails come in claim order: 2,000 SP, then 5,000, then the tutorial's.
		Assert.Equal(3, club.m_listMail.Count);
		Assert.Equal(2000, club.m_listMail[0].m_iItemCount);
		Assert.Equal(5000, club.m_listMail[1].m_iItemCount);
		Assert.Equal(GameWorld.MISSION_MAIL, club.m_listMail[2].m_szTitle);
	}

	// an unfinished mission, one claimed before and a later step of a series are refused with their codes;
	// a new day starts the daily missions again
	[Fact]
	public void UnfinishedOrClaimedMissionIsRefused()
	{
		GameWorld.Club club;
		string szScript = OpenMissions("Idlers", out club);
		lock (World)
		{
			World.AddMission(club, 1002, 1);
			World.AddMission(club, 1001, 2);
			club.m_iLevel = 10;
		}
		string szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), szScript + "send ILSPanelMission OnClickReward 1001\nwait 2\n"
			+ "send ILSPanelMission OnClickReward 1002\nwait 2\nsend ILSPanelMission OnClickReward 1002\nwait 2\n"
			+ "send ILSPanelMission OnClickTab 1\nwait 2\nsend ILSPanelMission OnClickReward 2201\nwait 2\n");
		// ResultNumber 2 is sent both for 1001 unfinished and for 2201 while 2200 is unclaimed.
		// 1002 gets 0 the first time and 1 the second, so only one mail is sent.
		Assert.Contains("MissionDailyComplete => szRevMessage: {\"Message\":64000000,\"ResultNumber\":2,", szOut);
		Assert.Contains("MissionDailyComplete => szRevMessage: {\"Message\":64000000,\"ResultNumber\":0,", szOut);
		Assert.Contains("MissionDailyComplete => szRevMessage: {\"Message\":64000000,\"ResultNumber\":1,", szOut);
		Assert.Contains("MissionComplete => szRevMessage: {\"Message\":66000000,\"ResultNumber\":2,", szOut);
		Assert.Single(club.m_listMail);

		lock (World)
		{
			// Moving m_dtMission back a day clears daily counts and claims, while the achievement
			// keeps its count of 10.
			club.m_dtMission = GameWorld.Now().AddDays(-1);
			Assert.Equal(0, World.MissionCount(club, 1001));
			Assert.Equal(0, World.MissionDone(club, 1002));
			Assert.Equal(10, World.MissionCount(club, 2201));
		}
	}
}
