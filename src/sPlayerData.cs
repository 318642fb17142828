using System.Runtime.InteropServices;
using UnityEngine;

// One player of the match (index 0~35), filled by the engine (Interface_GetPRData / Interface_GetPRDataFinal)
[StructLayout(LayoutKind.Sequential)]
public struct sPlayerData
{
	/// <summary>
	/// Sequential layout: field order and sizes must match the engine's struct, so reorder nothing.
	/// </summary>
	public Vector3			kPos;
	public Quaternion		kQuternion;
	public Vector3			kTargetPos;
	public eAnimStateType	eAnimState;
	public eAnimMoveType	eAnimMove;
	public int				playerPoint;	// match rating (final data)
}
