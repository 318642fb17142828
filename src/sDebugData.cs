using System.Runtime.InteropServices;

// Debug output of the engine (Interface_GetDebugData); the client reads none of it
[StructLayout(LayoutKind.Sequential)]
public struct sDebugData
{
}
