/*
 * Keeps live-match player state behind a 36-entry slot map and nine role slots. Initialize must
 * run first: it creates missing containers, resets the map to identity, empties listMyPlayer and
 * loads role IDs from club info. The setters write through the map, SwapPlayer rearranges it, and
 * MakeRolePlayerID pairs roles with license IDs.
 */
using System;
using System.Collections.Generic;

public class cLiveInfoSaved {

    public List<ILSLivePlayer> allPlayerModel;
    public int[] allPlayerIndex;
    public List<CPlayer> listMyPlayer;
    public int[] m_MyRoleID;
    public int[] m_MyRoleLicenseID;

    public cLiveInfoSaved() {
    }

    public void Initialize() {
        if (allPlayerModel == null) {
            allPlayerModel = new List<ILSLivePlayer>();
        }

        if (allPlayerIndex == null) {
            allPlayerIndex = new int[36];
        }

        // Resets a reused array too, discarding earlier swaps.
        for (int i = 0; i < 36; i++) {
            allPlayerIndex[i] = i;
        }
        
        if (listMyPlayer == null) {
            listMyPlayer = new List<CPlayer>();
        }
        listMyPlayer.Clear();

        if (m_MyRoleID == null) {
            m_MyRoleID = new int[9];
        }

        if (m_MyRoleLicenseID == null) {
            m_MyRoleLicenseID = new int[9];
        }

        for (int i = 0; i < 9; i++) {
            // Role i reads club param 37+i, so params 37 to 45 fill the nine roles.
            m_MyRoleID[i] = Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo.param[37 + i]);
        }
        
    }

    /// <summary>
    /// A role whose ID equals a player's param[0] takes the license ID at that player's list
    /// position; unmatched roles keep their old value.
    /// </summary>
    public void MakeRolePlayerID(ref STRUCT_TEAM pkTeamData) {
        for (int i = 0; i < listMyPlayer.Count; i++) {
            CPlayer player = listMyPlayer[i];
            for (int j = 0; j < 9; j++) {
                if (m_MyRoleID[j] == Convert.ToInt32(player.param[0])) {
                    m_MyRoleLicenseID[j] = pkTeamData.krgPlayerList[i].iLicenseID;
                }
            }
        }
    }

    public void SetPlayers(int index, CPlayer player) {
        // After SwapPlayer(2,5), index 2 writes the position slot 5 held.
        int playerIndex = allPlayerIndex[index];
        listMyPlayer[playerIndex] = player;
    }

    public void SetPlayersMode(int index, ILSLivePlayer player) {
        int playerIndex = allPlayerIndex[index];
        allPlayerModel[playerIndex] = player;
    }

    public void SwapPlayer(int src, int dest) {
        /*
         * src: 현재 플레이어의 번호
         * dest: 변경하려는 번호
         */
        int temp = allPlayerIndex[src];
        int temp2 = allPlayerIndex[dest];

        // Only map entries move; stored players stay put.
        allPlayerIndex[src] = temp2;
        allPlayerIndex[dest] = temp;
    }

}
