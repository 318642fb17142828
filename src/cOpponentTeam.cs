using System.Collections.Generic;

// The opponent of the live match: set by the match panels and ILSLiveManager.SetLiveMode
public class cOpponentTeam
{
    /// <summary>
    /// Starts at None (-1) and stays there until a match panel or SetLiveMode sets the type.
    /// </summary>
    public eILSMatchType eMatchType = eILSMatchType.None;
    public int iClubID = 0;
    public int iLevel = 0;
    public int iCondition = 0;
    public int iEmblem = 0;
    public string szName = string.Empty;
    public bool isAI = false;               // challenge against an AI team
    public bool isAMatchEvent = false;      // event national team (stats by my club level)
    public List<CPlayer> listPlayer = new List<CPlayer>();
    public CMatchAddStatsList cAddStatsList = null;
    public CClubInfo cClubInfo = null;
}
