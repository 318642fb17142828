/*
 * Wraps server JSON replies in fixed-length string arrays. Each message class owns one key into a
 * LitJson object and copies that many elements, in order, into param as text. The list classes
 * read the array length under the same key and build one element per entry through the element's
 * index-taking constructor, which reads jData[key][i][k]. Types derived from CDirtyFlag set the
 * flag when data is loaded or changed, so a reader polling GetDirty sees each change once. Default
 * constructors only size param, leaving every slot null until it is filled by hand, for example by
 * CPlayer.SetPlayerData or CCabinet.SetCabinetData.
 */
using LitJson;
/// <summary>
/// Shared base for every single-message type: param holds one message's fields as strings in server
/// order, and the inherited flag marks each load or slot update.
/// </summary>
public class CMessageBase : CDirtyFlag{

    /// <summary>
    /// The length is fixed by whoever allocates it, either a default constructor or SetData.
    /// Callers read slots by position, so the order of the server array gives each slot its
    /// meaning.
    /// </summary>
    public string[] param;

    /// <summary>
    /// Replaces param with a new array of nCount strings read from jData[szIndex][0..nCount-1]. For
    /// example, nCount 2 and ["7","abc"] give {"7","abc"}. A missing key or a shorter array makes
    /// the LitJson indexer throw before SetDirty runs. By then the old array has already been
    /// swapped for the new, partly filled one.
    /// </summary>
    public void SetData(JsonData jData, string szIndex, int nCount) {
        param = new string[nCount];
        for (int i = 0; i < nCount; i++) {
            param[i] = jData[szIndex][i].ToString();
        }
        SetDirty();
    }
    /// <summary>
    /// Same as above for one entry of an array of arrays: slot i comes from
    /// jData[szIndex][nArrayIndex][i]. This lets a list class build entry nArrayIndex without
    /// slicing the JSON.
    /// </summary>
    public void SetData(JsonData jData, string szIndex, int nCount, int nArrayIndex) {
        param = new string[nCount];
        for (int i = 0; i < nCount; i++) {
            param[i] = jData[szIndex][nArrayIndex][i].ToString();
        }
        SetDirty();
    }
    /// <summary>
    /// Refreshes one slot in place from jData[szIndex][nParamIndex] and leaves the other slots as
    /// they were. param must already exist and be longer than nParamIndex, or the write throws.
    /// </summary>
    public void UpdataData(JsonData jData, string szIndex, int nParamIndex) {
        param[nParamIndex] = jData[szIndex][nParamIndex].ToString();

        SetDirty();
    }
    /// <summary>
    /// Single-slot refresh for entry nArrayIndex of an array of arrays, reading
    /// jData[szIndex][nArrayIndex][nParamIndex].
    /// </summary>
    public void UpdataData(JsonData jData, string szIndex, int nArrayIndex, int nParamIndex) {
        param[nParamIndex] = jData[szIndex][nArrayIndex][nParamIndex].ToString();

        SetDirty();
    }
}


/// <summary>
/// Two-field message under the key "Login". Field initializers run before any constructor body, so
/// szIndex is already set when SetData reads it; the same holds for every class below.
/// </summary>
public class CLogin : CMessageBase {
    private string szIndex = "Login";

    /// <summary>
    /// Empty message for filling by hand: both slots exist but are null, and the dirty flag stays
    /// clear.
    /// </summary>
    public CLogin() {
        param = new string[2];
    }
    public CLogin(JsonData jData) {
        SetData(jData, szIndex, 2);
    }
}

/// <summary>
/// Five slots under "WelvatixAccount"; both constructors keep the length at 5.
/// </summary>
public class CWelvatixAccount : CMessageBase {
    private string szIndex = "WelvatixAccount";

    public CWelvatixAccount() {
        param = new string[5];
    }
    public CWelvatixAccount(JsonData jData) {
        SetData(jData, szIndex, 5);
    }
}

/// <summary>
/// Four slots under "CreateClub".
/// </summary>
public class CCreateClub : CMessageBase {
    private string szIndex = "CreateClub";

    public CCreateClub() {
        param = new string[4];
    }
    public CCreateClub(JsonData jData) {
        SetData(jData, szIndex, 4);
    }
}

/// <summary>
/// Four slots under "Daily".
/// </summary>
public class CDaily : CMessageBase {
    private string szIndex = "Daily";

    public CDaily() {
        param = new string[4];
    }
    public CDaily(JsonData jData) {
        SetData(jData, szIndex, 4);
    }
}

