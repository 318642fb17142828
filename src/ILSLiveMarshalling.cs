/*
 * Defines tactics structs for a native match simulation and declares its entry points. The structs
 * use sequential layout with one-byte packing to match the native side's layout. The entry points
 * create, advance (with accumulated time), destroy, set per-team player, club and tactics data,
 * and read back player, ball, game-state and debug data. ILSLivePlayer reads each player's data
 * through Interface_GetPRData.
 */
using System;
using System.Runtime.InteropServices;

[Serializable]
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct STRUCT_PLAYER_INSTRUCTION
{
    public STRUCT_POSITION kPosition;

    public STRUCT_POSITION kOverlap;

    /// <summary>
    /// Marshalled inline as exactly 18 ints. Initialize allocates an array of that length.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
    public int[] byrgPersonalInstruction;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    public int[] byrgPersonalSetPiece;

    public int unique;

    /// <summary>
    /// A default struct leaves both array fields null. Initialize allocates them at their declared
    /// sizes and sets unique to -1, and should be called before the struct is marshalled.
    /// </summary>
    public void Initialize()
    {
        unique = -1;
        byrgPersonalInstruction = new int[18];
        byrgPersonalSetPiece = new int[6];
    }
}

[Serializable]
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct STRUCT_SET_PIECE
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    public int[] irgTeamSetpiece;

    public int iCaptain;

    public int iPlayMaker;

    public int iTargeter;

    public int iThrowerLeft;

    public int iThrowerRight;

    public int iCornerKickerLeft;

    public int iCornerKickerRight;

    public int iFreeKickerLeft;

    public int iFreeKickerRight;

    /// <summary>
    /// Only the array is allocated here. The role fields keep their default of 0.
    /// </summary>
    public void Initialize()
    {
        irgTeamSetpiece = new int[6];
    }
};

[Serializable]
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct ILS_TACTICS
{
    public int iAttackStyle;
    public int iDefenseStyle;

    public STRUCT_SET_PIECE kSetPiece;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
    public STRUCT_PLAYER_INSTRUCTION[] krgPlayer;

    /// <summary>
    /// Also sets kSetPiece's array, so every nested array matches its SizeConst.
    /// </summary>
    public void Initialize()
    {
        krgPlayer = new STRUCT_PLAYER_INSTRUCTION[18];
        for (int iIdx = 0; iIdx < 18; ++iIdx)
        {
            // Indexing an array of structs gives a reference to the element, so Initialize changes
            // the stored entry, not a copy.
            krgPlayer[iIdx].Initialize();
        }
        kSetPiece.Initialize();
    }
};

public class ILSLiveMarshalling
{
    [DllImport("DreamSquad")]
    public static extern bool Interface_CreateFootballGame();

	[DllImport("DreamSquad")]
    public static extern void Interface_UpdateFootballGame(float fAccumTime);

	[DllImport("DreamSquad")]
    public static extern void Interface_DestroyFootballGame();

	[DllImport("DreamSquad")]
    public static extern void Interface_SetPRData(int iTeam, ILS_PLAYER kData);

	[DllImport("DreamSquad")]
    public static extern void Interface_SetClubData(int iTeam, ILS_CLUB kData);

	/// <summary>
	/// The tactics struct is passed by value, so the native side receives all 18 player entries
	/// inline.
	/// </summary>
	[DllImport("DreamSquad")]
    public static extern void Interface_SetArticlesData(int iTeam, ILS_TACTICS kData);

	[DllImport("DreamSquad")]
    public static extern void Interface_SetPlayerSwap(int inPlayer, int outPlayer);

	[DllImport("DreamSquad")]
    public static extern void Interface_ArticlesDataChange(int team, ILS_TACTICS kData);

	[DllImport("DreamSquad")]
    public static extern void Interface_SetStatDataByType(int iTeam, int iType);

	/// <summary>
	/// kRet is passed by ref, so the native side writes straight into the caller's struct.
	/// </summary>
	[DllImport("DreamSquad")]
    public static extern void Interface_GetPRData(int nIndex, ref sPlayerData kRet );

	[DllImport("DreamSquad")]
    public static extern void Interface_GetPRDataFinal(int nIndex, ref sPlayerData kRet );

	[DllImport("DreamSquad")]
    public static extern void Interface_GetBallData(ref sBallData kRet);

	[DllImport("DreamSquad")]
    public static extern void Interface_GetGameStateData(ref sGameState pData);

	[DllImport("DreamSquad")]
	public static extern void Interface_GetDebugData(ref sDebugData pData);
}
