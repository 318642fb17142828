using System.Runtime.InteropServices;
using UnityEngine;

// Ball of the match, filled by the engine (ILSLiveMarshalling.Interface_GetBallData)
[StructLayout(LayoutKind.Sequential)]
public struct sBallData
{
    public Vector3 kPos;
    public Vector3 kVal;        // spin of this frame (euler degrees), summed by ILSLiveBall
}