/// <summary>
/// Four slots under "WorldRankingNewSeason".
/// </summary>
public class CWorldRankingNewSeason : CMessageBase {
    private string szIndex = "WorldRankingNewSeason";

    public CWorldRankingNewSeason() {
        param = new string[4];
    }
    public CWorldRankingNewSeason(JsonData jData) {
        SetData(jData, szIndex, 4);
    }
}

/// <summary>
/// Five slots under "DreamLeagueNewSeason".
/// </summary>
public class CDreamLeagueNewSeason : CMessageBase {
    private string szIndex = "DreamLeagueNewSeason";

    public CDreamLeagueNewSeason() {
        param = new string[5];
    }
    public CDreamLeagueNewSeason(JsonData jData) {
        SetData(jData, szIndex, 5);
    }
}

/// <summary>
/// Nine slots under "ChallengeNewSeason".
/// </summary>
public class CChallengeNewSeason : CMessageBase {
    private string szIndex = "ChallengeNewSeason";

    public CChallengeNewSeason() {
        param = new string[9];
    }
    public CChallengeNewSeason(JsonData jData) {
        SetData(jData, szIndex, 9);
    }
}

/// <summary>
/// 65 slots read from "ClubInfo", the same count CClub uses for "ClubList".
/// </summary>
public class CClubInfo : CMessageBase {
    private string szIndex = "ClubInfo";

    public CClubInfo() {
        param = new string[65];
    }
    public CClubInfo(JsonData jData) {
        SetData(jData, szIndex, 65);
    }
}

/// <summary>
/// Uses the key "ClubList" in both forms. The key-only constructor reads the first 65 elements of
/// that array directly, while the indexed constructor reads one entry of it as its own 65-element
/// array.
/// </summary>
public class CClub : CMessageBase {
    private string szIndex = "ClubList";

    public CClub() {
        param = new string[65];
    }
    public CClub(JsonData jData) {
        SetData(jData, szIndex, 65);
    }
    public CClub(JsonData jData, int nArrayIndex) {
        SetData(jData, szIndex, 65, nArrayIndex);
    }
}
/// <summary>
/// Builds one CClub per entry of jData["ClubList"]. For example, three entries give nCount 3 and
/// cClub[0..2], each read from its own sub-array. Unlike CPlayerList it has no dirty flag.
/// </summary>
public class CClubList {

    public CClub[] cClub;
    public int nCount;

    private string szIndex = "ClubList";

    /// <summary>
    /// Leaves cClub null and nCount 0.
    /// </summary>
    public CClubList() {

    }
    public CClubList(JsonData jData) {

        nCount = jData[szIndex].Count;
        cClub = new CClub[nCount];
        for (int i = 0; i < nCount; i++) {
            // The local variable shadows the field, which is why the next line writes through
            // this.cClub.
            CClub cClub = new CClub(jData, i);
            this.cClub[i] = cClub;
        }
    }
}

public class CChatClubInfo : CMessageBase {
    private string szIndex = "ChatClubInfo";

    public CChatClubInfo() {
        param = new string[15];
    }
    public CChatClubInfo(JsonData jData) {
        SetData(jData, szIndex, 15);
    }
}
public class CMyClubAlarm : CMessageBase {
    private string szIndex = "MyClubAlarm";

    public CMyClubAlarm() {
        param = new string[12];
    }
    public CMyClubAlarm(JsonData jData) {
        SetData(jData, szIndex, 12);
    }
}

/// <summary>
/// 83-slot player record under "PlayerList". Besides the JSON constructors, it can be filled from a
/// CRecordPlayer or from the local data table; neither of those paths sets the dirty flag.
/// </summary>
public class CPlayer : CMessageBase {
    private string szIndex = "PlayerList";

