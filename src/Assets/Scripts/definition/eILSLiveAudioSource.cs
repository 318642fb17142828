/// <summary>
/// Sound slots numbered 0 to 7 by declaration order, so Count equals 8.
/// </summary>
public enum eILSLiveAudioSource
{

    WhistleShot,
    WhistleLong,
    WhistleTwo,
    CrowdBG1_Shot,
    CrowdBG2_Long,
    CrowdGoal,
    CrowdJeer,
    CrowdBG2_Long_Clone,

    Count,

}
