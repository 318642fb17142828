/*
 * Tests of the club panel that drive the game client through text scripts, run by the shared
 * ServerFixture, and check both the dumped screen text and the server world's club state. Each
 * test makes a new data folder and reaches Home with a new account. Later runs reuse that folder
 * and log in again with Login(..., false), often after the test has changed the club directly in
 * the world. Each test uses its own account and club names, since one fixture server serves the
 * whole class.
 */
using System;
using Xunit;

// club management: ILSPanelClub's tabs (my info, history, inventory, collection) against the server stand-in
public class ClubTests : IClassFixture<ServerFixture>
{
	/// <summary>
	/// Opens the club panel from the menu and waits for it to load, so later script lines find its
	/// controls.
	/// </summary>
	const string CLUB_INFO = "send m_ctrlMenu OnClickClubInfo\nwait 2\n";
	const string PANEL = "ILSDataManager/ILSPanelManager/ILSPanelClub/";
	/// <summary>
	/// Path to the first social building slot, used by the upgrade test to read its level, timer
	/// and proceeds labels.
	/// </summary>
	const string SOCIAL1 = PANEL + "m_ctrlMyInfo/m_ctrlFieldUpgrade/m_grid/Slot1/ptCardPos/Social/";

	ServerFixture m_fixture;

	public ClubTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	/// <summary>
	/// The club objects returned here are the server's live ones, so changing their fields changes
	/// what the next run sees.
	/// </summary>
	GameWorld World { get { return m_fixture.m_server.World; } }

	// the job: the profile changes (introduction, emblem, uniform), a card goes into the collection, and a new
	// start shows the kept profile, the season history and the items of the world
	[Fact]
	public void ProfileHistoryInventoryAndCollection()
	{
		string szData = ServerFixture.NewDataPath();
		string szOut = m_fixture.RunGame(szData, ServerFixture.Home("cm1", "Owls") + CLUB_INFO
			+ "type m_inpIntroduce Hello\nsend m_ctrlMyInfo OnClickClubIntroduce\nwait 2\n"
			+ "send m_ctrlMyInfo OnClickEmblemEdit\nwait 1\nsend ILSCtrlPopupEmblem OnClickEmblemPart2 3\nsend ILSCtrlPopupEmblem OnClickApply\nwait 2\n"
			+ "send m_ctrlMyInfo OnClickUniformEdit\nwait 1\nsend ILSCtrlPopupUniform OnClickUniformSets1 803\nsend ILSCtrlPopupUniform OnClickApply\nwait 2\nshow\n"
			+ "send ILSPanelClub OnClickTab 3\nwait 2\nsend m_ctrlIllust OnChangeSort1\nwait 1\nsend m_ctrlIllust OnClickCard 1\nwait 2\nshow\n"
			+ "send m_ctrlIllust/m_ctrlViewRegister/m_grid/0 OnClickRegister 1\nwait 2\nshow\n");
		Assert.Contains("panel ClubManage", szOut);
		Assert.Contains(PANEL + "m_ctrlMyInfo/m_lblClubName = Owls", szOut);
		Assert.Contains(PANEL + "m_ctrlMyInfo/m_lblClubLevel = [030303]Lv.[-]1", szOut);
		Assert.Contains(PANEL + "m_ctrlMyInfo/m_inpIntroduce = Hello", szOut);
		Assert.Contains(PANEL + "m_ctrlIllust/m_ctrlViewRegister/m_grid/0/m_lblTitle = Honor points : 100 HP", szOut);
		Assert.Contains(PANEL + "m_ctrlIllust/m_lblCount = 17/24", szOut);
		// Any label in these screens still showing _empty fails the test, which catches a field
		// that was never filled.
		Assert.DoesNotMatch("(ILSPanelClub|ILSCtrlPopupEmblem|ILSCtrlPopupUniform)/[^\n]*= _empty", szOut);

		GameWorld.Club club = World.FindClub("Owls");
		Assert.Equal("Hello", club.m_szIntroduce);
		// The chosen emblem part sits in two decimal digits of m_iEmblem; an emblem of 30000 gives
		// 30000 / 10000 = 3 and 3 % 100 = 3.
		Assert.Equal(3, club.m_iEmblem / 10000 % 100);
		// The uniform set is kept above the millions, so 803000000 / 1000000 = 803.
		Assert.Equal(803, club.m_iUniform / 1000000);
		Assert.Equal(1, club.m_mapCollection[1]);
		// The registered card (license 10001) has left the squad, and its honor points reward
		// waits in the mail.
		Assert.Null(club.m_listPlayer.Find(p => p.m_iLicense == 10001));
		Assert.Contains(club.m_listMail, m => m.m_iItemID == GameWorld.ITEM_HP && m.m_iItemCount == 100);

		// a season ended, items came in
		club.m_listDreamLeagueSeason.Add(new string[] { "2026", "49", "1", "2", "4", "1", "2", "3" });
		club.m_listWorldRankingSeason.Add(new string[] { "2026", "48", "1150", "5", "0", "1", "12" });
		// Item 102 shows in the inventory grid under its own ID, as the assertions below expect.
		World.Give(club, 102, 3);
		// The second start logs in on the same folder and reads the history rows added above.
		szOut = m_fixture.RunGame(szData, ServerFixture.Login("cm1", false) + CLUB_INFO + "show\nsend ILSPanelClub OnClickTab 1\nwait 2\nshow\n"
			+ "send m_ctrlHistory OnClickHitoryTab 0\nsend m_ctrlHistory OnClickHitoryTab 1\nwait 2\nshow\nsend ILSPanelClub OnClickTab 2\nwait 2\nshow\n");
		Assert.Contains(PANEL + "m_ctrlMyInfo/m_inpIntroduce = Hello", szOut);
		Assert.Contains(PANEL + "m_ctrlHistory/m_ctrlViewHistory/m_grid/0/m_lblLabels0 = 2026 year 49 season", szOut);
		Assert.Contains(PANEL + "m_ctrlHistory/m_ctrlViewHistory/m_grid/0/m_lblLabels4 = Rank 3", szOut);
		Assert.Contains(PANEL + "m_ctrlHistory/m_ctrlViewHistory/m_grid/0/m_lblDesc = Rookie League Group 2", szOut);
		Assert.Contains(PANEL + "m_ctrlHistory/m_ctrlViewHistory/m_grid/0/m_lblLabels1 = 1150P", szOut);
		Assert.Contains(PANEL + "m_ctrlInven/m_ctrlItemView/m_grid/102/m_lblItemName = Auto match ticket", szOut);
		Assert.Contains(PANEL + "m_ctrlInven/m_ctrlItemView/m_grid/102/m_lblCount = 3 ", szOut);
		Assert.DoesNotMatch("ILSPanelClub/[^\n]*= _empty", szOut);
	}