    public CPlayer() {
        param = new string[83];
    }
    public CPlayer(JsonData jData) {
        SetData(jData, szIndex, 83);
    }
    public CPlayer(JsonData jData, int nArrayIndex) {
        SetData(jData, szIndex, 83, nArrayIndex);
    }
    /// <summary>
    /// Maps the 17 record slots into the 83-slot layout. Record slots 0–5 go to 0–5, 6 to 7, 7 to
    /// 10, 8 to 13, 9 to 14, 10 to 38, 11–13 to 73–75 and 14–16 to 79–81. Every other slot written
    /// here becomes "0". Slot 15 is not written, so it keeps its prior value, which is null on a
    /// CPlayer().
    /// </summary>
    public void SetRecordPlayer(CRecordPlayer cRecordPlayer) {
        // Both arrays must already be sized, as the constructors do: param to 83 and the record to
        // at least 17. Otherwise these writes throw partway through.
        param[0] = cRecordPlayer.param[0];   // DB_ID
        param[1] = cRecordPlayer.param[1];   // iClubID
        param[2] = cRecordPlayer.param[2];   // szClubName
        param[3] = cRecordPlayer.param[3];   // iLicense
        param[4] = cRecordPlayer.param[4];   // iType
        param[5] = cRecordPlayer.param[5];   // iEnchantEffectType

        // string.Format("{0}", 0) yields the text "0".
        param[6] = string.Format("{0}", 0);       // IsInLineup

        param[7] = cRecordPlayer.param[6];   // effectiveValue

        param[8] = string.Format("{0}", 0);       // IsInPureLineup
        param[9] = string.Format("{0}", 0);       // IsTransferListedPlayer

        param[10] = cRecordPlayer.param[7];  // positionMain
        param[11] = string.Format("{0}", 0);      // resPositionType

        param[12] = string.Format("{0}", 0);      // posx
        param[13] = cRecordPlayer.param[8];  // shareOption
        param[14] = cRecordPlayer.param[9];  // xPoint

        param[16] = string.Format("{0}", 0);      // CollectedPoint
        param[17] = string.Format("{0}", 0);      // CancelCollectTime
        param[18] = string.Format("{0}", 0);      // pass_state
        param[19] = string.Format("{0}", 0);      // batch_state
        param[20] = string.Format("{0}", 0);      // batchstep
        param[21] = string.Format("{0}", 0);      // CollectedPointCard
        param[22] = string.Format("{0}", 0);      // CollectedEnchant
        param[23] = string.Format("{0}", 0);      // CollectedPointPotential
        param[24] = string.Format("{0}", 0);      // CollectedLCard
        param[25] = string.Format("{0}", 0);      // SuccessCountForPointCard
        param[26] = string.Format("{0}", 0);      // SuccessCountForPotential
        param[27] = string.Format("{0}", 0);      // SuccessCountForLCard
        param[28] = string.Format("{0}", 0);      // MixingPoint
        param[29] = string.Format("{0}", 0);      // MixingAbility
        param[30] = string.Format("{0}", 0);      // MixingType
        param[31] = string.Format("{0}", 0);      // MixingUse
        param[32] = string.Format("{0}", 0);      // LockState
        param[33] = string.Format("{0}", 0);      // SellingPrice

        param[34] = string.Format("{0}", 0);      // iNo
        param[35] = string.Format("{0}", 0);      // iHeight
        param[36] = string.Format("{0}", 0);      // iWeight
        param[37] = string.Format("{0}", 0);      // iAge
        param[38] = cRecordPlayer.param[10]; // iPosition
        param[39] = string.Format("{0}", 0);      // iRace
        param[40] = string.Format("{0}", 0);      // iAttack
        param[41] = string.Format("{0}", 0);      // iDefense
        param[42] = string.Format("{0}", 0);      // iDribble
        param[43] = string.Format("{0}", 0);      // iPass
        param[44] = string.Format("{0}", 0);      // iStr
        param[45] = string.Format("{0}", 0);      // iTech
        param[46] = string.Format("{0}", 0);      // iTeam
        param[47] = string.Format("{0}", 0);      // iGoalKeeper

        param[48] = string.Format("{0}", 0);      // param.TransferPossibleRoundLeft
        param[49] = string.Format("{0}", 0);      // param.LoanPossibleRoundLeft
        param[50] = string.Format("{0}", 0);      // param.TransferableTeamNation
        param[51] = string.Format("{0}", 0);      // param.TransferAbleMinutesPerRound
        param[52] = string.Format("{0}", 0);      // param.TransferPossibleTrial
        param[53] = string.Format("{0}", 0);      // param.RoundLeftFreeRenaming
        param[54] = string.Format("{0}", 0);      // param.FreeRenamingPossibleTrial
        param[55] = string.Format("{0}", 0);      // param.CallNamePossibleCount
        param[56] = string.Format("{0}", 0);      // param.CannotTransfer
        param[57] = string.Format("{0}", 0);      // param.DropPantasystaPrice
        param[58] = string.Format("{0}", 0);      // param.DropProPrice
        param[59] = string.Format("{0}", 0);      // param.TrainingLevel
        param[60] = string.Format("{0}", 0);      // param.TrainingExp
        param[61] = string.Format("{0}", 0);      // param.MaxEnchantLevel
        param[62] = string.Format("{0}", 0);      // param.EnchantType
        param[63] = string.Format("{0}", 0);      // param.EnchantType2
        param[64] = string.Format("{0}", 0);      // param.EnchantType3
        param[65] = string.Format("{0}", 0);      // param.EnchantType4
        param[66] = string.Format("{0}", 0);      // param.EnchantType5
        param[67] = string.Format("{0}", 0);      // param.EnchantTypeExt
        param[68] = string.Format("{0}", 0);      // param.EnchantTypeExt2
        param[69] = string.Format("{0}", 0);      // param.EnchantExpire
        param[70] = string.Format("{0}", 0);      // param.Use
        param[71] = string.Format("{0}", 0);      // param.Enchantable
        param[72] = string.Format("{0}", 0);      // param.LicenseCardUpgraded

        param[73] = cRecordPlayer.param[11];   // param.LicenseCardAbility1
        param[74] = cRecordPlayer.param[12];   // param.LicenseCardAbility2
        param[75] = cRecordPlayer.param[13];   // param.AbilityProductivity

        param[76] = string.Format("{0}", 0);      // param.AbilityXP1
        param[77] = string.Format("{0}", 0);      // param.AbilityXP2
        param[78] = string.Format("{0}", 0);      // param.AbilityLCXP
        param[79] = cRecordPlayer.param[14];   // param.SpecialAbility
        param[80] = cRecordPlayer.param[15];   // param.TimeCollectLeftSecond
        param[81] = cRecordPlayer.param[16];   // param.TimeEnchantLeftSecond
        param[82] = string.Format("{0}", 0);      // param.CanLCEnchant

        return;
    }
    /// <summary>
    /// Builds a player from the data-table entry for nLicense. If the lookup returns an entry whose
    /// iID is 0, nothing is written and param keeps its earlier contents.
    /// </summary>
    public void SetPlayerData(int nClubID, string nClubName, string szName, int nLicense, int nGrade) {

        sDataPlayer sDP = ILSSingleton<ILSDataManager>.inst.GetPlayer(nLicense);
        if (sDP.iID != 0) {
            // The DB_ID is fixed at 100000, so every player built here has the same ID, and
            // GetPlayer on a list finds only the first of them.
            param[0] = string.Format("{0}", 100000);    // DB_ID
            param[1] = string.Format("{0}", nClubID);   // iClubID
            param[2] = string.Format("{0}", nClubName); // szClubName
            param[3] = string.Format("{0}", sDP.iID); // iLicense
            param[4] = string.Format("{0}", sDP.iType);             // iType
            param[5] = string.Format("{0}", nGrade);    // iEnchantEffectType

            param[6] = string.Format("{0}", 0);         // IsInLineup

            // Slots 7–9 take the given name and the table's iRetire and iNation values.
            param[7] = string.Format("{0}", szName);

            param[8] = string.Format("{0}", sDP.iRetire);
            param[9] = string.Format("{0}", sDP.iNation);

            param[10] = string.Format("{0}", 1);            // positionMain
            param[11] = string.Format("{0}", 0);        // resPositionType

            // Derived from the grade: nGrade 3 gives "30".
            param[12] = string.Format("{0}", nGrade * 10);         // posx
            param[13] = string.Format("{0}", 0);        // shareOption
            param[14] = string.Format("{0}", 1000);        // xPoint

            param[16] = string.Format("{0}", 0);        // CollectedPoint
            param[17] = string.Format("{0}", 0);        // CancelCollectTime
            param[18] = string.Format("{0}", 0);        // pass_state
            param[19] = string.Format("{0}", 0);        // batch_state
            param[20] = string.Format("{0}", 0);        // batchstep
            param[21] = string.Format("{0}", 0);        // CollectedPointCard
            param[22] = string.Format("{0}", 0);        // CollectedEnchant
            param[23] = string.Format("{0}", 0);        // CollectedPointPotential
            param[24] = string.Format("{0}", 0);        // CollectedLCard
            param[25] = string.Format("{0}", 0);        // SuccessCountForPointCard
            param[26] = string.Format("{0}", 0);        // SuccessCountForPotential
            param[27] = string.Format("{0}", 0);        // SuccessCountForLCard
            param[28] = string.Format("{0}", 0);        // MixingPoint
            param[29] = string.Format("{0}", 0);        // MixingAbility
            param[30] = string.Format("{0}", 0);        // MixingType
            param[31] = string.Format("{0}", 0);        // MixingUse
            param[32] = string.Format("{0}", 0);        // LockState
            param[33] = string.Format("{0}", 0);        // SellingPrice

            // Slots 34–47 copy the table's body and ability values; all later slots are set to
            // "0".
            param[34] = string.Format("{0}", sDP.iNo);              // iNo
            param[35] = string.Format("{0}", sDP.iHeight);              // iHeight
            param[36] = string.Format("{0}", sDP.iWeight);              // iWeight
            param[37] = string.Format("{0}", sDP.iAge);              // iAge
            param[38] = string.Format("{0}", sDP.iPosition);              // iPosition

            param[39] = string.Format("{0}", sDP.iRace);              // iRace
            param[40] = string.Format("{0}", sDP.iAttack);              // iAttack
            param[41] = string.Format("{0}", sDP.iDefense);              // iDefense
            param[42] = string.Format("{0}", sDP.iDribble);              // iDribble
            param[43] = string.Format("{0}", sDP.iPass);              // iPass 

            param[44] = string.Format("{0}", sDP.iStr);              // iStr
            param[45] = string.Format("{0}", sDP.iTech);              // iTech
            param[46] = string.Format("{0}", sDP.iTeam);              // iTeam
            param[47] = string.Format("{0}", sDP.iGoalKeeper);              // iGoalKeeper

            param[48] = string.Format("{0}", 0);        // param.TransferPossibleRoundLeft
            param[49] = string.Format("{0}", 0);        // param.LoanPossibleRoundLeft
            param[50] = string.Format("{0}", 0);        // param.TransferableTeamNation
            param[51] = string.Format("{0}", 0);        // param.TransferAbleMinutesPerRound
            param[52] = string.Format("{0}", 0);        // param.TransferPossibleTrial
            param[53] = string.Format("{0}", 0);        // param.RoundLeftFreeRenaming
            param[54] = string.Format("{0}", 0);        // param.FreeRenamingPossibleTrial
            param[55] = string.Format("{0}", 0);        // param.CallNamePossibleCount
            param[56] = string.Format("{0}", 0);        // param.CannotTransfer
            param[57] = string.Format("{0}", 0);        // param.DropPantasystaPrice
            param[58] = string.Format("{0}", 0);        // param.DropProPrice
            param[59] = string.Format("{0}", 0);        // param.TrainingLevel
            param[60] = string.Format("{0}", 0);        // param.TrainingExp
            param[61] = string.Format("{0}", 0);        // param.MaxEnchantLevel
            param[62] = string.Format("{0}", 0);        // param.EnchantType
            param[63] = string.Format("{0}", 0);        // param.EnchantType2
            param[64] = string.Format("{0}", 0);        // param.EnchantType3
            param[65] = string.Format("{0}", 0);        // param.EnchantType4
            param[66] = string.Format("{0}", 0);        // param.EnchantType5
            param[67] = string.Format("{0}", 0);        // param.EnchantTypeExt
            param[68] = string.Format("{0}", 0);        // param.EnchantTypeExt2
            param[69] = string.Format("{0}", 0);        // param.EnchantExpire
            param[70] = string.Format("{0}", 0);        // param.Use
            param[71] = string.Format("{0}", 0);        // param.Enchantable
            param[72] = string.Format("{0}", 0);        // param.LicenseCardUpgraded

            param[73] = string.Format("{0}", 0);        // param.LicenseCardAbility1
            param[74] = string.Format("{0}", 0);        // param.LicenseCardAbility2
            param[75] = string.Format("{0}", 0);        // param.AbilityProductivity

            param[76] = string.Format("{0}", 0);        // param.AbilityXP1
            param[77] = string.Format("{0}", 0);        // param.AbilityXP2
            param[78] = string.Format("{0}", 0);        // param.AbilityLCXP
            param[79] = string.Format("{0}", 0);        // param.SpecialAbility
            param[80] = string.Format("{0}", 0);        // param.TimeCollectLeftSecond
            param[81] = string.Format("{0}", 0);        // param.TimeEnchantLeftSecond
            param[82] = string.Format("{0}", 0);        // param.CanLCEnchant
        }
    }
}
/// <summary>
/// Holds the players and their count; nCount, not cPlayer.Length, bounds every loop here. Each load
/// or change sets the dirty flag, so a poller refreshes once per change.
/// </summary>
public class CPlayerList : CDirtyFlag{

