using System.Runtime.InteropServices;

// State of the match, filled by the engine (ILSLiveMarshalling.Interface_GetGameStateData).
// Team arrays as the screens read them: [1] my team (engine team 0, players 0~17), [0] the opponent.
[StructLayout(LayoutKind.Sequential)]
public struct sGameState
{
	/// <summary>
	/// Sequential layout copies the engine's struct field by field, so order and types here must
	/// match it exactly.
	/// </summary>
	public ePlayState		ePlayMode;
	public int				iMin;
	public int				iSec;
	public int				bSecondHalf;		// 0: first half
	/// <summary>
	/// 36 players in all: my team 0~17 and the opponent 18~35.
	/// </summary>
	public int				iBallPlayer;		// player index (0~35) on the ball, -1: none
	public int				mainPlayerIndex;	// player index of the event (scorer...)
	public int				assistPlayerIndex;	// -1: none
	public int				iCelemonyType;		// 0: goal celebration
	public eNotiFoulKind	eFoulType;

	/// <summary>
	/// Each stat is two ints inline, one per team, not a pointer; SizeConst must stay 2 to match
	/// the engine.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public int[] iScore;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public int[] iShootCount;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public int[] iShootOnTarget;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public int[] iFoulCount;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public int[] iPassAll;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public int[] iPassSuccess;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public int[] iPassRate;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public int[] iPossetion;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public int[] iCornerKicks;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public int[] iFreeKicks;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public int[] iPenaltyKicks;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public int[] iTacklesAll;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public int[] iTacklesSuccess;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public int[] iTacklesRate;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public int[] iIntercepting;
}
