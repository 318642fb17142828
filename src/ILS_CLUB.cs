using System;
using System.Runtime.InteropServices;

// One club handed to the engine (Interface_SetClubData)
[Serializable]
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct ILS_CLUB
{
    /// <summary>
    /// Pack = 1 and field order set the layout the engine reads; do not reorder.
    /// </summary>
    public int iClubID;
    public int iLevel;
    public int iCondition;      // condition bonus/penalty in % (ILSGlobal.CalcConditionPenalty)
    public int iMatchType;      // eILSMatchType
}