    public CPlayer[] cPlayer;
    public int nCount;

    private string szIndex = "PlayerList";

    /// <summary>
    /// Leaves cPlayer null and nCount 0. AddPlayerList still works from this state, because
    /// Array.Resize allocates a new array when given null.
    /// </summary>
    public CPlayerList() {

    }
    public CPlayerList(JsonData jData) {

        nCount = jData[szIndex].Count;
        cPlayer = new CPlayer[nCount];
        for (int i = 0; i < nCount; i++) {
            CPlayer cPlayer = new CPlayer(jData, i);
            this.cPlayer[i] = cPlayer;
        }
        SetDirty();
    }
    /// <summary>
    /// Appends only the first player of the given list.
    /// </summary>
    public void AddMyPlayer(CPlayerList cPlayerList) {
        AddPlayerList(cPlayerList, 1);
    }
    /// <summary>
    /// Grows the array by nCount and copies the other list's first nCount players after the
    /// existing ones; the same CPlayer objects are then held by both lists. For example, 3 players
    /// plus nCount 2 give 5, with the new ones at 3 and 4. The parameter shadows the field, hence
    /// this.nCount. If the other list holds fewer than nCount players, the copy throws after the
    /// array has grown, and nCount is left unchanged.
    /// </summary>
    public void AddPlayerList(CPlayerList cPlayerList, int nCount) {
        int nPlayerCount = this.nCount;
        System.Array.Resize<CPlayer>(ref cPlayer, nPlayerCount + nCount);

        for (int i = 0; i < nCount; i++) {
            cPlayer[nPlayerCount + i] = cPlayerList.cPlayer[i];
        }
        this.nCount = nPlayerCount + nCount;

        SetDirty();
    }
    /// <summary>
    /// Replaces each held player whose DB_ID (param[0]) matches one in the incoming list with that
    /// incoming object. Unmatched held players stay, and incoming players not already held are not
    /// added. When the incoming list has duplicate IDs, the last match wins. Both IDs are parsed on
    /// every comparison, so a non-numeric ID throws. The flag is set even when nothing matched.
    /// </summary>
    public void UpdatePlayerList(CPlayerList cPlayerList) {
        for (int i = 0; i < nCount; i++) {
            for (int j = 0; j < cPlayerList.nCount; j++) {
                int a = System.Convert.ToInt32(cPlayer[i].param[0]);
                int b = System.Convert.ToInt32(cPlayerList.cPlayer[j].param[0]);
                if (a == b) {
                    cPlayer[i] = cPlayerList.cPlayer[j];
                }
            }
        }
        SetDirty();
    }
    /// <summary>
    /// Linear search by DB_ID; returns the first match or null. On a default-constructed list it
    /// returns null, since nCount is 0.
    /// </summary>
    public CPlayer GetPlayer(int targetPlayerID) {
        for (int i = 0; i < nCount; i++) {
            int iDBID = System.Convert.ToInt32(cPlayer[i].param[0]);
            if (iDBID == targetPlayerID) {
                return cPlayer[i];
            }
        }
        return null;
    }
}

