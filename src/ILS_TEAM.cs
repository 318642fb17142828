// Team size of the engine: 11 starters and 7 substitutes
public struct ILS_TEAM
{
    /// <summary>
    /// 11 starters plus 7 substitutes; ILS_PLAYER.iIndex runs 0 to 17.
    /// </summary>
    public const int PLAYER_COUNT = 18;
}
