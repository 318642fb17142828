using System;
using System.Runtime.InteropServices;

// One player handed to the engine (Interface_SetPRData), in squad order
[Serializable]
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct ILS_PLAYER
{
    /// <summary>
    /// Field order and Pack = 1 set the layout the engine reads, so inserting or reordering fields
    /// shifts every later value.
    /// </summary>
    public int iIndex;          // 0~17 in the team
    public int iPlayerID;       // CPlayer param[0]
    public int iLicenseID;      // CPlayer param[3]
    public int iFormation;      // eILSFormation slot: 0 GK, 1~25 field, 26~32 bench
    public int iPosition;       // eILSPosition
    public int iLevel;
    public int iHeight;
    public int iWeight;

    // match stats, condition applied
    public float fAttack;
    public float fDefense;
    public float fDribble;
    public float fPass;
    public float fStr;
    public float fTech;
    public float fTeam;
    public float fGoalKeeper;
}