/// <summary>
/// 17 slots under "RecordPlayerList"; CPlayer.SetRecordPlayer maps from this order by index.
/// </summary>
public class CRecordPlayer : CMessageBase {
    private string szIndex = "RecordPlayerList";

    public CRecordPlayer() {
        param = new string[17];
    }
    public CRecordPlayer(JsonData jData) {
        SetData(jData, szIndex, 17);
    }
    public CRecordPlayer(JsonData jData, int nArrayIndex) {
        SetData(jData, szIndex, 17, nArrayIndex);
    }
}
/// <summary>
/// Derives from CDirtyFlag, but its constructor does not set the flag.
/// </summary>
public class CRecordPlayerList : CDirtyFlag {

    public CRecordPlayer[] cRecordPlayer;
    public int nCount;

    private string szIndex = "RecordPlayerList";

    public CRecordPlayerList() {

    }
    public CRecordPlayerList(JsonData jData) {

        nCount = jData[szIndex].Count;
        cRecordPlayer = new CRecordPlayer[nCount];
        for (int i = 0; i < nCount; i++) {
            CRecordPlayer cRecordPlayer = new CRecordPlayer(jData, i);
            this.cRecordPlayer[i] = cRecordPlayer;
        }
    }
}

/// <summary>
/// Ten slots per entry of "MatchAddStatsList".
/// </summary>
public class CMatchAddStats : CMessageBase {
    private string szIndex = "MatchAddStatsList";

