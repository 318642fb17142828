using System;
using Xunit;

public class SquadTests : IClassFixture<ServerFixture>
{
	const string FIELD = "ILSPanelSquad/m_ctrlField/m_grid/";

	ServerFixture m_fixture;

	public SquadTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	// the start of a club made in the world: its account logs in (the first start's popups when bFirst) and opens the squad
	static string Login(string szAccount, bool bFirst)
	{
		return ServerFixture.Login(szAccount, bFirst) + "send m_ctrlMenu OnClickSquad\nwait 2\n";
	}

	static string Card(GameWorld.Club club, int iSlot)
	{
		// Called while the script is built, so it names the card in the slot before any move the
		// script makes.
		return FIELD + iSlot + "/m_trmCardPos/" + club.m_listPlayer.Find(p => p.m_iFormation == iSlot).m_iID;
	}

	// swap two players by dragging, move one to an empty slot, change the tactics, add a saved squad, leave
	// with the changes and save; the world keeps the line-up, and a new start shows it and the saved squads
	[Fact]
	public void SquadMovesTacticsAndSavedSquadsAreKept()
	{
		GameWorld world = m_fixture.m_server.World;
		// Made in the world before the game starts, so the first start logs in to this club.
		GameWorld.Club club = world.CreateClub(world.NewAccount(eILSLogin.Dev, "squad1", "pw"), "Squaders", 2);
		GameWorld.Player p1 = club.m_listPlayer.Find(p => p.m_iFormation == 1), p2 = club.m_listPlayer.Find(p => p.m_iFormation == 2);
		GameWorld.Player p4 = club.m_listPlayer.Find(p => p.m_iFormation == 4);
		string szData = ServerFixture.NewDataPath();
		// A check mark and OnClickCard select a card; a second mark with OnSwapCard swaps slots 1
		// and 2, with OnMoveField it moves the card to an empty slot.
		string szOut = m_fixture.RunGame(szData, Login("squad1", true)
			+ "send " + Card(club, 1) + " OnActivateCheckMark\nsend ILSPanelSquad OnClickCard\n"
			+ "send " + Card(club, 2) + " OnActivateCheckMark\nsend ILSPanelSquad OnSwapCard\n"
			+ "send " + Card(club, 4) + " OnActivateCheckMark\nsend ILSPanelSquad OnClickCard\n"
			+ "send " + FIELD + "3 OnActivateCheckMark\nsend ILSPanelSquad OnMoveField\n"
			+ "send " + FIELD + "3/m_trmCardPos/" + p4.m_iID + " OnActivateCheckMark\nsend ILSPanelSquad OnClickCard\nsend ILSPanelSquad OnClickDetailView\nwait 1\nshow\n"
			+ "send ILSPanelSquad OnClickTactics\nsend ILSPanelSquad OnClickStrategyAttack 4\nsend ILSPanelSquad OnClickStrategyDefense 0\n"
			+ "send ILSPanelSquad OnClickEditComplete 1\n"
			+ "send ILSPanelSquad OnClickSquadSelect 0\nsend ILSCtrlPopupSquadList OnClickAdd\nsend ILSCtrlPopupSquadList OnClickSquadList 0\n"
			+ "send ILSCtrlPopupSquadList OnClickSelect\nwait 1\nsend ILSCtrlBackButton OnClickBack\nwait 1\nshow\nsend ILSCtrlPopupMsg OnClickOK\nwait 2\nshow\n");
		Assert.Contains("ILSCtrlPopupDetail/m_inpName = Lukas Muller", szOut);
		Assert.Contains("ILSCtrlPopupMsg/m_lblContent0 = Save the squad?", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = Saved.", szOut);
		// Home comes after the save prompt, so the back button waited for the confirmed save.
		Assert.True(szOut.LastIndexOf("panel Home") > szOut.IndexOf("Save the squad?"));

		Assert.Equal(2, p1.m_iFormation);
		Assert.Equal(1, p2.m_iFormation);
		Assert.Equal(3, p4.m_iFormation);
		Assert.Equal(4, club.m_iAttack);
		Assert.Equal(0, club.m_iDefense);

		// The same data folder, so this start skips the sign-up popups.
		szOut = m_fixture.RunGame(szData, Login("squad1", false) + "send ILSPanelSquad OnClickSquadSelect 0\nwait 1\nshow\n");
		Assert.Contains(FIELD + "1/m_trmCardPos/" + p2.m_iID + "/m_lblName = Pablo Garcia", szOut);
		Assert.Contains(FIELD + "3/m_trmCardPos/" + p4.m_iID + "/m_lblName = Lukas Muller", szOut);
		// The added squad is the list's second row, named 2.
		Assert.Contains("ILSCtrlPopupSquadList/m_ctrlView/m_grid/1/m_lblName = 2", szOut);
	}

	// the line-up keeps the formation's limits: eleven starters with a goalkeeper in goal and no card in the
	// training camp; a taker of set pieces is one of the squad
	[Fact]
	public void SaveSquadKeepsFormationLimits()
	{
		GameWorld world = m_fixture.m_server.World;
		GameWorld.Club club = world.CreateClub(world.NewAccount(eILSLogin.Dev, "squad2", "pw"), "Limits", 2);
		int[] arrID = new int[GameWorld.SQUAD_SIZE], arrSlot = new int[GameWorld.SQUAD_SIZE];
		for (int i = 0; i < arrID.Length; i++)
		{
			arrID[i] = club.m_listPlayer[i].m_iID;
			arrSlot[i] = club.m_listPlayer[i].m_iFormation;
		}
		int[] arrRole = (int[])club.m_arrRole.Clone();
		// The line-up as the world holds it saves, with attack 1 and defense 3.
		Assert.True(world.SaveSquad(club, arrID, arrSlot, 1, 3, arrRole));
		Assert.Equal(3, club.m_iDefense);

		// the goalkeeper (slot 0) and a field player (slot 1) change places
		int[] arrSwap = (int[])arrSlot.Clone();
		// Slots are swapped by their place in the arrays: the goalkeeper goes to slot 1, the
		// player in slot 1 to goal.
		arrSwap[Array.IndexOf(arrSlot, 0)] = 1;
		arrSwap[Array.IndexOf(arrSlot, 1)] = 0;
		// A line-up breaking the limits throws rather than returning false.
		Assert.Throws<FormatException>(() => world.SaveSquad(club, arrID, arrSwap, 1, 3, arrRole));
		// a substitute moved to an empty field slot makes twelve on the field
		int[] arrTwelve = (int[])arrSlot.Clone();
		arrTwelve[Array.IndexOf(arrSlot, (int)eILSFormation.Sub1)] = 3;
		Assert.Throws<FormatException>(() => world.SaveSquad(club, arrID, arrTwelve, 1, 3, arrRole));
		int[] arrOut = (int[])arrRole.Clone();
		// A set-piece role given to an ID outside the squad.
		arrOut[0] = 9999;
		Assert.Throws<FormatException>(() => world.SaveSquad(club, arrID, arrSlot, 1, 3, arrOut));

		// A card in the training camp makes the save return false and change nothing, so the
		// defense stays 3.
		club.m_listPlayer[5].m_iFormation = (int)eILSFormation.TrainingCamp;
		Assert.False(world.SaveSquad(club, arrID, arrSlot, 2, 2, arrRole));
		Assert.Equal(3, club.m_iDefense);
	}

	// a reserve card of the list replaces a starter (its swap button, then the confirm popup) and the saved line-up
	// takes it in; a second card of a player already in the line-up is offered only that player's place
	[Fact]
	public void ReserveCardReplacesStarter()
	{
		GameWorld world = m_fixture.m_server.World;
		GameWorld.Club club = world.CreateClub(world.NewAccount(eILSLogin.Dev, "squad3", "pw"), "Benchers", 2);
		// A second player card, not in the line-up, added to the list.
		GameWorld.Player reserve = world.NewPlayer(10007);
		club.m_listPlayer.Add(reserve);
		GameWorld.Player starter = club.m_listPlayer.Find(p => p.m_iFormation == 4);
		string szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), Login("squad3", true) + "send ILSPanelSquad/m_ctrlView/m_grid/" + reserve.m_iID + " OnActivateCheckMark\nsend ILSPanelSquad OnClickCard\n"
			+ "send " + Card(club, 4) + " OnClickSwap\nwait 1\nshow\nsend ILSCtrlPopupMsg OnClickOK\nwait 1\n"
			+ "send ILSPanelSquad OnClickSaveSquadAll\nwait 2\nshow\n");
		Assert.Contains("ILSCtrlPopupMsg/m_lblContent0 = Swap Marco Rossi and Lukas Muller?", szOut);
		Assert.Contains(FIELD + "4/m_trmCardPos/" + reserve.m_iID + "/m_lblName = Marco Rossi", szOut);
		Assert.Equal(4, reserve.m_iFormation);
		Assert.Equal((int)eILSFormation.Reserve, starter.m_iFormation);
	}
}