	// a name change needs the right bought in the shop; a taken name is refused and the right is kept, a free one uses it up
	[Fact]
	public void NameChangeRefusedWhenTakenOrWithoutRight()
	{
		string szData = ServerFixture.NewDataPath();
		m_fixture.RunGame(szData, ServerFixture.Home("cm2", "Hawks") + "send ILSCtrlPopupDailyCheck OnClickExit\nsend m_ctrlContext OnClickShop\nwait 2\n"
			+ "send ILSPanelShop OnClickTab 5\nsend ILSPanelShop OnClickPurchase 40011\nwait 1\nsend ILSCtrlPopupShopDesc OnClickBuy\nwait 2\n");
		GameWorld.Club club = World.FindClub("Hawks");
		// A second account takes the name Ravens, so the first rename in the next run is refused.
		World.CreateClub(World.NewAccount(eILSLogin.Dev, "cm2rival", "pw"), "Ravens", 2);
		Assert.True(club.m_bChangeName);

		const string CHANGE = "send m_ctrlMyInfo OnClickChangeClubName\nwait 1\ntype ILSCtrlPopupChangeClubName/m_inpClubName {0}\n"
			+ "send ILSCtrlPopupChangeClubName OnClickApply\nwait 2\nshow\n";
		string szOut = m_fixture.RunGame(szData, ServerFixture.Login("cm2", false) + CLUB_INFO + string.Format(CHANGE, "Ravens"));
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = This name is already taken.", szOut);
		Assert.Equal("Hawks", club.m_szName);
		Assert.True(club.m_bChangeName);

		// Two renames in one run: Falcons uses up the right, so Kites cannot go through and the
		// club keeps Falcons.
		szOut = m_fixture.RunGame(szData, ServerFixture.Login("cm2", false) + CLUB_INFO + string.Format(CHANGE, "Falcons") + string.Format(CHANGE, "Kites"));
		Assert.Contains(PANEL + "m_ctrlMyInfo/m_lblClubName = Falcons", szOut);
		Assert.Contains("\"Message\":60000", szOut);
		Assert.Equal("Falcons", club.m_szName);
		Assert.False(club.m_bChangeName);
	}

	// an upgrade costs the Social table's SP and can't be finished before its time; finished, the building pays its
	// proceeds each day with MyClubState
	[Fact]
	public void SocialUpgradeFinishesOnTheServerClock()
	{
		string szData = ServerFixture.NewDataPath();
		string szOut = m_fixture.RunGame(szData, ServerFixture.Home("cm3", "Crows") + CLUB_INFO
			+ "send m_ctrlMyInfo OnClickSocialUpgrade 1\nwait 1\nshow\nsend ILSCtrlPopupSocialDesc OnClickUpgrade\nwait 2\n"
			+ "send m_ctrlMyInfo OnClickSocialUpgradeComplete 1\nwait 2\nshow\n");
		Assert.Contains("ILSCtrlPopupSocialDesc/m_lblContent3 = 1,000 SP", szOut);
		// The prefix matches any time from 0:09:50 to 0:09:59, which leaves a few seconds for the
		// script to run.
		Assert.Contains(SOCIAL1 + "m_lblUpgradeWaiting = Upgrading\\n0:09:5", szOut);
		Assert.Contains("\"Message\":46000000,\"ResultNumber\":1", szOut);
		GameWorld.Club club = World.FindClub("Crows");
		// The early completion is refused, so the level stays 0 while the SP has already been
		// paid.
		Assert.Equal(0, club.m_arrSocial[0]);
		Assert.Equal(ServerFixture.HOME_SP - 1000, club.m_iSP);

		// the upgrade's time is over; the stadium (level 1) has earned a day
		club.m_arrSocialEnd[0] = GameWorld.Now().AddSeconds(-1);
		club.m_arrSocial[1] = 1;
		// Set a day and a minute back, so exactly one day's proceeds are due at the next login.
		club.m_dtProceeds = GameWorld.Now().AddDays(-1).AddMinutes(-1);
		szOut = m_fixture.RunGame(szData, ServerFixture.Login("cm3", false) + CLUB_INFO + "send m_ctrlMyInfo OnClickSocialUpgradeComplete 1\nwait 2\nshow\n");
		Assert.Contains(SOCIAL1 + "m_lblLevel = [030303]Lv.[-]1", szOut);
		Assert.Contains(SOCIAL1 + "m_lblAddmoney = +100 SP a day", szOut);
		Assert.Equal(1, club.m_arrSocial[0]);
		// The 1000 SP for the upgrade are spent, and the level 1 stadium adds 100 SP for one day.
		Assert.Equal(ServerFixture.HOME_SP - 1000 + 100, club.m_iSP);
	}
}