    public CMatchAddStats() {
        param = new string[10];
    }
    public CMatchAddStats(JsonData jData) {
        SetData(jData, szIndex, 10);
    }
    public CMatchAddStats(JsonData jData, int nArrayIndex) {
        SetData(jData, szIndex, 10, nArrayIndex);
    }
}
/// <summary>
/// Same build pattern as CClubList, one CMatchAddStats per array entry, with no dirty flag.
/// </summary>
public class CMatchAddStatsList {

    public CMatchAddStats[] cMatchAddStats;
    public int nCount;

    private string szIndex = "MatchAddStatsList";

    public CMatchAddStatsList() {

    }
    public CMatchAddStatsList(JsonData jData) {

        nCount = jData[szIndex].Count;
        cMatchAddStats = new CMatchAddStats[nCount];
        for (int i = 0; i < nCount; i++) {
            CMatchAddStats cMatchAddStats = new CMatchAddStats(jData, i);
            this.cMatchAddStats[i] = cMatchAddStats;
        }
    }
}
/// <summary>
/// Nine slots per entry of "ReceiveItemList".
/// </summary>
public class CReceiveItem : CMessageBase {
    private string szIndex = "ReceiveItemList";

    public CReceiveItem() {
        param = new string[9];
    }
    public CReceiveItem(JsonData jData) {
        SetData(jData, szIndex, 9);
    }
    public CReceiveItem(JsonData jData, int nArrayIndex) {
        SetData(jData, szIndex, 9, nArrayIndex);
    }
}
/// <summary>
/// One CReceiveItem per entry of "ReceiveItemList"; nCount equals that array's length.
/// </summary>
public class CReceiveItemList {

