using System;
using System.Runtime.InteropServices;

// Cell of the formation grid (ILSLiveTeam.m_iFormationCoordinates): byX eFmtHorizon, byY eFmtVertical
[Serializable]
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct STRUCT_POSITION
{
    /// <summary>
    /// Sequential with Pack 1: byX then byY, 8 bytes, no padding.
    /// </summary>
    public int byX;
    public int byY;
}
