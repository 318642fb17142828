// Everything the engine gets of one team (ILSLiveManager.UpdateTeamData)
public struct STRUCT_TEAM
{
    public ILS_CLUB kClub;

    public ILS_TACTICS kTactics;

    public ILS_PLAYER[] krgPlayerList;

    public void Initialize()
    {
        // A new club, reset tactics and PLAYER_COUNT default-valued player slots.
        kClub = new ILS_CLUB();
        kTactics.Initialize();
        krgPlayerList = new ILS_PLAYER[ILS_TEAM.PLAYER_COUNT];
    }
}