    public CReceiveItem[] cReceiveItem;
    public int nCount;

    private string szIndex = "ReceiveItemList";

    public CReceiveItemList() {

    }
    public CReceiveItemList(JsonData jData) {

        nCount = jData[szIndex].Count;
        cReceiveItem = new CReceiveItem[nCount];
        for (int i = 0; i < nCount; i++) {
            CReceiveItem cReceiveItem = new CReceiveItem(jData, i);
            this.cReceiveItem[i] = cReceiveItem;
        }
    }
}

/// <summary>
/// Seven slots per entry of "CabinetList".
/// </summary>
public class CCabinet : CMessageBase {
    private string szIndex = "CabinetList";

    public CCabinet() {
        param = new string[7];
    }
    public CCabinet(JsonData jData) {
        SetData(jData, szIndex, 7);
    }
    public CCabinet(JsonData jData, int nArrayIndex) {
        SetData(jData, szIndex, 7, nArrayIndex);
    }
    /// <summary>
    /// Fills a locally built cabinet. Slot 0 gets the fixed DB_ID 200000, slots 1–4 get the given
    /// type, wear, position and grade, and slot 5 becomes "0". Slot 6 is left as it was, which is
    /// null on a CCabinet(). The dirty flag is not set.
    /// </summary>
    public void SetCabinetData(int nCabinetType, int nCabinetWearType, int nCabinetPosType, int nGrade) {
        param[0] = string.Format("{0}", 200000);    // cabinet DB_ID
        param[1] = string.Format("{0}", nCabinetType);
        param[2] = string.Format("{0}", nCabinetWearType);
        param[3] = string.Format("{0}", nCabinetPosType);
        param[4] = string.Format("{0}", nGrade);
        param[5] = string.Format("{0}", 0);
    }
}
/// <summary>
/// Sets its flag inside the loop, once per loaded entry, so an empty "CabinetList" array leaves the
/// flag clear.
/// </summary>
public class CCabinetList : CDirtyFlag{

    public CCabinet[] cCabinet;
    public int nCount;

    private string szIndex = "CabinetList";

    public CCabinetList() {

    }
    public CCabinetList(JsonData jData) {

        nCount = jData[szIndex].Count;
        cCabinet = new CCabinet[nCount];
        for (int i = 0; i < nCount; i++) {
            CCabinet cCabinet = new CCabinet(jData, i);
            this.cCabinet[i] = cCabinet;
            SetDirty();
        }
    }
}
/// <summary>
/// Two slots per entry of "ShopBuyCoolList".
/// </summary>
public class CShopBuyCool : CMessageBase {
    private string szIndex = "ShopBuyCoolList";

    public CShopBuyCool() {
        param = new string[2];
    }
    public CShopBuyCool(JsonData jData) {
        SetData(jData, szIndex, 2);
    }
    public CShopBuyCool(JsonData jData, int nArrayIndex) {
        SetData(jData, szIndex, 2, nArrayIndex);
    }
}
/// <summary>
/// One CShopBuyCool per entry of "ShopBuyCoolList", with no dirty flag.
/// </summary>
public class CShopBuyCoolList {

