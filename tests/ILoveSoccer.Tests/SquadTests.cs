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

	// J4: swap two players by dragging, move one to an empty slot, change the tactics, add a saved squad, leave
	// with the changes and save; the world keeps the line-up, and a new start shows it and the saved squads
	[Fact]
	public void SquadMovesTacticsAndSavedSquadsAreKept()
	{
		string szData = ServerFixture.NewDataPath();
		string szOut = m_fixture.RunGame(szData, ServerFixture.Home("squad1", "Squaders") + "key Escape\nsend m_ctrlMenu OnClickSquad\nwait 2\n"
			+ "send " + FIELD + "1/m_trmCardPos/2 OnActivateCheckMark\nsend ILSPanelSquad OnClickCard\n"
			+ "send " + FIELD + "2/m_trmCardPos/3 OnActivateCheckMark\nsend ILSPanelSquad OnSwapCard\n"
			+ "send " + FIELD + "4/m_trmCardPos/4 OnActivateCheckMark\nsend ILSPanelSquad OnClickCard\n"
			+ "send " + FIELD + "3 OnActivateCheckMark\nsend ILSPanelSquad OnMoveField\n"
			+ "send " + FIELD + "3/m_trmCardPos/4 OnActivateCheckMark\nsend ILSPanelSquad OnClickCard\nsend ILSPanelSquad OnClickDetailView\nwait 1\nshow\n"
			+ "send ILSPanelSquad OnClickTactics\nsend ILSPanelSquad OnClickStrategyAttack 4\nsend ILSPanelSquad OnClickStrategyDefense 0\n"
			+ "send ILSPanelSquad OnClickEditComplete 1\n"
			+ "send ILSPanelSquad OnClickSquadSelect 0\nsend ILSCtrlPopupSquadList OnClickAdd\nsend ILSCtrlPopupSquadList OnClickSquadList 0\n"
			+ "send ILSCtrlPopupSquadList OnClickSelect\nwait 1\nkey Escape\nwait 1\nshow\nsend ILSCtrlPopupMsg OnClickOK\nwait 2\nshow\n");
		Assert.Contains("ILSCtrlPopupDetail/m_inpName = Lukas Muller", szOut);
		Assert.Contains("ILSCtrlPopupMsg/m_lblContent0 = Save the squad?", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = Saved.", szOut);
		Assert.True(szOut.LastIndexOf("panel Home") > szOut.IndexOf("Save the squad?"));

		GameWorld.Club club = m_fixture.m_server.World.FindClub("Squaders");
		Assert.Equal(1, GameWorld.FindPlayer(club, 3).m_iFormation);
		Assert.Equal(2, GameWorld.FindPlayer(club, 2).m_iFormation);
		Assert.Equal(3, GameWorld.FindPlayer(club, 4).m_iFormation);
		Assert.Equal(4, club.m_iAttack);
		Assert.Equal(0, club.m_iDefense);

		szOut = m_fixture.RunGame(szData, "wait 1\nsend ILSPanelLogin OnClickLogin\nwait 1\ntype m_inpAccountDev squad1\ntype m_inpPasswordDev pw\n"
			+ "send ILSPanelLogin OnClickLogin\nwait 3\nsend m_ctrlMenu OnClickSquad\nwait 2\nsend ILSPanelSquad OnClickSquadSelect 0\nwait 1\nshow\n");
		Assert.Contains(FIELD + "1/m_trmCardPos/3/m_lblName = Pablo Garcia", szOut);
		Assert.Contains(FIELD + "3/m_trmCardPos/4/m_lblName = Lukas Muller", szOut);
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
		Assert.True(world.SaveSquad(club, arrID, arrSlot, 1, 3, arrRole));
		Assert.Equal(3, club.m_iDefense);

		// the goalkeeper (slot 0) and a field player (slot 1) change places
		int[] arrSwap = (int[])arrSlot.Clone();
		arrSwap[Array.IndexOf(arrSlot, 0)] = 1;
		arrSwap[Array.IndexOf(arrSlot, 1)] = 0;
		Assert.Throws<FormatException>(() => world.SaveSquad(club, arrID, arrSwap, 1, 3, arrRole));
		// a substitute moved to an empty field slot makes twelve on the field
		int[] arrTwelve = (int[])arrSlot.Clone();
		arrTwelve[Array.IndexOf(arrSlot, (int)eILSFormation.Sub1)] = 3;
		Assert.Throws<FormatException>(() => world.SaveSquad(club, arrID, arrTwelve, 1, 3, arrRole));
		int[] arrOut = (int[])arrRole.Clone();
		arrOut[0] = 9999;
		Assert.Throws<FormatException>(() => world.SaveSquad(club, arrID, arrSlot, 1, 3, arrOut));

		club.m_listPlayer[5].m_iFormation = (int)eILSFormation.TrainingCamp;
		Assert.False(world.SaveSquad(club, arrID, arrSlot, 2, 2, arrRole));
		Assert.Equal(3, club.m_iDefense);
	}
}