    public CShopBuyCool[] cShopBuyCool;
    public int nCount;

    private string szIndex = "ShopBuyCoolList";

    public CShopBuyCoolList() {

    }
    public CShopBuyCoolList(JsonData jData) {

        nCount = jData[szIndex].Count;
        cShopBuyCool = new CShopBuyCool[nCount];
        for (int i = 0; i < nCount; i++) {
            CShopBuyCool cShopBuyCool = new CShopBuyCool(jData, i);
            this.cShopBuyCool[i] = cShopBuyCool;
        }
    }
}
/// <summary>
/// Eight slots per entry of "ShopList".
/// </summary>
public class CShop : CMessageBase {
    private string szIndex = "ShopList";

    public CShop() {
        param = new string[8];
    }
    public CShop(JsonData jData) {
        SetData(jData, szIndex, 8);
    }
    public CShop(JsonData jData, int nArrayIndex) {
        SetData(jData, szIndex, 8, nArrayIndex);
    }
}
/// <summary>
/// One CShop per entry of "ShopList", with no dirty flag.
/// </summary>
public class CShopList {

    public CShop[] cShop;
    public int nCount;

    private string szIndex = "ShopList";

    public CShopList() {

    }
    public CShopList(JsonData jData) {

        nCount = jData[szIndex].Count;
        cShop = new CShop[nCount];
        for (int i = 0; i < nCount; i++) {
            CShop cShop = new CShop(jData, i);
            this.cShop[i] = cShop;
        }
    }
}
/// <summary>
/// Three slots under "GPTicket"; the indexed constructor reads one entry when that key holds an
/// array of arrays.
/// </summary>
public class CGPTicket : CMessageBase {
    private string szIndex = "GPTicket";

    public CGPTicket() {
        param = new string[3];
    }
    public CGPTicket(JsonData jData) {
        SetData(jData, szIndex, 3);
    }
    public CGPTicket(JsonData jData, int nArrayIndex) {
        SetData(jData, szIndex, 3, nArrayIndex);
    }
}

/// <summary>
/// Three slots per entry of "MissionTutorialList".
/// </summary>
public class CMissionTutorial : CMessageBase {
    private string szIndex = "MissionTutorialList";

    public CMissionTutorial() {
        param = new string[3];
    }
    public CMissionTutorial(JsonData jData) {
        SetData(jData, szIndex, 3);
    }
    public CMissionTutorial(JsonData jData, int nArrayIndex) {
        SetData(jData, szIndex, 3, nArrayIndex);
    }
}
/// <summary>
/// One CMissionTutorial per entry of "MissionTutorialList".
/// </summary>
public class CMissionTutorialList {

    public CMissionTutorial[] cMissionTutorial;
    public int nCount;

    private string szIndex = "MissionTutorialList";

    public CMissionTutorialList() {

    }
    public CMissionTutorialList(JsonData jData) {

        nCount = jData[szIndex].Count;
        cMissionTutorial = new CMissionTutorial[nCount];
        for (int i = 0; i < nCount; i++) {
            CMissionTutorial cMissionTutorial = new CMissionTutorial(jData, i);
            this.cMissionTutorial[i] = cMissionTutorial;
        }
    }
}
/// <summary>
/// Three slots per entry of "MissionDailyList".
/// </summary>
public class CMissionDaily : CMessageBase {
    private string szIndex = "MissionDailyList";

    public CMissionDaily() {
        param = new string[3];
    }
    public CMissionDaily(JsonData jData) {
        SetData(jData, szIndex, 3);
    }
    public CMissionDaily(JsonData jData, int nArrayIndex) {
        SetData(jData, szIndex, 3, nArrayIndex);
    }
}
/// <summary>
/// One CMissionDaily per entry of "MissionDailyList"; an empty array gives nCount 0 and an empty
/// cMissionDaily.
/// </summary>
public class CMissionDailyList {

    public CMissionDaily[] cMissionDaily;
    public int nCount;

    private string szIndex = "MissionDailyList";

    public CMissionDailyList() {

    }
    public CMissionDailyList(JsonData jData) {

        nCount = jData[szIndex].Count;
        cMissionDaily = new CMissionDaily[nCount];
        for (int i = 0; i < nCount; i++) {
            CMissionDaily cMissionDaily = new CMissionDaily(jData, i);
            this.cMissionDaily[i] = cMissionDaily;
        }
    }
}
