/*
 * Loads the game's CSV data tables and local save files into dictionaries and lists on one
 * persistent singleton, then answers lookups over them. Awake reads the option and tutorial saves
 * first, then the two string tables, then every other table and the server error map, registers
 * character validation ranges, and only then sets binitial, which every GetString and
 * GetStringName overload checks before answering. Each local save (current match, options,
 * tutorial, cutout list, squads) is a delimited string built by one method and parsed field by
 * field in the same order by its partner, so both sides of a pair must change together. Language
 * state is static and shared: SetCurrentLang refreshes every ILSLocal registered through
 * AddLocalLabel. The cheat keys in Update and the OnGUI overlay act only when Build_IsDevelopMode
 * is set.
 */
using System.Collections;
using UnityEngine;

public class ILSDataManager : ILSSingleton<ILSDataManager>
{
    /// <summary>
    /// Only OnGUI reads this here: when it is false and the development overlay is on, a QA SERVER
    /// label and the current global timer are drawn under the banner.
    /// </summary>
    public bool Build_IsLiveServer;
    public bool Build_IsRestrictedVersion;
    /// <summary>
    /// Gates every cheat key in Update and the whole OnGUI overlay; with it false, Update returns
    /// at once and OnGUI draws nothing.
    /// </summary>
    public bool Build_IsDevelopMode;

    public enum eQAServerURL
    {
        Internal = 0,
        External = 1,
    };

    public eQAServerURL QA_URL;
    /// <summary>
    /// OnGUI passes this text to string.Format, so any braces in it are read as format items rather
    /// than printed as they are.
    /// </summary>
    static public string    m_strDebugString    = "DEBUG MODE";
    /// <summary>
    /// Indexed by the numeric value of m_eCurrentLang in GetLocalFont; slot 1 also serves as the
    /// fallback for any language whose value is past the end of the array.
    /// </summary>
    public Font[]        mNormalFont;
    //--------------------------------------------------------------------------------
    // --------------------------------------------------
    public static eDataString m_eCurrentLang = eDataString.TWN;
    public static string[,] m_strLangList =
        {
            { "KOR", "1"    ,    "1", }
            , { "ENG", "38"   ,    "1", }
            , { "CHN", "2"    ,    "0", }
            , { "TWN", "18"    ,    "1", }
            , { "JPN", "6"   ,     "0", }
            , { "PTG", "47"  ,     "0", }
            , { "IDN", "62"  ,     "0", }            
            , { "IRI", "9"  ,     "0", }
            , { "FRA", "34"  ,     "0", }            
            , { "TUR", "17"  ,     "0", }
            , { "ITA", "42"  ,     "0", }
        };
    // --------------------------------------------------

    public static      bool bIsRewardDebug = false;
	/// <summary>
	/// Volumes are kept as 0..1 floats but saved as whole percentages, so WriteOptionFile
	/// truncates: 0.555 is written as 55 and reads back as 0.55.
	/// </summary>
	public static	   float	m_fVolumeBGM = 1.0f;
	public static	   float	m_fVolumeEffect = 1.0f;
    public static      float    m_fVolumeLiveEffect = 1.0f;
    /// <summary>
    /// Tenth field of the option file; it is saved and restored unchanged, and its meaning is left
    /// to the code that reads it.
    /// </summary>
    public static      int      m_iMailListOrder = 0; 
    /// <summary>
    /// Registry of every label that asked to be re-localized, filled through AddLocalLabel and
    /// walked by SetCurrentLang. It is static and created lazily, so it outlives scene loads, and
    /// no method here removes entries, which is why SetCurrentLang tests each label before using
    /// it.
    /// </summary>
    private static System.Collections.Generic.Dictionary<int, ILSLocal> m_mapLocalLabel = null;
    /// <summary>
    /// Running key source for m_mapLocalLabel; it only grows, so each registration gets a distinct
    /// key, even when the same label registers twice.
    /// </summary>
    private static int localCnt = 0;
	/// <summary>
	/// Set as the last step of Awake. Until then every GetString and GetStringName overload returns
	/// string.Empty, so text asked for while tables are still loading comes back blank instead of
	/// throwing.
	/// </summary>
	bool binitial = false;
    
    public System.Collections.Generic.Dictionary<int, sDataManual> m_mapManual;
    System.Collections.Generic.List<string>             m_listFilter;
    public System.Collections.Generic.Dictionary<int, string> m_mapitemSKU;
    /// <summary>
    /// Keyed by the GetHashCode of category text followed by key text (for example "popupMsg" +
    /// "12"), so every lookup must rebuild exactly the same concatenation; each value holds one
    /// text per eDataString value.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, sDataString>    m_mapString;
    /// <summary>
    /// Same key scheme as m_mapString but only two text columns: index 0 is used when the language
    /// is KOR and index 1 for every other language.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, sDataString>    m_mapString_Name;
    /// <summary>
    /// Maps each server error enum value to the number of a serverMsg string; filled once by
    /// SetServerErrorMessage and read by GetServerErrorMessage.
    /// </summary>
    System.Collections.Generic.Dictionary<eILSServerErrorMessage, int> m_mapServerError;
    public System.Collections.Generic.Dictionary<int, sDataPlayer>    m_mapPlayer;
    /// <summary>
    /// Subset of m_mapPlayer holding only rows whose type is eILSCardType.General; ReadPlayer adds
    /// the same sDataPlayer value to both maps.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, sDataPlayer>    m_mapNoramlPlayer;
    public System.Collections.Generic.Dictionary<int, sDataMission>    m_mapMission;
    public System.Collections.Generic.Dictionary<int, sDataTraining>    m_mapTaining;
    public System.Collections.Generic.Dictionary<int, sDataArcade>    m_mapArcade;
    public System.Collections.Generic.Dictionary<int, sDataArcadeMission>    m_mapArcadeMission;
    public System.Collections.Generic.Dictionary<int, sDataChallenge>    m_mapChallenge;
    public System.Collections.Generic.Dictionary<int, sDataItem>    m_mapItem;
    public System.Collections.Generic.Dictionary<int, sDataPackageItem> m_mapPackageItem;
    public System.Collections.Generic.Dictionary<int, sDataShopItem>    m_mapShopItem;
    public System.Collections.Generic.Dictionary<int, sDataEvent_Reward>    m_mapEventCollect;
    public System.Collections.Generic.Dictionary<int, sDataEventBingo_Reward>    m_mapEventBingo;
    public System.Collections.Generic.Dictionary<int, sDataVIP> m_mapVIP;
    public System.Collections.Generic.List<sDataDreamLeague> m_listDreamLeague;
    public System.Collections.Generic.List<sDataWorldRanking> m_listWorldRanking;
    public System.Collections.Generic.List<sDataTournament> m_listTour;
    /// <summary>
    /// Flat list: every schedule row contributes eTourScheduleState.COUNT values in order, so entry
    /// i belongs to row i / COUNT and column i % COUNT. GetTourNextSchedule resumes its scan from a
    /// saved index and therefore needs the values to rise along the whole list.
    /// </summary>
    public System.Collections.Generic.List<int> m_listTourSchedule;    
    /// <summary>
    /// Static results of the last GetTourNextSchedule call that found an entry ahead; m_curTourDesc
    /// also drives IsBetEnable and starts at 0.
    /// </summary>
    public static int m_curTourIndex = 0;
    public static int m_curTourDesc = 0;
    /// <summary>
    /// Schedule columns that raise a chat notice; noticeEnable runs parallel to it with one flag
    /// per entry, so both arrays must keep the same length. A flag is cleared when its notice is
    /// posted and all flags are set again when the timer wraps.
    /// </summary>
    int[] mainTourIndex = { 0, 4, 6, 8, 10 };
    bool[] noticeEnable = { true, true, true, true, true };
    /// <summary>
    /// Position in m_listTourSchedule where the next scan starts, so entries already passed in the
    /// current cycle are not checked again.
    /// </summary>
    int curScheduleIndex = 0;
    /// <summary>
    /// Timer value seen on the previous GetTourNextSchedule call; a smaller value on the next call
    /// is taken as the timer having wrapped into a new cycle.
    /// </summary>
    int oldTime = 0;
    public System.Collections.Generic.List<sDataChallengeReward> m_listChallengeReward;
    public System.Collections.Generic.Dictionary<int, sDataClubLevel>    m_mapClubLevel; 
    public System.Collections.Generic.Dictionary<int, sDataSocial>    m_mapSocial;
    public System.Collections.Generic.Dictionary<int, sDataPlayerLevel>    m_mapPlayerLevel;
    public System.Collections.Generic.Dictionary<int, sDataPlayerSkill>    m_mapPlayerSkill;
    public System.Collections.Generic.Dictionary<int, sDataDaily>    m_mapDaily;
    public System.Collections.Generic.Dictionary<int, sDataStarter>             m_mapStarter;
    public System.Collections.Generic.Dictionary<int, sDataPlayerCustume>             m_mapPlayerCustume;
    /// <summary>
    /// Keyed by iType * 1000 + iIndex, built the same way in ReadEmblem and GetEmblemData.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, sDataEmblem> m_mapEmblem;
    public System.Collections.Generic.Dictionary<int, sDataUniformSet> m_mapUniformSet;
    public System.Collections.Generic.Dictionary<int, sDataUniformParts> m_mapUniformParts;
    /// <summary>
    /// Keyed by the hash of the nation code string exactly as it is written in the table.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, sDataNationCode> m_mapNationCode;
    public System.Collections.Generic.Dictionary<int, sDataAMatch_Player> m_mapAMatchPlayer;
    public System.Collections.Generic.Dictionary<int, sDataAMatch_Coach> m_mapAMatchCoach;
    public System.Collections.Generic.Dictionary<int, sDataAssociationLevel> m_mapAssociationLevel;
    public System.Collections.Generic.Dictionary<int, sDataAssociationBuildingLevel> m_mapAssociationBuildingLevel;
    public System.Collections.Generic.Dictionary<int, sDataAssociationBuildingBuffFund> m_mapAssociationBuildingBuffFund;
    /// <summary>
    /// Names of clubs whose chat is hidden, keyed by the hash of the name; written to
    /// filename_Cutout after every change.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, string> m_mapCutout;
    /// <summary>
    /// Whole-second start times for CheckingMacro, created on first use and trimmed so that no more
    /// than ten survive between calls.
    /// </summary>
    System.Collections.Generic.List<int>    m_listRecordStartTime = null;
    /// <summary>
    /// Last result of CheckingMacro, kept static so other code can read it without running the
    /// check again.
    /// </summary>
    public static bool m_bMacroChecking = false;

    /// <summary>
    /// Squad slots keyed 0..n-1, filled by InitSquad and ReadSquad rather than by Awake; AddSquad
    /// and DeleteSquad keep the keys dense.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, sDataSquadItem>    m_lisSquadList;
    /// <summary>
    /// Lets ReadSquad take the squad count and saved index from disk only on its first run; later
    /// calls keep the values already held in ILSGlobal.
    /// </summary>
    public bool bFirstLoad = true;

    //--------------------------------------------------
    protected string filename_currentMatch  = "currentMatch.inl";
    /// <summary>
    /// Names ending in .inl are local save files read and written through ILSFile; the bare names
    /// are data tables opened through ILSCSV.
    /// </summary>
    protected string filename_option        = "Option.inl";
    protected string filename_tutorial      = "Tutorial.inl";
    protected string filename_Manual        = "String_Manual";
    protected string filename_Filter        = "ChatFilter";
    protected string filename_itemSKU        = "itemSKU";
    protected string filename_String		= "String";
    protected string filename_StringName	= "String_Name";
    protected string filename_Player		= "Player";
    protected string filename_Mission		= "Mission";
    protected string filename_Training		= "Training";
    protected string filename_Arcade		= "Arcade";
    protected string filename_Arcade_Mission		= "ArcadeMission";
    protected string filename_Challenge		= "Infinity";
    protected string filename_Item		    = "Item";
    protected string filename_PackageItem   = "PackageItem";
    protected string filename_ShopItem      = "ShopItem";
    protected string filename_Event		    = "Reward_Event_Collect";
    protected string filename_Event_Bingo		    = "Reward_Event_Bingo";
    protected string filename_VIP		    = "Reward_VIP";
    protected string filename_DreamLeague		    = "Reward_DreamLeague";
    protected string filename_WorldRanking		    = "Reward_WorldRanking";
    protected string filename_Tour		    = "Reward_Tournament";
    protected string filename_TourSchedule		    = "Tourament_Schedule";
    protected string filename_ChallengeReward		= "Reward_Infinity";
	protected string filename_ClubLevel = "ClubLevel";
	protected string filename_Social		    = "Social";
	protected string filename_PlayerLevel		    = "PlayerLevel";
	protected string filename_PlayerSkill		    = "PlayerSkill";
	protected string filename_Daily		    = "Reward_Daily";
    protected string filename_Starter = "StarterDeck";
    protected string filename_PlayerCustume = "PlayerCostume";
    protected string filename_Emblem = "Emblem";
    protected string filename_UniformSet = "UniformSet";
    protected string filename_UniformParts = "UniformParts";
    protected string filename_NationCode = "NationCode";
    protected string filename_AMatch_Player = "AMatch_Player";
    protected string filename_AMatch_Coach = "AMatch_Coach";
    protected string filename_AssociationLevel = "AssociationLevel";
    protected string filename_AssociationBuildingLevel = "AssociationBuildingLevel";
    protected string filename_AssociationBuildingBuffFund = "AssociationBuildingBuffFund";
    private string filename_Cutout = "Cutout.inl";

	/// <summary>
	/// Picks the font for the current language by its enum value. Example: with four fonts, a
	/// language value of 2 returns mNormalFont[2], while a value of 6 falls back to mNormalFont[1];
	/// the fallback needs at least two fonts, and an empty array throws.
	/// </summary>
	public static Font GetLocalFont()
	{
		if( (int)m_eCurrentLang >= ILSSingleton<ILSDataManager>.inst.mNormalFont.Length )
		{
			return ILSSingleton<ILSDataManager>.inst.mNormalFont[1];
		}
		else
		{
			return ILSSingleton<ILSDataManager>.inst.mNormalFont[(int)m_eCurrentLang];
		}
	}

    //--------------------------------------------------------
    void Awake()
    {
        //---------------------
        // 영속성 부여.
        DontDestroyOnLoad(gameObject);

        //  Read File
        ReadOptionFile();
        // The option file has just been read, so the saved language is already set before the
        // string tables below load; the tutorial save then fills StageClear on ILSTutorialManager.
        ReadTutorialFile();            
        // Both string tables load before the other tables, since ReadAMatch resolves names from
        // m_mapString_Name while reading.
        ReadString();
        ReadString_Name();
        ReadFilter();
        ReadPlayer();
        ReadMission();
        ReadPlayerTraining();
        ReadMatchArcade();
        ReadMatchArcadeMission();
        ReadMatchChallenge();
        ReadItem();
        ReadPackageItem();
        ReadShopItem();
        ReadVIP();
        ReadEvent();
        ReadEventBingo();
	    ReadDreamLeagueReward();
	    ReadWorldRankingReward();
        ReadTournamentReward();
        ReadTournamentSchedule();
        ReadChallengeReward();
        ReadClubLevel();
        ReadSocial();
        ReadPlayerLevel();
        ReadPlayerSkill();
        ReadDaily();
        ReadStarter();
        ReadPlayerCustume();
        ReadEmblem();
        ReadUniformSet();
        ReadUniformParts();
        ReadNationCode();
        ReadCutOut();
        // Must stay after ReadString_Name: player and coach names are looked up in
        // m_mapString_Name while rows are read, using the language active at this moment, so these
        // names do not follow later language changes.
        ReadAMatch();
        ReadAssociationLevel();
        ReadAssociationBuildingLevel();
        ReadAssociationBuildingBuffFund();
        ReadSKU();
        // Builds the error-to-string map used by GetServerErrorMessage; it runs before binitial is
        // raised.
        SetServerErrorMessage();

        // 문자 검증 테이블.
        FenmevanString.AddValidateDataRange( 0, 127);             // 영숫자.
        FenmevanString.AddValidateDataRange( 41377, 65278);       // 한글.
        FenmevanString.AddValidateDataRange( 19968, 40943);       // 한자.

        // 5.10 Loading Fix - 로딩 후 모든 자식 개체 Active 활성화 시킴
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).gameObject.SetActive(true);
                
        // Raised only after every table, the error map and the validation ranges are ready, which
        // opens the string getters.
        binitial = true;
    }
    
    // class Function
    //------------------------------------------------------------------------------
    void Update()
    {
        #region    [ CHEAT ]
        // With Build_IsDevelopMode false the method ends here and none of the keys below is
        // handled.
        if( !Build_IsDevelopMode )
        {
            return;
        }
        //
        if( Input.GetKeyDown( KeyCode.F1 ) )
        {
            ILSSingleton<ILSTutorialManager>.inst.Skip();
			print("Func F1 : Skip Tutorial");
        }

        // F2 starts a new if, and F3 through F12 hang off its else, so F1 and F2 can both act in
        // one frame but F3 and later keys are ignored in any frame where F2 was pressed.
        if( Input.GetKeyDown( KeyCode.F2 ) )
        {
            // Sets every stage's clear value back to 0 in memory only; nothing is written to the
            // tutorial file here.
            for( int i = 0; i < (int)eTutorialStage.StageCount; i++ )
            {
                ILSSingleton<ILSTutorialManager>.inst.StageClear[i] = 0;
            }
            print("Func F2 : Tutorial Init");
        }
        //------------------------------------------------------
        else
        if( Input.GetKeyDown( KeyCode.F3 ) )
        {
            print("Func F3 : Reload Uniform & Emblem List");
            // Each Read method assigns a fresh dictionary, so these Clear calls empty the old
            // instances; any code still holding a reference to them sees empty maps after the
            // reload.
            m_mapUniformSet.Clear();
            m_mapUniformParts.Clear();
            ReadUniformSet();
            ReadUniformParts();
            m_mapEmblem.Clear();
            ReadEmblem();
        }
        //------------------------------------------------------
        else
        if( Input.GetKeyDown( KeyCode.F4 ) )
        {
            int iLang = (int)m_eCurrentLang;
            // Cycles to the next language and wraps: when the value is eDataString.COUNT - 1, the
            // modulo gives 0 and the first language comes back.
            iLang = ( iLang + 1 ) % (int)eDataString.COUNT;
            ILSSingleton<ILSDataManager>.inst.SetCurrentLang( (eDataString)iLang );
            print(string.Format( "Change Language : {0}", m_eCurrentLang ) );
        }
        //------------------------------------------------------
        else
        if( Input.GetKeyDown( KeyCode.F5 ) )
        {
            // ReadString clears and refills m_mapString in place; SetCurrentLang with the
            // unchanged language is then called only so that every registered label fetches the
            // reloaded text.
            ReadString();
            ILSSingleton<ILSDataManager>.inst.SetCurrentLang( m_eCurrentLang );
            print(string.Format( "Reload String!!" ) );
        }
        //------------------------------------------------------
        else
        if( Input.GetKeyDown( KeyCode.F6 ) )
        {
            print(string.Format( "ScreenShot!!" ) );
        }
        //------------------------------------------------------
        else
        if( Input.GetKeyDown( KeyCode.F9 ) ) // 리워드 테스트
        {
            // F9 and F10 drive a reward test against club 1: F9 marks bIsRewardDebug, sets the
            // opponent to an AMatch with club 1 and asks the server to start that match.
            bIsRewardDebug = true;
            ILSLiveTeam.m_OpponentTeam.eMatchType = eILSMatchType.AMatch;
            ILSLiveTeam.m_OpponentTeam.iClubID = 1;
            ILSSingleton<ILSWebServer>.inst.RequestWebServerMatchStart(eILSMatchType.AMatch, 1);
        }
        else
        if( Input.GetKeyDown( KeyCode.F10 ) ) // 리워드 테스트
        {
            // Reports a result for whatever club id is stored on the opponent, which is 1 after
            // F9.
            ILSSingleton<ILSWebServer>.inst.RequestWebServerMatchResult(eILSMatchType.AMatch, ILSLiveTeam.m_OpponentTeam.iClubID, 1, 0);
        }
        else
        if( Input.GetKeyDown( KeyCode.F11 ) )
        {
            ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.LiveReward);
        }
        else
        if( Input.GetKeyDown( KeyCode.F12 ) ) // 백키 이벤트.
        {
            // F12 mimics the device back key: an active back button on a popup takes the press;
            // otherwise, only during a live match, the match is abandoned.
            if( ILSSingleton<ILSCtrlManager>.inst.IsEnableBack() )
            {
                // 팝업이 있다면 Back.
                ILSCtrlBackButton ctrlBackButton = (ILSCtrlBackButton)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.BackButton);
                // Unity's object truth test fails for a missing or destroyed control, so the cast
                // result is checked before it is used.
                if( ctrlBackButton && ctrlBackButton.gameObject.active )
                {
                    ctrlBackButton.OnClickBack();
                }
                else
                {                
                    if( ILSSingleton<ILSPanelManager>.inst.GetCurPanel() == eILSPanel.Live )
                    {
                        // 포기
                        ILSPanelLive pnlLive = (ILSPanelLive)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel( ILSSingleton<ILSPanelManager>.inst.GetCurPanel() );
                        if( pnlLive )
                        {
                            pnlLive.MatchGiveup();
                        }
                    }
                }
            }
        }
        #endregion //[ CHEAT ]
    }

    //--------------------------------------------------
    // 파일 담당 함수.
    public void DeleteCurrentMatchFile()
    {
        // Overwrites the save with an empty string instead of removing it; IsExistMatchFile then
        // reads a single empty field and reports that no match is saved.
        ILSFile.Write(filename_currentMatch, string.Empty);
    }

    //--------------------------------------------------
    public bool IsExistMatchFile()
    {
        // A save counts as present only if it splits into at least two comma-separated fields.
        // Example: an empty file splits into one empty field, so the answer is false; a missing
        // file, read as null, is also false.
        bool bExist = true;
        string def_strRead = ILSFile.Read(filename_currentMatch);

        if(def_strRead != null)
        {
            string def_strDelimiter = ",";
            string def_strResult = def_strRead;
            string[] def_strMatchList = def_strResult.Split(def_strDelimiter.ToCharArray());

            if(def_strMatchList.Length <= 1)
            {
                bExist = false;
            }
        }
        else
        {
            bExist = false;
        }

        return bExist;
    }

    //--------------------------------------------------
    public void LoadCurrentMatchFile()
    {
        // Restores an interrupted match result from the save written by WriteCurrentMatchFile and
        // opens the result popup. Fields are consumed strictly in order: result id, match type,
        // opponent club id, name, emblem, record count, then fifteen stats per team, then three
        // values per record. With two teams and three records that is 6 + 30 + 9 = 45 fields.
        string def_strRead = ILSFile.Read(filename_currentMatch);

        if(def_strRead != null)
        {
            string def_strDelimiter = ",";
            string def_strResult = def_strRead;
            string[] def_strMatchList = def_strResult.Split(def_strDelimiter.ToCharArray());
            
            if(def_strMatchList.Length > 1)
            {
                // The record count and per-player arrays are stored on the result popup itself, so
                // that control must already be registered with ILSCtrlManager when this runs.
                ILSCtrlPopupLiveResult ilsCtrlPopupLiveResult = (ILSCtrlPopupLiveResult)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupLiveResult);

                int iStringIndex = 0;

                // iStringIndex advances once per field read, so any change to the field order here
                // needs the same change in WriteCurrentMatchFile. A non-numeric field makes
                // Convert.ToInt32 throw and too few fields throw an index error; neither is
                // caught.
                ILSWebServer.m_nMatchResultID                      = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                //
                ILSLiveTeam.m_OpponentTeam.eMatchType           = (eILSMatchType)System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                ILSLiveTeam.m_OpponentTeam.iClubID              = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                ILSLiveTeam.m_OpponentTeam.szName               = def_strMatchList[iStringIndex++];
                ILSLiveTeam.m_OpponentTeam.iEmblem              = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                //
                ilsCtrlPopupLiveResult.nRecordCount = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                //
                ILSLiveState.m_State.iScore             = new int[(int)eILSTeam.COUNT];
                ILSLiveState.m_State.iShootCount        = new int[(int)eILSTeam.COUNT];
                ILSLiveState.m_State.iShootOnTarget     = new int[(int)eILSTeam.COUNT];
                ILSLiveState.m_State.iFoulCount          = new int[(int)eILSTeam.COUNT];
                ILSLiveState.m_State.iPassAll           = new int[(int)eILSTeam.COUNT];
                ILSLiveState.m_State.iPassSuccess       = new int[(int)eILSTeam.COUNT];
                ILSLiveState.m_State.iPassRate          = new int[(int)eILSTeam.COUNT];
                ILSLiveState.m_State.iPossetion         = new int[(int)eILSTeam.COUNT];
                ILSLiveState.m_State.iCornerKicks       = new int[(int)eILSTeam.COUNT];
                ILSLiveState.m_State.iFreeKicks         = new int[(int)eILSTeam.COUNT];
                ILSLiveState.m_State.iPenaltyKicks      = new int[(int)eILSTeam.COUNT];
                ILSLiveState.m_State.iTacklesAll        = new int[(int)eILSTeam.COUNT];
                ILSLiveState.m_State.iTacklesSuccess    = new int[(int)eILSTeam.COUNT];
                ILSLiveState.m_State.iTacklesRate       = new int[(int)eILSTeam.COUNT];
                ILSLiveState.m_State.iIntercepting      = new int[(int)eILSTeam.COUNT];

                // Per team the fifteen stats follow the same order as the writer's loop; the
                // arrays above are recreated at eILSTeam.COUNT length just before being filled.
                for(int i = 0; i < (int)eILSTeam.COUNT; i++)
                {
                    ILSLiveState.m_State.iScore[i]              = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ILSLiveState.m_State.iShootCount[i]         = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ILSLiveState.m_State.iShootOnTarget[i]      = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ILSLiveState.m_State.iFoulCount[i]           = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ILSLiveState.m_State.iPassAll[i]            = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ILSLiveState.m_State.iPassSuccess[i]        = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ILSLiveState.m_State.iPassRate[i]           = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ILSLiveState.m_State.iPossetion[i]          = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ILSLiveState.m_State.iCornerKicks[i]        = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ILSLiveState.m_State.iFreeKicks[i]          = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ILSLiveState.m_State.iPenaltyKicks[i]       = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ILSLiveState.m_State.iTacklesAll[i]         = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ILSLiveState.m_State.iTacklesSuccess[i]     = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ILSLiveState.m_State.iTacklesRate[i]        = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ILSLiveState.m_State.iIntercepting[i]       = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                }

                // Each record takes three consecutive fields, player id then goals then assists,
                // matching the writer's record loop.
                ilsCtrlPopupLiveResult.listRecordPlayerID    = new int[ ilsCtrlPopupLiveResult.nRecordCount ];
                ilsCtrlPopupLiveResult.listRecordGoal        = new int[ ilsCtrlPopupLiveResult.nRecordCount ];
                ilsCtrlPopupLiveResult.listRecordAssist      = new int[ ilsCtrlPopupLiveResult.nRecordCount ];

                for( int i = 0; i < ilsCtrlPopupLiveResult.nRecordCount; i++ )
                {
                    ilsCtrlPopupLiveResult.listRecordPlayerID[i]   = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ilsCtrlPopupLiveResult.listRecordGoal[i]        = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                    ilsCtrlPopupLiveResult.listRecordAssist[i]     = System.Convert.ToInt32(def_strMatchList[iStringIndex++]);
                }
                //
                ilsCtrlPopupLiveResult.SetPopup( 1 ); // 재경기 하기
                //
            }
        }
    }

    //---------------------------
    public void WriteCurrentMatchFile( int        nRecordCount
                                                    , ref int[]      listRecordPlayerID
                                                    , ref int[]      listRecordGoal
                                                    , ref int[]      listRecordAssist
                                                    , ref sGameState cState
                                                    )
    {        
        // Builds the single comma-separated line that LoadCurrentMatchFile parses back; only the
        // opponent name can hold free text, which is why it is cut below.
        string strOpInfo = string.Format("{0}", ILSWebServer.m_nMatchResultID);        
        strOpInfo += string.Format(",{0}", (int)ILSLiveTeam.m_OpponentTeam.eMatchType );
        strOpInfo += string.Format(",{0}", ILSLiveTeam.m_OpponentTeam.iClubID );
        //
        string delimiter = ",";
        // Cuts the opponent name at its first comma so it stays one field. Example: "Red,Blue FC"
        // is saved as "Red", keeping every later field at its expected position.
        int iIndex = ILSLiveTeam.m_OpponentTeam.szName.IndexOf( delimiter );
        string strToken = ( iIndex == -1 ) ? ILSLiveTeam.m_OpponentTeam.szName : ILSLiveTeam.m_OpponentTeam.szName.Substring( 0, iIndex );
        strOpInfo += string.Format(",{0}", strToken );
        strOpInfo += string.Format(",{0}", ILSLiveTeam.m_OpponentTeam.iEmblem );
        strOpInfo += string.Format(",{0}", nRecordCount );
        //
        for( int i = 0; i < (int)eILSTeam.COUNT; i++ )
        {
            strOpInfo += string.Format(",{0}", ILSLiveState.m_State.iScore[i]);           // Goal            
            strOpInfo += string.Format(",{0}", ILSLiveState.m_State.iShootCount[i]);      // Shoot
            strOpInfo += string.Format(",{0}", ILSLiveState.m_State.iShootOnTarget[i]);   // Shoot
            strOpInfo += string.Format(",{0}", ILSLiveState.m_State.iFoulCount[i]);        // Foul
            strOpInfo += string.Format(",{0}", ILSLiveState.m_State.iPassAll[i]);         // Pass
            strOpInfo += string.Format(",{0}", ILSLiveState.m_State.iPassSuccess[i]);     // Pass
            strOpInfo += string.Format(",{0}", ILSLiveState.m_State.iPassRate[i]);
            strOpInfo += string.Format(",{0}", ILSLiveState.m_State.iPossetion[i]);
            strOpInfo += string.Format(",{0}", ILSLiveState.m_State.iCornerKicks[i]);
            strOpInfo += string.Format(",{0}", ILSLiveState.m_State.iFreeKicks[i]);
            strOpInfo += string.Format(",{0}", ILSLiveState.m_State.iPenaltyKicks[i]);
            strOpInfo += string.Format(",{0}", ILSLiveState.m_State.iTacklesAll[i]);
            strOpInfo += string.Format(",{0}", ILSLiveState.m_State.iTacklesSuccess[i]);
            strOpInfo += string.Format(",{0}", ILSLiveState.m_State.iTacklesRate[i]);
            strOpInfo += string.Format(",{0}", ILSLiveState.m_State.iIntercepting[i]);
        }

        // nRecordCount must not exceed the length of any of the three record arrays, since all
        // three are read at the same index.
        for( int i = 0; i < nRecordCount; i++ )
        {
            strOpInfo += string.Format(",{0}", listRecordPlayerID[i] );
            strOpInfo += string.Format(",{0}", listRecordGoal[i] );
            strOpInfo += string.Format(",{0}", listRecordAssist[i] );
        }
        
        ILSFile.Write(filename_currentMatch, strOpInfo);
    }

    //--------------------------------------------------------------------------------
    void ReadOptionFile()
    {
        // Ten positional fields, each applied only if the file has that many, so a shorter file
        // keeps the current values for its missing trailing fields. Example: "3,80" sets language
        // value 3 and BGM volume 0.8 and leaves the rest untouched. A missing file changes
        // nothing.
        string def_strRead = ILSFile.Read(filename_option);
        if (def_strRead != null)
        {
            string def_strDelimiter = ",";
            string def_strResult = def_strRead;
            string[] def_strOption = def_strResult.Split(def_strDelimiter.ToCharArray());
            // The language goes through SetCurrentLang, not straight into the static field, so any
            // labels already registered refresh too.
            if (def_strOption.Length > 0)
                ILSSingleton<ILSDataManager>.inst.SetCurrentLang((eDataString)System.Convert.ToInt32(def_strOption[0]));
            // Volumes are stored as whole percentages and divided by 100 here, so 80 becomes 0.8.
            if (def_strOption.Length > 1)
                m_fVolumeBGM = ((float)System.Convert.ToInt32(def_strOption[1])) / 100.0f;
            if (def_strOption.Length > 2)
                m_fVolumeEffect = ((float)System.Convert.ToInt32(def_strOption[2])) / 100.0f;
            if (def_strOption.Length > 3)
                ILSLiveManager.m_curCameraType = (eLiveCamMode)System.Convert.ToInt32(def_strOption[3]);
            // Quick view treats any non-zero value as on, while vibration further down is on only
            // for exactly 1; a stored 2 turns quick view on but vibration off.
            if (def_strOption.Length > 4)
                ILSLiveManager.m_curUseQuickview = (System.Convert.ToInt32(def_strOption[4]) == 0) ? false : true;
            if (def_strOption.Length > 5)
                ILSLiveManager.m_curNameViewType = System.Convert.ToInt32(def_strOption[5]);
            if (def_strOption.Length > 6)
                m_fVolumeLiveEffect = ((float)System.Convert.ToInt32(def_strOption[6])) / 100.0f;
            if (def_strOption.Length > 7)
                ILSLiveManager.m_bVibrationAlram = (System.Convert.ToInt32(def_strOption[7]) == 1) ? true : false;
            if (def_strOption.Length > 8)
                ILSClubManager.inst.SetChatColorIndex(System.Convert.ToInt32(def_strOption[8]));
            if (def_strOption.Length > 9)
                m_iMailListOrder = System.Convert.ToInt32(def_strOption[9]);
        }
    }
    //---------------------------
    public void WriteOptionFile()
    {
        // Writes the fields in the order ReadOptionFile expects; booleans are saved as 0 or 1 and
        // volumes as truncated percentages.
        int iValue = (int)m_eCurrentLang;
        string strOpInfo = string.Format("{0}", iValue);
        iValue = (int)(m_fVolumeBGM * 100);
        strOpInfo += string.Format(",{0}", iValue);
        iValue = (int)(m_fVolumeEffect * 100);
        strOpInfo += string.Format(",{0}", iValue);
        iValue = (int)ILSLiveManager.m_curCameraType;
        strOpInfo += string.Format(",{0}", iValue);
        iValue = (ILSLiveManager.m_curUseQuickview == false) ? 0 : 1;
        strOpInfo += string.Format(",{0}", iValue);
        iValue = ILSLiveManager.m_curNameViewType;
        strOpInfo += string.Format(",{0}", iValue);
        iValue = (int)(m_fVolumeLiveEffect * 100);
        strOpInfo += string.Format(",{0}", iValue);
        iValue = (ILSLiveManager.m_bVibrationAlram == true) ? 1 : 0;
        strOpInfo += string.Format(",{0}", iValue);
        iValue = ILSClubManager.inst.GetChatColorIndex();
        strOpInfo += string.Format(",{0}", iValue);
        iValue = m_iMailListOrder;
        strOpInfo += string.Format(",{0}", iValue);
        ILSFile.Write(filename_option, strOpInfo);
    }

    //--------------------------------------------------------------------------------
    void ReadTutorialFile()
    {
        // A missing file, read as null, leaves StageClear as it is.
        string def_strRead = ILSFile.Read(filename_tutorial);
        if (def_strRead != null)
        {
            string def_strDelimiter = ",";
            string def_strResult = def_strRead;
            string[] def_strTutoclear = def_strResult.Split(def_strDelimiter.ToCharArray());
            // WritTutorialFile ends every value with a comma, so the split always leaves an empty
            // last element. Example: "1,0,1," becomes four parts and three stages are restored.
            // StageClear must have room for every stage listed in the file.
            for( int i = 0; i < def_strTutoclear.Length - 1; i++ ) // 마지막은 아무 의미없는 값이므로 제외
            {
                ILSSingleton<ILSTutorialManager>.inst.StageClear[i] = System.Convert.ToInt32(def_strTutoclear[i]);
            }
        }
    }

    //---------------------------
    public void WritTutorialFile()
    {
        // One value per stage up to eTutorialStage.StageCount, each followed by a comma; that
        // trailing comma is the empty part ReadTutorialFile drops.
        string strOpInfo = string.Empty;
        for( int i = 0; i < (int)eTutorialStage.StageCount; i++ )
        {
            strOpInfo += string.Format("{0},", ILSSingleton<ILSTutorialManager>.inst.StageClear[i] );
        }
        ILSFile.Write(filename_tutorial, strOpInfo);
    }
    //--------------------------------------------------
    //--------------------------------------------------------------------------------
    public void ReadManual()
	{
		// Awake does not call this, so m_mapManual is null until some caller runs it; repeated
		// calls reuse and clear the same dictionary.
		if( m_mapManual == null )
		{
			m_mapManual = new System.Collections.Generic.Dictionary<int, sDataManual>();
		}
		m_mapManual.Clear();
		
		ILSCSV oCSV = new ILSCSV(true);
		if( oCSV.Open( filename_Manual, true ) )
		{
			while( oCSV.ReadLine() )
			{			
                sDataManual element = new sDataManual();
				element.szString = new string[(int)eDataString.COUNT];

                element.iCategory   = oCSV.GetFieldToInt(0);
                element.iTitle      = oCSV.GetFieldToInt(1);

				// Texts start at column 2, one column per eDataString value in enum order.
				for( int iLang = 0; iLang < (int)eDataString.COUNT; iLang++ )
				{
					element.szString[ iLang ] = oCSV.GetField( 2 + iLang );
				}

				// The key is the hash of the category alone, so two rows with the same category
				// make Dictionary.Add throw.
				string Key = string.Format("{0}", element.iCategory);
				m_mapManual.Add( Key.GetHashCode(), element );
			}
			oCSV.Close();
		}
		else
		{
			Debug.LogError( string.Format( "Not Found File ... : {0}", filename_Manual ) );
		}
	}
    //--------------------------------------------------------------------------------
    void ReadFilter()
	{
		// One filter word per row from column 0, kept in file order; ChatFiltering applies them in
		// that order.
		if( m_listFilter == null )
		{
			m_listFilter = new System.Collections.Generic.List<string>();
		}
		m_listFilter.Clear();
		
		ILSCSV oCSV = new ILSCSV(true);
		if( oCSV.Open( filename_Filter, true ) )
		{
			while( oCSV.ReadLine() )
			{			
				string keyName = oCSV.GetField(0);			
				m_listFilter.Add(keyName);
			}
			oCSV.Close();
		}
		else
		{
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_Filter));
		}
	}    
    //-- 채팅시 단어 필터링 
    public string ChatFiltering( string szString )
    {              
        // Matching runs on a lowercased copy while replacement works on the original text with
        // ordinal case-insensitive comparison, so untouched text keeps its casing. Because
        // Contains compares case-sensitively, a filter entry is only found if it is itself
        // lowercase.
        string strlower = szString.ToLower();
        string retstring = szString;
        for( int i = 0; i < m_listFilter.Count; i++ )
        {
            bool isIran = ( IsAlignRight() ) ? true : false;
            string replacestr = (isIran) ? System.Collections.Fa.faConvert(m_listFilter[i]) : m_listFilter[i]; // 페르시아어는 단어를 거꾸로 바꿔줌            

            if ( strlower.Contains( replacestr ) )
            {
                // Each hit is replaced by a fixed emoticon, and the lowercase copy is rebuilt
                // afterwards so later filter words test the already-masked text. Example: "Bad
                // word" with the entry "bad" becomes "(*｀д´) word".
                string convertString = "(*｀д´)";
                retstring = retstring.Replace( replacestr, convertString, System.StringComparison.OrdinalIgnoreCase );

                // 업데이트
                strlower = retstring.ToLower();
            }
        }

        return retstring;
    }
    //--------------------------------------------------
    private void ReadSKU()
    {
        // Builds a fresh map from the item id in column 0 to the store SKU in column 3; a repeated
        // id makes Add throw.
        m_mapitemSKU = new System.Collections.Generic.Dictionary<int, string>();
        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_itemSKU, true))
        {
            while (oCSV.ReadLine())
            {
                int iGPID       = oCSV.GetFieldToInt(0);   //GItemID 
                string strGoods = oCSV.GetField(1);     // 상품 명
                string strGP    = oCSV.GetField(2);     // GP
                string strSKU   = oCSV.GetField(3);     // 스토어 상품 번호
                m_mapitemSKU.Add(iGPID, strSKU);
                
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_itemSKU));
        }
    }

    public string GetSKU(int iGPID)
    {
        // On an unknown id TryGetValue resets the out string to its default, so the result is null
        // rather than the string.Empty set here.
        string strSKU = string.Empty;
        bool found = m_mapitemSKU.TryGetValue( iGPID, out strSKU);
        return strSKU;
    }

    //--------------------------------------------------
    public static eDataString GetCurrentLang()
    {
        return m_eCurrentLang;
    }

    public static bool IsAlignRight()
    {
        // Only IRI is laid out right to left; the string getters use this to route their results
        // through faConvert.
        return ( (m_eCurrentLang == eDataString.IRI) )? true : false;
    }

    //--------------------------------------------------
    public void SetCurrentLang( eDataString eType )
    {
        // The static language is stored first so that labels refreshed below already read the new
        // value; with no registry yet, setting the field is all that happens.
        m_eCurrentLang = eType;

        if( m_mapLocalLabel == null )
        {
            return;
        }

        // Iterates over a copy so that a label registering itself through AddLocalLabel during
        // UpdateLocal does not change the dictionary being enumerated, which would throw.
        System.Collections.Generic.Dictionary<int, ILSLocal> tempDic = new System.Collections.Generic.Dictionary<int, ILSLocal>(m_mapLocalLabel);
    
    	System.Collections.Generic.Dictionary<int, ILSLocal>.Enumerator iterLabel = tempDic.GetEnumerator();
		while( iterLabel.MoveNext() )
		{
			ILSLocal localLabel;
			bool bFind = tempDic.TryGetValue( iterLabel.Current.Key, out localLabel );
			
			// Skips entries whose label is null or whose Unity object has been destroyed, since
			// registry entries are never removed here.
			if( bFind && localLabel )
			{
				localLabel.UpdateLocal();
			}
        }
    }
    //--------------------------------------------------------------------------------
    public static void AddLocalLabel( ILSLocal localLabel )
    {
        // Creates the registry on first use; it is static, so labels can register before or after
        // Awake has run.
        if( m_mapLocalLabel == null )
        {
            m_mapLocalLabel = new System.Collections.Generic.Dictionary<int, ILSLocal>();
        }
        
        // Adding by a fresh counter key means Add never meets a duplicate key here.
        m_mapLocalLabel.Add( localCnt, localLabel );
        localCnt++;
    }


    //--------------------------------------------------------------------------------
    void ReadString()
	{
		// Reuses and clears the existing dictionary, so code holding m_mapString sees the reloaded
		// rows after an F5 reload.
		if( m_mapString == null )
		{
			m_mapString = new System.Collections.Generic.Dictionary<int, sDataString>();
		}
		m_mapString.Clear();
		
		int iCount = 0;
		ILSCSV oCSV = new ILSCSV(true);
		if( oCSV.Open( filename_String, true ) )
		{
			while( oCSV.ReadLine() )
			{
				iCount ++;
				
				sDataString element = new sDataString();
				element.szString = new string[(int)eDataString.COUNT];

				// Key text is column 0 followed by column 1, for example "clientMsg" and "37"
				// giving "clientMsg37"; the GetString overloads rebuild the same text before
				// hashing. Two rows yielding the same key make Add throw.
				string Key = oCSV.GetField(0) + oCSV.GetField(1);
				for( int i = 0; i < (int)eDataString.COUNT; i++ )
				{
					element.szString[ i ] = oCSV.GetField( 2 + i );
				}

				{							
					m_mapString.Add( Key.GetHashCode(), element );
				}
			}
			oCSV.Close();
		}
		else
		{
			Debug.LogError( string.Format( "Not Found File ... : {0}", filename_String ) );
		}
	}
	//--------------------------------------------------

    //--------------------------------------------------
    public string GetString( string szCategory, int iKey )
    {
        //--------------------------
        if( binitial == false )
        {
            // Integer keys are formatted in decimal and appended to the category, so
            // GetString("popupMsg", 12) looks up the hash of "popupMsg12" in the current language.
            return string.Empty;
        }
        //--------------------------

		string Key = szCategory + string.Format("{0}", iKey);
        return GetStringElement( m_eCurrentLang, m_mapString, Key.GetHashCode() );
    }
    
    //--------------------------------------------------
    public string GetString( string szCategory, eDataString forceLang, int iKey )
    {
        if( binitial == false )
        {
            return string.Empty;
        }
        
		string Key = szCategory + string.Format("{0}", iKey);
        // Same lookup but in forceLang instead of the current language; the ENG and name-table
        // fallbacks in GetStringElement still apply.
        return GetStringElement( forceLang, m_mapString, Key.GetHashCode() );
    }

    //--------------------------------------------------
    public string GetString( string szCategory, string szKey )
    {
        //--------------------------
        if( binitial == false )
        {
            return string.Empty;
        }
        //--------------------------
        
		string Key = szCategory + szKey;

        // String-key form for keys that are not plain numbers; category and key are joined with no
        // separator, so "item" and "105" match the same row as the integer form with 105.
        return GetStringElement( m_eCurrentLang, m_mapString, Key.GetHashCode() );
    }
    
    //--------------------------------------------------
    public string GetString( eDataString eType, string szCategory, string szKey )
    {
        //--------------------------
        if( binitial == false )
        {
            return string.Empty;
        }
        //--------------------------
        
		string Key = szCategory + szKey;

        return GetStringElement( eType, m_mapString, Key.GetHashCode() );
    }

    //--------------------------------------------------
    public string GetMailString( string szCategory, string szKey )
    {
        //--------------------------
        string mailString = GetString(szCategory, szKey);
        // A text that begins with # points at an item string: "#105" returns GetString("item",
        // "105"). Only one level is followed, and before loading finishes GetString yields an
        // empty string, which is returned as it is.
        if(mailString.StartsWith("#"))
            return GetString("item", mailString.Substring(1));
        else
            return mailString;
    }

    //--------------------------------------------------
    string GetStringElement( eDataString eType, System.Collections.Generic.Dictionary<int, sDataString> map, int iKey )
    {
        sDataString element;
        // Resolves in order: the requested language, then ENG when that cell is empty, then the
        // name table, and last the marker "_empty", which GetServerErrorMessage tests for.
        string szDef = "_empty";
        
        bool bFind = map.TryGetValue( iKey, out element );
        if( bFind == true )
        {
            // Only an empty cell triggers the ENG fallback; eType must be a valid index into the
            // row's text array.
            if( element.szString[(int)eType] == string.Empty )
            {
                szDef = element.szString[(int)eDataString.ENG];
            }
            else
            {
                szDef = element.szString[(int)eType];
            }
        }
		else
		{
			//----------------------
			string szName = GetStringNameElement( m_mapString_Name, iKey );
			// "Unknown" is the name table's miss marker, so reaching it means neither table had
			// the key.
			if( szName != "Unknown" )
			{
				szDef = szName;
			}
			//----------------------
		}

		// Conversion runs on whichever value the fallback chain produced.
		if( IsAlignRight() )
		{
			return System.Collections.Fa.faConvert(szDef);
		}
        
        return szDef;
    }

    //----------------------------------
    public string GetClientMessage( int paramIndex )
    {
        // Shortcut for the clientMsg category; it goes through the singleton instance, so it
        // answers from that instance's tables whichever object it is called on.
        return ILSSingleton<ILSDataManager>.inst.GetString("clientMsg", paramIndex);
    }

    //----------------------------------
    public string GetClientMessage( string paramIndex ) // 키벨류 개조작업으로 스트링 키값으로 대응 추가..
    {
        return ILSSingleton<ILSDataManager>.inst.GetString("clientMsg", paramIndex);
    }

    //----------------------------------
    public string GetPopupMessage( int paramIndex )
    {
        // Same pattern for the popupMsg category, in both the integer and the string-key form
        // below.
        return ILSSingleton<ILSDataManager>.inst.GetString("popupMsg", paramIndex);
    }

    //----------------------------------
    public string GetPopupMessage( string paramIndex ) // 키벨류 개조작업으로 스트링 키값으로 대응 추가..
    {
        return ILSSingleton<ILSDataManager>.inst.GetString("popupMsg", paramIndex);
    }
    
    //----------------------------------
    void ReadString_Name()
	{
		if( m_mapString_Name == null )
		{
			m_mapString_Name = new System.Collections.Generic.Dictionary<int, sDataString>();
		}
		m_mapString_Name.Clear();
		
		ILSCSV oCSV = new ILSCSV(true);
		if( oCSV.Open( filename_StringName, true ) )
		{
			while( oCSV.ReadLine() )
			{
				sDataString element = new sDataString();
				// Name rows carry only two text columns, read from columns 2 and 3; the key is
				// built the same way as in ReadString, and a duplicate key makes Add throw.
				element.szString = new string[2];

				string Key = oCSV.GetField(0) + oCSV.GetField(1);
				for( int i = 0; i < 2; i++ )
				{
					element.szString[ i ] = oCSV.GetField( 2 + i );
				}

				{					
					m_mapString_Name.Add( Key.GetHashCode(), element );
				}
			}
			oCSV.Close();
		}
		else
		{
			Debug.LogError( string.Format( "Not Found File ... : {0}", filename_StringName ) );
		}
	}
	//--------------------------------------------------

	//--------------------------------------------------
	public string GetStringName( string szCategory, int iKey )
	{
		//--------------------------
		if( binitial == false )
		{
			// Same not-ready guard as GetString; the key is category plus decimal key, hashed,
			// looked up in the name table only.
			return string.Empty;
		}
		//--------------------------
		
		string Key = szCategory + string.Format("{0}", iKey);
		return GetStringNameElement( m_mapString_Name, Key.GetHashCode() );
	}
	
	//--------------------------------------------------
	public string GetStringName( string szCategory, string szKey )
	{
		//--------------------------
		if( binitial == false )
		{
			return string.Empty;
		}
		//--------------------------
		
		string Key = szCategory + szKey;
		return GetStringNameElement( m_mapString_Name, Key.GetHashCode() );
	}

	//----------------------------------
	string GetStringNameElement( System.Collections.Generic.Dictionary<int, sDataString> map, int iKey )
	{
        // Names are stored in just two languages: KOR reads column 0 and every other language
        // reads column 1.
        int langIndex = ( m_eCurrentLang == eDataString.KOR ) ? 0 : 1;
        //
		sDataString element;
        // Returned on a miss; GetStringElement relies on this exact text to recognise that no name
        // was found.
        string szDef = "Unknown";
        
        bool bFind = map.TryGetValue( iKey, out element );
        if( bFind == true )
        {
            szDef = element.szString[ langIndex ];
        }

		if( IsAlignRight() )
		{
			return System.Collections.Fa.faConvert(szDef);
		}
        
		return szDef;
	}

    public string GetServerErrorMessage(eILSServerErrorMessage eServerError)
    {
        int iScriptIndex;

        // Unmapped errors return string.Empty, so callers get nothing to show for codes without a
        // message.
        bool bFind  = m_mapServerError.TryGetValue(eServerError, out iScriptIndex);
        if(bFind == false)
        {
            return string.Empty;
        }
        
        // Builds the serverMsg key from the mapped index. If that string is missing, the generic
        // serverMsg0 text is used as a format with the index as {0}; for example an error mapped
        // to 97 with no serverMsg97 row shows serverMsg0 filled in with 97.
        string  strIndex    = "serverMsg" + string.Format("{0}", iScriptIndex);
        string strResult = GetStringElement( m_eCurrentLang, m_mapString, strIndex.GetHashCode() );
        if( strResult == "_empty" )
        {
            strResult = string.Format( GetString("serverMsg", 0), iScriptIndex );
        }

        return strResult;
    }
    

    //----------------------------------
    void SetServerErrorMessage()
    {
        // Many errors share one message index. Each enum value may appear only once, since a
        // second Add for the same value throws.
        m_mapServerError    = new System.Collections.Generic.Dictionary<eILSServerErrorMessage, int>();

        m_mapServerError.Add(eILSServerErrorMessage.BuyGP_AlreadyReceive                    , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGP_FailedIOSVerify1                  , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGP_FailedIOSVerify2                  , 1);        
        m_mapServerError.Add(eILSServerErrorMessage.BuyGP_FailedIOS                         , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGP_IsNotExistOrderID                 , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGP_FailedVerify1                     , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGP_FailedVerify2                     , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGP_FailedPublicKey                   , 1);

        m_mapServerError.Add(eILSServerErrorMessage.BuyGPIOS_AlreadyReceive                    , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGPIOS_FailedIOSVerify1                  , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGPIOS_FailedIOSVerify2                  , 1);        
        m_mapServerError.Add(eILSServerErrorMessage.BuyGPIOS_FailedIOS                         , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGPIOS_IsNotExistOrderID                 , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGPIOS_FailedVerify1                     , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGPIOS_FailedVerify2                     , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGPIOS_FailedPublicKey                   , 1);

        m_mapServerError.Add(eILSServerErrorMessage.BuyGPWelvatix_AlreadyReceive                    , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGPWelvatix_FailedIOSVerify1                  , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGPWelvatix_FailedIOSVerify2                  , 1);        
        m_mapServerError.Add(eILSServerErrorMessage.BuyGPWelvatix_FailedIOS                         , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGPWelvatix_IsNotExistOrderID                 , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGPWelvatix_FailedVerify1                     , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGPWelvatix_FailedVerify2                     , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGPWelvatix_FailedPublicKey                   , 1);
        m_mapServerError.Add(eILSServerErrorMessage.BuyGPWelvatix_FailedBuyWelvatix                   , 1);

        m_mapServerError.Add(eILSServerErrorMessage.BuyETC_AlreadyMatchPointMax                   , 2);
        m_mapServerError.Add(eILSServerErrorMessage.BuyETC_AlreadyCondtionPointMax                , 2);        
        m_mapServerError.Add(eILSServerErrorMessage.ReceiveMail_AlreadyMatchPointMax              , 2);
        m_mapServerError.Add(eILSServerErrorMessage.ReceiveMail_AlreadyCondtionPointMax           , 2);
        m_mapServerError.Add(eILSServerErrorMessage.MatchReward_AlreadyMatchPointMax              , 2);
        m_mapServerError.Add(eILSServerErrorMessage.MatchReward_AlreadyCondtionPointMax           , 2);

        m_mapServerError.Add(eILSServerErrorMessage.BuyPlayerCard_PlayerCardFull                   , 3);
        m_mapServerError.Add(eILSServerErrorMessage.ReceiveMail_PlayerCardFull                     , 3);
        m_mapServerError.Add(eILSServerErrorMessage.MatchReward_PlayerCardFull                     , 3);
        m_mapServerError.Add(eILSServerErrorMessage.BuyEquipment_CabinetFull                       , 3);
        m_mapServerError.Add(eILSServerErrorMessage.ReceiveMail_CabinetFull                        , 3);
        m_mapServerError.Add(eILSServerErrorMessage.MatchReward_CabinetFull                        , 3);

        m_mapServerError.Add(eILSServerErrorMessage.ReceiveCoupon_IsNotAvailableCouponNumber       , 5);
        m_mapServerError.Add(eILSServerErrorMessage.ReceiveCoupon_AlreadyUseCouponNumber           , 5);
        m_mapServerError.Add(eILSServerErrorMessage.ReceiveCoupon_SameTypeReceiveOnce              , 5);
        m_mapServerError.Add(eILSServerErrorMessage.ReceiveCoupon_IsNotReceiveCreateTime           , 5);

        m_mapServerError.Add(eILSServerErrorMessage.SendChat_IsNotExistWhisperClub                 , 6);
        m_mapServerError.Add(eILSServerErrorMessage.ChatClubInfo_IsNotExistWhisperClub             , 6);

        m_mapServerError.Add(eILSServerErrorMessage.FriendAdd_FriendListFull                       , 33);
        m_mapServerError.Add(eILSServerErrorMessage.FriendAccept_FriendListFull                    , 33);
        m_mapServerError.Add(eILSServerErrorMessage.FriendAccept_OpponentClubFriendListFull        , 34);

        m_mapServerError.Add(eILSServerErrorMessage.FriendAdd_OpponentClubReceiveListFull          , 34);

        m_mapServerError.Add(eILSServerErrorMessage.FriendAdd_StateCannotSendRequest               , 35);

        m_mapServerError.Add(eILSServerErrorMessage.FriendCancel_IsNotRequestState                 , 38);

        m_mapServerError.Add(eILSServerErrorMessage.FriendDelete_DeleteDayMaxOver                  , 39);

        m_mapServerError.Add(eILSServerErrorMessage.AccountLogin_WrongPassword                     , 46);
        m_mapServerError.Add(eILSServerErrorMessage.AccountLogin_IsNotExistAccount                 , 47);

        m_mapServerError.Add(eILSServerErrorMessage.NewAccount_AlreadyExist                        , 64);

        m_mapServerError.Add(eILSServerErrorMessage.ChangeClubName_AlreadyExist                    , 65);
        m_mapServerError.Add(eILSServerErrorMessage.DuplicateClubName_AlreadyExist                 , 65);
        m_mapServerError.Add(eILSServerErrorMessage.DuplicateClubName_AvailableClubName            , 66);

        m_mapServerError.Add(eILSServerErrorMessage.TournamentJoin_JoinPlayerFull                  , 98);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentJoin_AlreadyTournamentJoin           , 99);

        m_mapServerError.Add(eILSServerErrorMessage.GPTicket_AvailableBuyLimitOverAccount           , 123);
        m_mapServerError.Add(eILSServerErrorMessage.GPTicket_RemainPeriodDay                        , 123);

        m_mapServerError.Add(eILSServerErrorMessage.ReceiveMail_ExpiryTimeOver                      , 119);

        m_mapServerError.Add(eILSServerErrorMessage.TournamentJoin_IsNotEnoughSP                    , 97);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentJoin_AlreadyAnotherTournamentJoin     , 100);

        m_mapServerError.Add(eILSServerErrorMessage.WorldRankingMatchTeamSearch_ComingSoonNewSeason, 101);
        m_mapServerError.Add(eILSServerErrorMessage.WorldRankingJoin_ComingSoonNewSeason, 101);
        m_mapServerError.Add(eILSServerErrorMessage.DreamLeagueMatchTeamInfo_ComingSoonNewSeason, 101);
        m_mapServerError.Add(eILSServerErrorMessage.ChallengeAreaJoin_ComingSoonNewSeason, 101);
        m_mapServerError.Add(eILSServerErrorMessage.ChallengeMatchTeamInfo_ComingSoonNewSeason, 101);
        m_mapServerError.Add(eILSServerErrorMessage.WorldRankingNewSeasonAlarm_IsNotMadeNewSeason, 113);
        m_mapServerError.Add(eILSServerErrorMessage.WorldRankingNewSeasonAlarm_IsNotExistSeason, 113);
        m_mapServerError.Add(eILSServerErrorMessage.DreamLeagueNewSeasonAlarm_IsNotMadeNewSeason, 113);
        m_mapServerError.Add(eILSServerErrorMessage.DreamLeagueNewSeasonAlarm_IsNotExistSeason, 113);

        m_mapServerError.Add(eILSServerErrorMessage.AssociationFound_AlreadyJoinOtherAssociation, 130);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationFound_IsNotEnoughSP, 97);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationFound_AlreadyExistName, 65);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationInvite_IsNotExistClub, 6);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationInvite_AssociationMemberFull, 131);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationInvite_AlreadyJoinOtherAssociation, 130);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationInvite_LowTargetClubLevel, 133);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationJoinAccept_AssociationMemberFull, 131);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationJoinAccept_AlreadyJoinOtherAssociation, 130);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationExpulsion_IsNotSameAssociationMember, 132);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationLeaderChange_IsNotSameAssociationMember, 132);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationSubLeaderChange_IsNotSameAssociationMember, 132);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationNameChange_AlreadyExistName, 65);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationJoin_LowTargetClubLevel, 133);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationJoin_AlreadyJoinOtherAssociation, 130);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationJoin_IsNotExistAssociation, 6);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationJoin_AssociationMemberFull, 131);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationInviteAccept_AlreadyJoinOtherAssociation, 130);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationInviteAccept_IsNotExistAssociation, 6);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationInviteAccept_AssociationMemberFull, 131);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationDonation_IsNotEnoughSP, 97);
        m_mapServerError.Add(eILSServerErrorMessage.AssociationBuyItem_IsNotEnoughContribution, 97);
        
        m_mapServerError.Add(eILSServerErrorMessage.TournamentSquadInfo_IsNotMatchList, 200);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentBettingRequest_IsNotMinRound, 201);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentBettingRequest_WrongBetting, 202);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentBettingRequest_AlreadyBetting, 203);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentBettingRequest_FailedPaymentNo, 220);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentBetting_IsNotMinRound, 201);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentBetting_WrongBetting, 202);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentBettingComplete_IsNotMinRound, 201);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentBettingComplete_WrongBetting, 202);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentBettingComplete_AlreadyBetting, 203);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentAdjustmentResult_WrongBetting, 202);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentAdjustmentRequest_AlreadyReceiveHitPrice, 204);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentAdjustmentRequest_IsNotHit, 205);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentAdjustmentRequest_WrongBetting, 202);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentAdjustmentRequest_FailedTransferNo, 221);
        m_mapServerError.Add(eILSServerErrorMessage.TournamentAdjustmentRequest_IsBlockWalletAddress, 222);
        
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketBuyPlayerRequest_IsNotExistTransferMarket, 206);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketBuyPlayerRequest_AlreadyBuyRequest, 219);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketBuyPlayerRequest_PeriodTimeOver, 213);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketBuyPlayerRequest_AlreadyBuyComplete, 207);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketBuyPlayerRequest_IsNotBuy, 208);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketBuyPlayerRequest_FailedPaymentNo, 220);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketBuyPlayerComplete_AlreadyBuyComplete, 207);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketBuyPlayerCancel_AlreadyBuyComplete, 207);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketSellPlayer_IsNotSell, 209);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketSellPlayer_IsExistEquipment, 210);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketSellPlayer_LessThanMinimum, 211);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketSellPlayer_SellPlayerMaxOver, 212);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketAdjustmentRequest_PeriodTimeOver, 213);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketAdjustmentRequest_ImpossibleCancel, 214);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketAdjustmentRequest_AlreadyAdjustmentComplete, 215);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketAdjustmentRequest_AlreadySellCancel, 216);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketAdjustmentRequest_RemainPeriodTime, 217);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketAdjustmentRequest_IsNotSellCancel, 218);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketAdjustmentRequest_AlreadyBuyRequest, 219);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketAdjustmentRequest_FailedTransferNo, 221);
        m_mapServerError.Add(eILSServerErrorMessage.TransferMarketAdjustmentRequest_IsBlockWalletAddress, 222);

        m_mapServerError.Add(eILSServerErrorMessage.DeleteAccount_AlreadyJoinOtherAssociation, 130);
        m_mapServerError.Add(eILSServerErrorMessage.DetachEquipment_CabinetFull, 3);

        m_mapServerError.Add(eILSServerErrorMessage.RefreshGameCash_Failed, 223);
    }

	//--------------------------------------------------
	void ReadPlayer()
	{
		// Assigns new dictionaries each time, so any reference to the previous maps keeps the old
		// rows. Columns 0 to 21 map to the fields in order; a duplicate id makes Add throw.
		m_mapPlayer = new System.Collections.Generic.Dictionary<int, sDataPlayer>();
        m_mapNoramlPlayer = new System.Collections.Generic.Dictionary<int, sDataPlayer>();
		
		ILSCSV oCSV = new ILSCSV(true);
		if( oCSV.Open( filename_Player, true ) )
		{
			while( oCSV.ReadLine() )
			{
				sDataPlayer element = new sDataPlayer();

                // Read Data
                element.iID         = oCSV.GetFieldToInt(0);
                element.iType       = oCSV.GetFieldToInt(1);

                element.szName      = oCSV.GetField(2);
                
                element.iRetire     = oCSV.GetFieldToInt(3);
                element.iNation     = oCSV.GetFieldToInt(4);
                element.iLevel      = oCSV.GetFieldToInt(5);
                element.iNo         = oCSV.GetFieldToInt(6);
                element.iHeight     = oCSV.GetFieldToInt(7);

                element.iWeight     = oCSV.GetFieldToInt(8);
                element.iAge        = oCSV.GetFieldToInt(9);

                element.iPosition   = oCSV.GetFieldToInt(10);
                element.iRace       = oCSV.GetFieldToInt(11);
                
                element.iAttack     = oCSV.GetFieldToInt(12);
                element.iDefense    = oCSV.GetFieldToInt(13);
                element.iDribble    = oCSV.GetFieldToInt(14);
                element.iPass       = oCSV.GetFieldToInt(15);
                element.iStr        = oCSV.GetFieldToInt(16);
                element.iTech       = oCSV.GetFieldToInt(17);
                element.iTeam       = oCSV.GetFieldToInt(18);
                element.iGoalKeeper = oCSV.GetFieldToInt(19);
                element.iCollectionRewardID = oCSV.GetFieldToInt(20);
                element.iCollectionRewardCount = oCSV.GetFieldToInt(21);

                m_mapPlayer.Add( element.iID, element );

                // Only General cards are copied into m_mapNoramlPlayer, which GetNormalPlayer
                // searches.
                if(element.iType == (int)eILSCardType.General)
                {
                    m_mapNoramlPlayer.Add( element.iID, element );
                }
			}
			oCSV.Close();
		}
		else
		{
			Debug.LogError( string.Format( "Not Found File ... : {0}", filename_Player ) );
		}
	}
	//--------------------------------------------------

    //--------------------------------------------------
    public sDataPlayer GetPlayer(int iKey)
    {
        sDataPlayer element;
        // A miss returns the default value of sDataPlayer.
        bool bFind = m_mapPlayer.TryGetValue(iKey, out element);
        return element;
    }
	//--------------------------------------------------

    //--------------------------------------------------
    public sDataPlayer GetNormalPlayer(int iKey)
    {
        sDataPlayer element;
        // Searches only General cards, so a valid id of another card type also comes back as the
        // default value.
        bool bFind = m_mapNoramlPlayer.TryGetValue(iKey, out element);
        return element;
    }
	//--------------------------------------------------

	//--------------------------------------------------
	void ReadMission()
	{
        // Columns: id, icon name, reward, reward count, count and two description keys; keyed by
        // id.
        m_mapMission = new System.Collections.Generic.Dictionary<int, sDataMission>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_Mission, true))
        {
            while (oCSV.ReadLine())
            {
                sDataMission element = new sDataMission();
                // Read Data
                element.iID = oCSV.GetFieldToInt(0);
                element.szIconName = oCSV.GetField(1);
                element.iReward = oCSV.GetFieldToInt(2);
                element.iRewardCount = oCSV.GetFieldToInt(3);
                element.iCount = oCSV.GetFieldToInt(4);
                element.szDesc1 = oCSV.GetField(5);
                element.szDesc2 = oCSV.GetField(6);
                m_mapMission.Add(element.iID, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_Mission));
        }
	}
	//--------------------------------------------------

    //--------------------------------------------------
    public sDataMission GetMission(int iKey)
    {
        sDataMission element;
        element.iID = 0;

        // On a miss TryGetValue writes default(sDataMission), so the caller gets iID 0 with every
        // other field at its default; an iID of 0 is how a miss shows.
        bool bFind = m_mapMission.TryGetValue(iKey, out element);
        return element;
    }
	//--------------------------------------------------

    //--------------------------------------------------
	//--------------------------------------------------
	void ReadPlayerTraining()
	{
        // Six integer columns per row, keyed by the id in column 0.
        m_mapTaining = new System.Collections.Generic.Dictionary<int, sDataTraining>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_Training, true))
        {
            while (oCSV.ReadLine())
            {
                sDataTraining element = new sDataTraining();
                // Read Data
                element.iID = oCSV.GetFieldToInt(0);
                element.iNation = oCSV.GetFieldToInt(1);
                element.iAdven = oCSV.GetFieldToInt(2);
                element.iPanal = oCSV.GetFieldToInt(3);
                element.iPerid = oCSV.GetFieldToInt(4);
                element.iPrice = oCSV.GetFieldToInt(5);

                m_mapTaining.Add(element.iID, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_Training));
        }
	}
	//--------------------------------------------------

    //--------------------------------------------------
    public sDataTraining GetTraingCamp(int iKey)
    {
        sDataTraining element;
        element.iID = 0;

        // A miss yields default(sDataTraining) with iID 0.
        bool bFind = m_mapTaining.TryGetValue(iKey, out element);
        return element;
    }

	//--------------------------------------------------
	//--------------------------------------------------
	void ReadMatchArcade()
	{
        // Arcade teams: id, team name and level; keyed by id.
        m_mapArcade = new System.Collections.Generic.Dictionary<int, sDataArcade>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_Arcade, true))
        {
            while (oCSV.ReadLine())
            {
                sDataArcade element = new sDataArcade();
                // Read Data
                element.iID = oCSV.GetFieldToInt(0);
                element.szTeamName = oCSV.GetField(1);
                element.iLevel = oCSV.GetFieldToInt(2);

                m_mapArcade.Add(element.iID, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_Arcade));
        }
	}
	//--------------------------------------------------

	//--------------------------------------------------
	//--------------------------------------------------
	void ReadMatchArcadeMission()
	{
        // Eight integer columns holding the mission thresholds and reward, keyed by the id in
        // column 0.
        m_mapArcadeMission = new System.Collections.Generic.Dictionary<int, sDataArcadeMission>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_Arcade_Mission, true))
        {
            while (oCSV.ReadLine())
            {
                sDataArcadeMission element = new sDataArcadeMission();
                // Read Data
                element.iID = oCSV.GetFieldToInt(0);
                element.iWin = oCSV.GetFieldToInt(1);
                element.iScore = oCSV.GetFieldToInt(2);
                element.iPossetion = oCSV.GetFieldToInt(3);
                element.iShooting = oCSV.GetFieldToInt(4);
                element.iPassSuccessRate = oCSV.GetFieldToInt(5);
                element.iReward = oCSV.GetFieldToInt(6);
                element.iRewardCount = oCSV.GetFieldToInt(7);

                m_mapArcadeMission.Add(element.iID, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_Arcade_Mission));
        }
	}
	//--------------------------------------------------

	//--------------------------------------------------
	//--------------------------------------------------
	void ReadMatchChallenge()
	{
        // Reads the table named Infinity: id, nation and level, keyed by id.
        m_mapChallenge = new System.Collections.Generic.Dictionary<int, sDataChallenge>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_Challenge, true))
        {
            while (oCSV.ReadLine())
            {
                sDataChallenge element = new sDataChallenge();
                // Read Data
                element.iID = oCSV.GetFieldToInt(0);
                element.iNation = oCSV.GetFieldToInt(1);
                element.iLevel = oCSV.GetFieldToInt(2);

                m_mapChallenge.Add(element.iID, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_Challenge));
        }
	}
	//--------------------------------------------------

    //--------------------------------------------------
    public sDataChallenge GetChallengeData(int iKey)
    {
        sDataChallenge element;
        element.iID = 0;

        // A miss yields default(sDataChallenge) with iID 0.
        bool bFind = m_mapChallenge.TryGetValue(iKey, out element);
        return element;
    }
	//--------------------------------------------------

	//--------------------------------------------------
	void ReadItem()
	{
        // Column 11 is read as a float and every other numeric column as an int; rows are keyed by
        // the id in column 0.
        m_mapItem = new System.Collections.Generic.Dictionary<int, sDataItem>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_Item, true))
        {
            while (oCSV.ReadLine())
            {
                sDataItem element = new sDataItem();
                // Read Data
                element.iID = oCSV.GetFieldToInt(0);
                string strName = oCSV.GetField(1);
                element.iType = oCSV.GetFieldToInt(2);

                element.szKeyType = oCSV.GetField(3);
                element.szKeyName = oCSV.GetField(4);
                element.szKeyDes1 = oCSV.GetField(5);
                element.szKeyDes2 = oCSV.GetField(6);

                element.nShopCategory = oCSV.GetFieldToInt(7);
                element.nShopIndex = oCSV.GetFieldToInt(8);

                element.szKeyPay = oCSV.GetField(9);
                element.iPrice = oCSV.GetFieldToInt(10);
                element.fPriceUSD = oCSV.GetFieldToFloat(11);
                element.iPriceTWD = oCSV.GetFieldToInt(12);
                element.iPriceIRI = oCSV.GetFieldToInt(13);

                element.G1 = oCSV.GetFieldToInt(14);
                element.G2 = oCSV.GetFieldToInt(15);
                element.G3 = oCSV.GetFieldToInt(16);
                element.G4 = oCSV.GetFieldToInt(17);
                element.G5 = oCSV.GetFieldToInt(18);
                element.G6 = oCSV.GetFieldToInt(19);

                m_mapItem.Add(element.iID, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_Item));
        }
	}
	//--------------------------------------------------

    //--------------------------------------------------
    public sDataItem GetItem(int iKey)
    {
        sDataItem element;
        element.iID = 0;
        
        // A miss yields default(sDataItem) with iID 0.
        bool bFind = m_mapItem.TryGetValue(iKey, out element);
        return element;
    }
    //--------------------------------------------------
	//-----------------------
	//  상점 Item 리스트
	public System.Collections.Generic.List<sDataItem> GetShopList()
	{
		System.Collections.Generic.List<sDataItem> listData = new System.Collections.Generic.List<sDataItem>();
		System.Collections.Generic.Dictionary<int, sDataItem>.Enumerator iterData = m_mapItem.GetEnumerator();
		while( iterData.MoveNext() )
		{
			// Items with ids of 10000 and above make up the shop list; they are returned in the
			// dictionary's enumeration order.
			if( iterData.Current.Key >= 10000 )
			{
				sDataItem element;
				
				if( m_mapItem.TryGetValue( iterData.Current.Key, out element ) )
				{
					listData.Add( element );
				}
			}
		}
		return listData;
	}

    //--------------------------------------------------
    void ReadPackageItem()
    {
        // Each package lists five item and count pairs in columns 2 to 11 after its id and buy
        // limit.
        m_mapPackageItem = new System.Collections.Generic.Dictionary<int, sDataPackageItem>();

        ILSCSV oCSV = new ILSCSV(true);
        if( oCSV.Open( filename_PackageItem, true ) )
        {
            while( oCSV.ReadLine() )
            {
                sDataPackageItem element = new sDataPackageItem();
                // Read Data
                element.iID = oCSV.GetFieldToInt(0);
                element.iBuyLimitCount = oCSV.GetFieldToInt(1);

                element.iItem1 = oCSV.GetFieldToInt(2);
                element.iCount1 = oCSV.GetFieldToInt(3);
                element.iItem2 = oCSV.GetFieldToInt(4);
                element.iCount2 = oCSV.GetFieldToInt(5);
                element.iItem3 = oCSV.GetFieldToInt(6);
                element.iCount3 = oCSV.GetFieldToInt(7);
                element.iItem4 = oCSV.GetFieldToInt(8);
                element.iCount4 = oCSV.GetFieldToInt(9);
                element.iItem5 = oCSV.GetFieldToInt(10);
                element.iCount5 = oCSV.GetFieldToInt(11);
                
                
                m_mapPackageItem.Add( element.iID, element );
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError( string.Format( "Not Found File ... : {0}", filename_PackageItem ) );
        }
    }
    //--------------------------------------------------

    //--------------------------------------------------
    public sDataPackageItem GetPackageItem( int iKey )
    {
        sDataPackageItem element;
        element.iID = 0;
        
        // A miss yields default(sDataPackageItem) with iID 0 and every pair zero.
        bool bFind = m_mapPackageItem.TryGetValue( iKey, out element );
        return element;
    }
    //--------------------------------------------------

	//--------------------------------------------------
	void ReadShopItem()
	{
		// Keyed by id; column 2 gives the prefab name.
		m_mapShopItem = new System.Collections.Generic.Dictionary<int, sDataShopItem>();
		
		ILSCSV oCSV = new ILSCSV(true);
		if( oCSV.Open( filename_ShopItem, true ) )
		{
			while( oCSV.ReadLine() )
			{
				sDataShopItem element = new sDataShopItem();
				// Read Data
                element.iID = oCSV.GetFieldToInt(0);
                string KeyID = oCSV.GetField(1);
                element.szPrefab = oCSV.GetField(2);
				
				m_mapShopItem.Add( element.iID, element );
			}
			oCSV.Close();
		}
		else
		{
			Debug.LogError( string.Format( "Not Found File ... : {0}", filename_ShopItem ) );
		}		
	}
	//--------------------------------------------------

    //--------------------------------------------------
    public sDataShopItem GetShopItem( int iKey )
    {
        sDataShopItem element;
        element.iID = 0;
        
        // A miss yields default(sDataShopItem) with iID 0 and a null prefab name.
        bool bFind = m_mapShopItem.TryGetValue( iKey, out element );
        return element;
    }
    //--------------------------------------------------
    
    //--------------------------------------------------
    void ReadEvent()
    {
        // Event collect rewards keyed by the index in column 0; a repeated index makes Add throw.
        m_mapEventCollect = new System.Collections.Generic.Dictionary<int, sDataEvent_Reward>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_Event, true))
        {
            while (oCSV.ReadLine())
            {
                sDataEvent_Reward element = new sDataEvent_Reward();
                // Read Data
                element.iIndex = oCSV.GetFieldToInt(0);
                element.szRank = oCSV.GetField(1); // 인덱스
                element.szKeyBenefit1 = oCSV.GetField(2);  // 수령 혜택
                element.iKeyBenefit1 = oCSV.GetFieldToInt(3);  // 수령 혜택
                element.szKeyBenefit2 = oCSV.GetField(4);  // 추가 혜택
                m_mapEventCollect.Add(element.iIndex, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_Event));
        }
    }
    //--------------------------------------------------

    //--------------------------------------------------
    void ReadEventBingo()
    {
        // Bingo rewards keyed by index, with the item id from column 1 and the count from column
        // 3.
        m_mapEventBingo = new System.Collections.Generic.Dictionary<int, sDataEventBingo_Reward>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_Event_Bingo, true))
        {
            int count = 0;
            while (oCSV.ReadLine())
            {
                sDataEventBingo_Reward element = new sDataEventBingo_Reward();
                // Read Data
                element.iIndex = oCSV.GetFieldToInt(0);
                element.iItemID = oCSV.GetFieldToInt(1);  // 수령 혜택
                string type = oCSV.GetField(2);
                element.iCount = oCSV.GetFieldToInt(3);  // 추가 혜택
                m_mapEventBingo.Add(element.iIndex, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_Event_Bingo));
        }
    }
    //--------------------------------------------------
    //--------------------------------------------------
    void ReadVIP()
    {
        // VIP rows keyed by level; GetShopVIPPoint walks them in table order, so rows need to
        // appear with rising iNeedGP.
        m_mapVIP = new System.Collections.Generic.Dictionary<int, sDataVIP>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_VIP, true))
        {
            while (oCSV.ReadLine())
            {
                sDataVIP element = new sDataVIP();
                // Read Data
                element.iLevel = oCSV.GetFieldToInt(0);
                element.iNeedGP = oCSV.GetFieldToInt(1);  // 비용
                element.szKeyBenefit1 = oCSV.GetField(2);   // 혜택 몇개? Gp, SP
                element.szKeyBenefit1_Type = oCSV.GetField(3);   // 혜택 몇개? Gp, SP
                element.szKeyBenefit2 = oCSV.GetField(4);   // 혜택 얻을 수 있는 카드
                m_mapVIP.Add(element.iLevel, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_VIP));
        }
    }
    //--------------------------------------------------

    //-----------------------
    //  상점 VIP 리스트
    public System.Collections.Generic.List<sDataVIP> GetShopVIPList()
    {
        System.Collections.Generic.List<sDataVIP> listData = new System.Collections.Generic.List<sDataVIP>();
        System.Collections.Generic.Dictionary<int, sDataVIP>.Enumerator iterData = m_mapVIP.GetEnumerator();
        while (iterData.MoveNext())
        {
            // Levels of 0 and below are left out of the shop list.
            if (iterData.Current.Key > 0)
            {
                sDataVIP element;

                if (m_mapVIP.TryGetValue(iterData.Current.Key, out element))
                {
                    listData.Add(element);
                }
            }
        }
        return listData;
    }

    //--------------------------------------------------
    public sDataVIP GetShopVIP(int iKey)
    {
        sDataVIP element;
        element.iLevel = 0;

        // A miss yields default(sDataVIP) with level 0.
        bool bFind = m_mapVIP.TryGetValue(iKey, out element);
        return element;
    }
    //--------------------------------------------------

    //--------------------------------------------------
    public sDataVIP GetShopVIPPoint(int iVIPPoint)
    {
        // Returns the highest level whose iNeedGP is within iVIPPoint, scanning levels above 0 in
        // table order and stopping at the first that costs more. Example: levels 1 to 3 needing
        // 100, 500 and 1000 with 600 points give level 2; fewer than 100 points give level 0. Only
        // level, cost and the two benefit keys are copied.
        sDataVIP element;
        element = new sDataVIP();
        element.iLevel = 0;
        System.Collections.Generic.Dictionary<int, sDataVIP>.Enumerator iterData = m_mapVIP.GetEnumerator();
        while (iterData.MoveNext())
        {
            if (iterData.Current.Key > 0)
            {
                sDataVIP subelement;

                bool bFind = m_mapVIP.TryGetValue(iterData.Current.Key, out subelement);
                if (subelement.iNeedGP <= iVIPPoint)
                {
                    element.iLevel = subelement.iLevel;
                    element.iNeedGP = subelement.iNeedGP;
                    element.szKeyBenefit1 = subelement.szKeyBenefit1;
                    element.szKeyBenefit2 = subelement.szKeyBenefit2;
                }
                else{
                    break;
                }
            }
        }
        return element;
    }
    //--------------------------------------------------

    //--------------------------------------------------
    void ReadDreamLeagueReward()
    {
        // Column 0 is the league name, then eDisplayData.DreamLeagueReward groups of rank name, GP
        // key and SP key. With three groups that is columns 1 to 9; group i starts at column 1 +
        // 3i.
        m_listDreamLeague = new System.Collections.Generic.List<sDataDreamLeague>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_DreamLeague, true))
        {
            while (oCSV.ReadLine())
            {
                sDataDreamLeague element = new sDataDreamLeague();
                // Read Data
                element.szKeyLeagueName = oCSV.GetField(0);

                element.szRankName = new string[(int)eDisplayData.DreamLeagueReward];
                element.szKeyRewardGP = new string[(int)eDisplayData.DreamLeagueReward];
                element.szKeyRewardSP = new string[(int)eDisplayData.DreamLeagueReward];
                int cnt = 1;
                for (int i = 0; i < (int)eDisplayData.DreamLeagueReward; i++)
                {
                    element.szRankName[i] = oCSV.GetField(cnt++);
                    element.szKeyRewardGP[i] = oCSV.GetField(cnt++);
                    element.szKeyRewardSP[i] = oCSV.GetField(cnt++);
                }

                m_listDreamLeague.Add(element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_DreamLeague));
        }
    }
    //--------------------------------------------------

    //--------------------------------------------------
    void ReadWorldRankingReward()
    {
        // World ranking rewards kept as a list in file order: rank, title, GP key and SP key.
        m_listWorldRanking = new System.Collections.Generic.List<sDataWorldRanking>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_WorldRanking, true))
        {
            while (oCSV.ReadLine())
            {
                sDataWorldRanking element = new sDataWorldRanking();
                // Read Data
                element.iRank = oCSV.GetFieldToInt(0);
                element.szTitle = oCSV.GetField(1); // 인덱스
                element.szKeyRewardGP = oCSV.GetField(2);   // 보상 GP
                element.szKeyRewardSP = oCSV.GetField(3);   // 보상 SP
                m_listWorldRanking.Add(element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_WorldRanking));
        }
    }
    //--------------------------------------------------
    //--------------------------------------------------
    void ReadTournamentReward()
    {
        // Tournament rewards kept in file order with type, rank, rank text and three reward keys;
        // lookups by type or rank are left to callers.
        m_listTour = new System.Collections.Generic.List<sDataTournament>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_Tour, true))
        {
            while (oCSV.ReadLine())
            {
                sDataTournament element = new sDataTournament();
                // Read Data
                element.iType = oCSV.GetFieldToInt(0);
                element.iRank = oCSV.GetFieldToInt(1);
                element.szRank = oCSV.GetField(2);
                element.szKeyRewardItem = oCSV.GetField(3);   // 보상
                element.szKeyRewardCount = oCSV.GetField(4);   // 보상
                element.szKeyRewardSP = oCSV.GetField(5);   // 보상
                m_listTour.Add(element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_Tour));
        }
    }
    //--------------------------------------------------

    //--------------------------------------------------
    void ReadTournamentSchedule()
    {
        // Column 0 of each row is skipped; columns 1 to eTourScheduleState.COUNT are appended one
        // after another, building the flat list described at m_listTourSchedule.
        m_listTourSchedule = new System.Collections.Generic.List<int>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_TourSchedule, true))
        {
            while (oCSV.ReadLine())
            {
                string keytime = oCSV.GetField(0);
                for (int i = 0; i < (int)eTourScheduleState.COUNT; i++)
                {
                    int value = oCSV.GetFieldToInt(1 + i);
                    m_listTourSchedule.Add(value);
                }
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_TourSchedule));
        }
    }

    /// <summary>
    /// Coroutine that never ends on its own: it checks the schedule 10 seconds after starting and
    /// then every 60 seconds (50 plus 10). It has to be run with StartCoroutine and stops only when
    /// its host stops it or is destroyed.
    /// </summary>
    public IEnumerator StartTourNotice()
    {
        while (true)
        {
            yield return new WaitForSeconds(10);
            GetTourNextSchedule();            
            yield return new WaitForSeconds(50);
        }
    }

    public int GetTourNextSchedule()
    {
        // Returns how far the next schedule entry lies ahead of the global timer, and posts a chat
        // notice when a main tournament stage is reached.
        int remainTime = ILSGlobal.GetGlobalTimer();
        // A timer lower than on the previous call means it wrapped, so the scan restarts at entry
        // 0 and every notice flag is set again.
        if (remainTime < oldTime)
        {
            curScheduleIndex = 0;
            for( int i = 0; i < noticeEnable.Length; i++ )
            {
                noticeEnable[i] = true;
            }
        }
        oldTime = remainTime;
        // Finds the first entry past the timer, starting from the position found last time.
        for (int i = curScheduleIndex; i < m_listTourSchedule.Count; i++)
        {
            if (m_listTourSchedule[i] > remainTime)
            {
                curScheduleIndex = i;
                // The entry index splits into row and column. Example with COUNT 12: entry 29
                // gives row 2 and column 5, and m_curTourDesc becomes 4; column 0 gives 0 because
                // of the Max.
                m_curTourIndex = i / (int)eTourScheduleState.COUNT;
                m_curTourDesc = System.Math.Max( 0, (i % (int)eTourScheduleState.COUNT) - 1); // 0이면 이전 회차의 스케쥴 정보이므로 -1
                // If the column is one of the main stages and its flag is still set, one
                // tourTimeNotice string for that column is posted and the flag cleared, so each
                // stage is announced once per cycle.
                for (int j = 0; j < mainTourIndex.Length; j++)
                {
                    if (mainTourIndex[j] == m_curTourDesc && noticeEnable[j])
                    {
                        ILSSingleton<ILSCtrlManager>.inst.AddTourNitoceChatList(ILSSingleton<ILSDataManager>.inst.GetString("tourTimeNotice", m_curTourDesc));
                        noticeEnable[j] = false;
                        break;
                    }
                }
                // The result is the distance, in the timer's units, from now to that entry.
                return ( m_listTourSchedule[i] - remainTime );
            }
        }

        // No entry lies ahead: the scan rewinds to 0 and the result is 86400 minus the timer.
        curScheduleIndex = 0;
        return ( 86400 - remainTime );
    }

    public bool IsBetEnable()
    {
        // True when the current schedule column is one of 0, 4, 6, 8 or 10; since m_curTourDesc
        // starts at 0, this is true before the schedule has ever been checked.
        for ( int j = 0; j < mainTourIndex.Length; j++ )
        {
            if ( mainTourIndex[j] == m_curTourDesc )
            {
                return true;
            }
        }
        return false;
    }

    //--------------------------------------------------
    void ReadChallengeReward()
    {
        m_listChallengeReward = new System.Collections.Generic.List<sDataChallengeReward>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_ChallengeReward, true))
        {
            while (oCSV.ReadLine())
            {
                sDataChallengeReward element = new sDataChallengeReward();
                // Read Data
                element.iGroup = oCSV.GetFieldToInt(0);
                element.szKeyGroupName = oCSV.GetField(1);

                element.szRankName = new string[(int)eDisplayData.ChallengeReward];
                element.szKeyReward1 = new string[(int)eDisplayData.ChallengeReward];
                element.szKeyReward2 = new string[(int)eDisplayData.ChallengeReward];
                // Rank triples start at column 2 after the group id and group name; group i begins
                // at column 2 + 3i.
                int cnt = 2;
                for (int i = 0; i < (int)eDisplayData.ChallengeReward; i++)
                {
                    element.szRankName[i] = oCSV.GetField(cnt++);
                    element.szKeyReward1[i] = oCSV.GetField(cnt++);
                    element.szKeyReward2[i] = oCSV.GetField(cnt++);
                }

                m_listChallengeReward.Add(element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_ChallengeReward));
        }
    }
    //--------------------------------------------------

    //--------------------------------------------------
    public sDataChallengeReward GetChallengeGroupReward(int iGroup)
    {
        // Linear search in file order; the first row with a matching group wins.
        for (int i = 0; i < m_listChallengeReward.Count; i++)
        {
            if (m_listChallengeReward[i].iGroup == iGroup)
            {
                return m_listChallengeReward[i];
            }
        }        
        // A miss returns a new value with iGroup 0 and null reward arrays.
        return new sDataChallengeReward() { iGroup = 0 };
    }
    //--------------------------------------------------
    //--------------------------------------------------
	void ReadClubLevel()
	{
        // Club levels keyed by level: stamina, condition cooldown, experience and social level
        // limit.
        m_mapClubLevel = new System.Collections.Generic.Dictionary<int, sDataClubLevel>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_ClubLevel, true))
        {
            while (oCSV.ReadLine())
            {
                sDataClubLevel element = new sDataClubLevel();
                // Read Data
                element.iLevel = oCSV.GetFieldToInt(0);
                element.iStamina = oCSV.GetFieldToInt(1);
                element.iCondiCooltime = oCSV.GetFieldToInt(2);
                element.iEXP = oCSV.GetFieldToInt(3);
                element.iSocialLevelLimit = oCSV.GetFieldToInt(4);

                m_mapClubLevel.Add(element.iLevel, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_ClubLevel));
        }
	}
    //--------------------------------------------------

    //--------------------------------------------------
    public sDataClubLevel GetClubLevel(int iKey)
    {
        sDataClubLevel element;
        element.iLevel = 0;

        // Both branches return the same variable; a miss gives default(sDataClubLevel) with level
        // 0.
        bool bFind = m_mapClubLevel.TryGetValue(iKey, out element);
        if (bFind)
        {
            return element;
        }
        return element;
    }
	//--------------------------------------------------

	//--------------------------------------------------
	void ReadSocial()
	{
        // Social rows keyed by the level in column 0, with three integer values after it.
        m_mapSocial = new System.Collections.Generic.Dictionary<int, sDataSocial>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_Social, true))
        {
            while (oCSV.ReadLine())
            {
                sDataSocial element = new sDataSocial();
                // Read Data
                element.iLevel = oCSV.GetFieldToInt(0);
                element.iAddmoney = oCSV.GetFieldToInt(1);
                element.iCommission = oCSV.GetFieldToInt(2);
                element.iSecond = oCSV.GetFieldToInt(3);

                m_mapSocial.Add(element.iLevel, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_Social));
        }
	}
	//--------------------------------------------------
   
    //--------------------------------------------------
    public sDataSocial GetSocial(int iKey)
    {
        sDataSocial element;
        element.iLevel = 0;
        
        // A miss gives default(sDataSocial) with level 0.
        bool bFind = m_mapSocial.TryGetValue(iKey, out element);
        if( bFind )
        {
            return element;
        }
		return element;
    }
	//--------------------------------------------------

    //--------------------------------------------------
    void ReadPlayerLevel()
    {
        // Player levels keyed by level, with separate experience needs for General and Hero cards.
        m_mapPlayerLevel = new System.Collections.Generic.Dictionary<int, sDataPlayerLevel>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_PlayerLevel, true))
        {
            while (oCSV.ReadLine())
            {
                sDataPlayerLevel element = new sDataPlayerLevel();
                // Read Data
                element.iLevel = oCSV.GetFieldToInt(0);
                element.iNeedExp = oCSV.GetFieldToInt(1);
                element.iNeedHeroExp = oCSV.GetFieldToInt(2);
                m_mapPlayerLevel.Add(element.iLevel, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_PlayerLevel));
        }
    }
    //--------------------------------------------------

    //--------------------------------------------------
    public sDataPlayerLevel GetPlayerLevel(int iKey)
    {
        sDataPlayerLevel element;
        element.iLevel = 0;

        bool bFind = m_mapPlayerLevel.TryGetValue(iKey, out element);
        if (bFind)
        {
            return element;
        }
        return element;
    }
    //--------------------------------------------------
    //--------------------------------------------------
    public int GetPlayerLevel(int iKey, int iCardType)
    {
        // Picks the experience need for the card type: General reads iNeedExp, Hero reads
        // iNeedHeroExp, any other type gives 0, and an unknown level gives 0 through the default
        // row.
        int iExp = 0;
        sDataPlayerLevel element = GetPlayerLevel(iKey);
        if (iCardType == (int)eILSCardType.General)
        {
            iExp = element.iNeedExp;
        }
        else if (iCardType == (int)eILSCardType.Hero)
        {
            iExp = element.iNeedHeroExp;
        }
        return iExp;
    }
    //--------------------------------------------------
    //--------------------------------------------------
    void ReadPlayerSkill()
    {
        // Skill rows: id, name, then eight stat columns in the same order as the player table's
        // stats.
        m_mapPlayerSkill = new System.Collections.Generic.Dictionary<int, sDataPlayerSkill>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_PlayerSkill, true))
        {
            while (oCSV.ReadLine())
            {
                sDataPlayerSkill element = new sDataPlayerSkill();
                // Read Data
                element.iID = oCSV.GetFieldToInt(0);
                element.szName = oCSV.GetField(1);
                element.iAttack = oCSV.GetFieldToInt(2);
                element.iDefense = oCSV.GetFieldToInt(3);
                element.iDribble = oCSV.GetFieldToInt(4);
                element.iPass = oCSV.GetFieldToInt(5);
                element.iStr = oCSV.GetFieldToInt(6);
                element.iTech = oCSV.GetFieldToInt(7);
                element.iTeam = oCSV.GetFieldToInt(8);
                element.iGoalKeeper = oCSV.GetFieldToInt(9);

                m_mapPlayerSkill.Add(element.iID, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_PlayerSkill));
        }
    }
    //--------------------------------------------------

    //--------------------------------------------------
    public sDataPlayerSkill GetPlayerSkill(int iKey)
    {
        sDataPlayerSkill element;
        element.iID = 0;

        // A miss gives default(sDataPlayerSkill) with iID 0 and zero stats.
        bool bFind = m_mapPlayerSkill.TryGetValue(iKey, out element);
        if (bFind)
        {
            return element;
        }
        return element;
    }
	//--------------------------------------------------

	//--------------------------------------------------
	void ReadDaily()
	{
        // Daily rewards keyed by id, with the reward item from column 2 and its count from column
        // 3.
        m_mapDaily = new System.Collections.Generic.Dictionary<int, sDataDaily>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_Daily, true))
        {
            while (oCSV.ReadLine())
            {
                sDataDaily element = new sDataDaily();
                // Read Data
                element.iID = oCSV.GetFieldToInt(0);
                string strDay = oCSV.GetField(1);
                element.iReward = oCSV.GetFieldToInt(2);
                element.iCount = oCSV.GetFieldToInt(3);
                m_mapDaily.Add(element.iID, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_Daily));
        }
	}
	//--------------------------------------------------

    //--------------------------------------------------
    public System.Collections.Generic.List<sDataDaily> GetDailyList()
    {
        System.Collections.Generic.List<sDataDaily> listData = new System.Collections.Generic.List<sDataDaily>();
        System.Collections.Generic.Dictionary<int, sDataDaily>.Enumerator iterData = m_mapDaily.GetEnumerator();
        while (iterData.MoveNext())
        {
            // Ids of 0 and below are left out of the list.
            if (iterData.Current.Key > 0)
            {
                sDataDaily element;
                if (m_mapDaily.TryGetValue(iterData.Current.Key, out element))
                {
                    listData.Add(element);
                }
            }
        }
        return listData;
    }

    //--------------------------------------------------
    public sDataDaily GetDaily(int iKey)
    {
        sDataDaily element;
        element.iID = 0;

        // A miss gives default(sDataDaily) with iID 0.
        bool bFind = m_mapDaily.TryGetValue(iKey, out element);
        if (bFind)
        {
            return element;
        }
        return element;
    }

	//--------------------------------------------------
	//--------------------------------------------------
	void ReadStarter()
	{
        // Starter deck rows keyed by id: set, license, position and formation.
        m_mapStarter = new System.Collections.Generic.Dictionary<int, sDataStarter>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_Starter, true))
        {
            while (oCSV.ReadLine())
            {
                sDataStarter element = new sDataStarter();
                // Read Data
                element.iID = oCSV.GetFieldToInt(0);
                element.iSet = oCSV.GetFieldToInt(1);
                element.iLicense = oCSV.GetFieldToInt(2);
                element.iPosition = oCSV.GetFieldToInt(3);
                element.iFormation = oCSV.GetFieldToInt(4);
                m_mapStarter.Add(element.iID, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_Starter));
        }
	}
	//--------------------------------------------------
    
    //--------------------------------------------------
    public System.Collections.Generic.List<sDataStarter> GetStarterSet(int iSet)
    {
        System.Collections.Generic.List<sDataStarter> listData = new System.Collections.Generic.List<sDataStarter>();
        System.Collections.Generic.Dictionary<int, sDataStarter>.Enumerator iterData = m_mapStarter.GetEnumerator();
        while (iterData.MoveNext())
        {
            if (iterData.Current.Key > 0)
            {
                sDataStarter element;
                if (m_mapStarter.TryGetValue(iterData.Current.Key, out element))
                {
                    // Keeps the rows of one set, in dictionary enumeration order.
                    if(element.iSet == iSet)
                        listData.Add(element);
                }
            }
        }
        return listData;
    }

    //--------------------------------------------------
    public System.Collections.Generic.List<sDataStarter> GetStarterAceCard()
    {
        System.Collections.Generic.List<sDataStarter> listData = new System.Collections.Generic.List<sDataStarter>();
        System.Collections.Generic.Dictionary<int, sDataStarter>.Enumerator iterData = m_mapStarter.GetEnumerator();
        while (iterData.MoveNext())
        {
            if (iterData.Current.Key > 0)
            {
                sDataStarter element;
                if (m_mapStarter.TryGetValue(iterData.Current.Key, out element))
                {
                    // Keeps rows from sets up to 3 whose license value is 30000 or more.
                    if(element.iSet <= 3 && element.iLicense >= 30000)
                        listData.Add(element);
                }
            }
        }
        return listData;
    }

	//--------------------------------------------------
	//--------------------------------------------------
	void ReadPlayerCustume()
	{
        // Costume rows keyed by id: hair type, hair color code and skin color code from columns 2
        // to 4.
        m_mapPlayerCustume = new System.Collections.Generic.Dictionary<int, sDataPlayerCustume>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_PlayerCustume, true))
        {
            while (oCSV.ReadLine())
            {
                sDataPlayerCustume element = new sDataPlayerCustume();
                // Read Data
                element.iID = oCSV.GetFieldToInt(0);
                string strName = oCSV.GetField(1);
                element.iHairType = oCSV.GetFieldToInt(2);
                element.iHairColorCode = oCSV.GetFieldToInt(3);
                element.iSkinColorCode = oCSV.GetFieldToInt(4);
                m_mapPlayerCustume.Add(element.iID, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_PlayerCustume));
        }
	}
	//--------------------------------------------------
    
	//--------------------------------------------------
    public sDataPlayerCustume GetPlayerCustume(int iKey)
    {
        sDataPlayerCustume element;
        element.iID = 0;
        
        // A miss gives default(sDataPlayerCustume) with iID 0.
        bool bFind = m_mapPlayerCustume.TryGetValue(iKey, out element);
        if( bFind )
        {
            return element;
        }
		return element;
    }
	//--------------------------------------------------

    //--------------------------------------------------
    void ReadEmblem()
    {
        m_mapEmblem = new System.Collections.Generic.Dictionary<int, sDataEmblem>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_Emblem, true))
        {
            while (oCSV.ReadLine())
            {
                sDataEmblem element = new sDataEmblem();

                // Read Data

                element.iType = oCSV.GetFieldToInt(0);
                element.iIndex = oCSV.GetFieldToInt(1);
                element.szSpriteName = oCSV.GetField(2);
                element.iParam = oCSV.GetFieldToInt(3);
                element.szReleaseTitle = oCSV.GetField(4);
                element.szScript = oCSV.GetField(5);

                // The key combines type and index as type * 1000 + index. Example: type 2, index
                // 15 gives 2015. Indexes must stay below 1000, or type 1 index 1015 would produce
                // the same key as type 2 index 15 and Add would throw.
                int iKey = element.iType * 1000 + element.iIndex;
                m_mapEmblem.Add(iKey, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_Emblem));
        }

    }

    //--------------------------------------------------
    public sDataEmblem GetEmblemData(int iType, int iIndex)
    {
        // Builds the same key as ReadEmblem. On a miss TryGetValue assigns default(sDataEmblem) to
        // the out variable, so the result has type 0, index 0 and null strings.
        int iKey = iType * 1000 + iIndex;

        sDataEmblem element;
        element.iType = 0;
        element.iIndex = 10;
        element.szSpriteName = "None";
        element.iParam = 0;
        element.szReleaseTitle = "None";
        element.szScript = string.Empty;

        bool bFind = m_mapEmblem.TryGetValue(iKey, out element);
        return element;
    }

    void ReadUniformSet()
    {
        m_mapUniformSet = new System.Collections.Generic.Dictionary<int, sDataUniformSet>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_UniformSet, true))
        {
            while (oCSV.ReadLine())
            {
                sDataUniformSet element = new sDataUniformSet();

                // Read Data

                element.iPartsIndex = new int[(int)eUniformPart.COUNT];
                // iPartsIndex has one slot per eUniformPart value; columns 2 to 5 fill Upper,
                // Lower, Shoes and Gloves.
                element.iIndex = oCSV.GetFieldToInt(0);
                element.iType = oCSV.GetFieldToInt(1);
                element.iPartsIndex[(int)eUniformPart.Upper] = oCSV.GetFieldToInt(2);
                element.iPartsIndex[(int)eUniformPart.Lower] = oCSV.GetFieldToInt(3);
                element.iPartsIndex[(int)eUniformPart.Shoes] = oCSV.GetFieldToInt(4);
                element.iPartsIndex[(int)eUniformPart.Gloves] = oCSV.GetFieldToInt(5);
                element.szReleaseTitle = oCSV.GetField(6);
                element.szScript = oCSV.GetField(7);
                element.szSubTitle = oCSV.GetField(8);
                element.szSubScript = oCSV.GetField(9);
                element.szDebugDesc = oCSV.GetField(10);

                m_mapUniformSet.Add(element.iIndex, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_UniformSet));
        }
    }

    //--------------------------------------------------
    public sDataUniformSet GetUniformSet(int iKey)
    {
        sDataUniformSet element;
        element.iIndex = 0;

        // A miss gives default(sDataUniformSet) with index 0 and a null parts array.
        bool bFind = m_mapUniformSet.TryGetValue(iKey, out element);
        if (bFind)
        {
            return element;
        }
        return element;
    }
    //--------------------------------------------------

    //--------------------------------------------------
    void ReadUniformParts()
    {
        // Uniform parts keyed by index: sprite name, material index, color index and a
        // description.
        m_mapUniformParts = new System.Collections.Generic.Dictionary<int, sDataUniformParts>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_UniformParts, true))
        {
            while (oCSV.ReadLine())
            {
                sDataUniformParts element = new sDataUniformParts();

                // Read Data

                element.iIndex = oCSV.GetFieldToInt(0);
                element.szSpriteName = oCSV.GetField(1);
                element.iMaterialIndex = oCSV.GetFieldToInt(2);
                element.iColorIndex = oCSV.GetFieldToInt(3);
                element.szDebugDesc = oCSV.GetField(4);

                m_mapUniformParts.Add(element.iIndex, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_UniformParts));
        }
    }

    //--------------------------------------------------
    public sDataUniformParts GetUniformParts(int iKey)
    {
        sDataUniformParts element;
        element.iIndex = 0;

        // A miss gives default(sDataUniformParts) with index 0.
        bool bFind = m_mapUniformParts.TryGetValue(iKey, out element);
        return element;
    }
    //--------------------------------------------------

    //--------------------------------------------------
    void ReadNationCode()
    {
        m_mapNationCode = new System.Collections.Generic.Dictionary<int, sDataNationCode>();

        ILSCSV oCSV = new ILSCSV(true);
        if ( oCSV.Open( filename_NationCode, true ) )
        {
            while ( oCSV.ReadLine() )
            {
                sDataNationCode element = new sDataNationCode();
                // Read Data
                element.szCode = oCSV.GetField(0);
                element.szName = oCSV.GetField(1);

                // Codes are hashed exactly as written in the table, while GetNationCode uppercases
                // its key, so only codes written in uppercase can be found.
                m_mapNationCode.Add( element.szCode.GetHashCode(), element );
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError( string.Format("Not Found File ... : {0}", filename_NationCode) );
        }
    }

    //--------------------------------------------------
    public sDataNationCode GetNationCode( string szKey )
    {
        // An empty code is looked up as UK.
        if ( szKey == string.Empty )
            szKey = "UK";

        sDataNationCode element;    

        int Key = szKey.ToUpper().GetHashCode();

        bool bFind = m_mapNationCode.TryGetValue( Key, out element );
        if ( bFind )
            return element;

        // Unmatched codes return a new value with code UK and name Unknown rather than a default.
        return new sDataNationCode() { szCode = "UK", szName = "Unknown" };
    }
    //--------------------------------------------------

    //--------------------------------------------------
    void ReadAMatch()
	{
		// Loads two tables in turn with a fresh ILSCSV each; if the first table is missing it is
		// logged and the second is still read.
		m_mapAMatchPlayer = new System.Collections.Generic.Dictionary<int, sDataAMatch_Player>();
		m_mapAMatchCoach = new System.Collections.Generic.Dictionary<int, sDataAMatch_Coach>();
		
		ILSCSV oCSV = new ILSCSV(true);
		if( oCSV.Open( filename_AMatch_Player, true ) )
		{
			while( oCSV.ReadLine() )
			{
				sDataAMatch_Player element = new sDataAMatch_Player();
				
				// Read Data
				element.iSID		= oCSV.GetFieldToInt(0);
				// Player names come from the name table under "player" plus column 1, in the
				// current language; a missing name is stored as "Unknown".
				element.szName		= GetStringNameElement( m_mapString_Name, ( "player" + oCSV.GetField(1) ).GetHashCode() );
				element.iNation		= oCSV.GetFieldToInt(2);
				element.iHeight		= oCSV.GetFieldToInt(3);
				element.iWeight		= oCSV.GetFieldToInt(4);
				element.iPosition	= oCSV.GetFieldToInt(5);
                
				element.iAttack		= oCSV.GetFieldToInt(6);
				element.iDefense	= oCSV.GetFieldToInt(7);
				element.iDribble	= oCSV.GetFieldToInt(8);
				element.iPass		= oCSV.GetFieldToInt(9);
				element.iStr		= oCSV.GetFieldToInt(10);
				element.iTech		= oCSV.GetFieldToInt(11);
				element.iTeam		= oCSV.GetFieldToInt(12);
				element.iGoalKeeper	= oCSV.GetFieldToInt(13);
                m_mapAMatchPlayer.Add(element.iSID, element);
            }
			oCSV.Close();
		}
		else
		{
			Debug.LogError( string.Format( "Not Found File ... : {0}", filename_AMatch_Player ) );
		}
		
		
		
		oCSV = new ILSCSV(true);
		if( oCSV.Open( filename_AMatch_Coach, true ) )
		{
			while( oCSV.ReadLine() )
			{
				sDataAMatch_Coach element = new sDataAMatch_Coach();
				
				// Read Data
				element.iNation			= oCSV.GetFieldToInt(0);
				element.szName			= GetStringNameElement( m_mapString_Name, ( "coach" + oCSV.GetField(1) ).GetHashCode() );
				element.iGrade			= oCSV.GetFieldToInt(2);
				element.iFMT			= oCSV.GetFieldToInt(3);
				element.iTacticsAtt		= oCSV.GetFieldToInt(4);
				element.iTacticsDef		= oCSV.GetFieldToInt(5);
				element.iUniformSet		= oCSV.GetFieldToInt(6);

				// Eleven player ids follow in columns 7 to 17.
				element.iPlayer		= new int[11];
				for( int i = 0; i < 11; i++ )
				{
					element.iPlayer[i] = oCSV.GetFieldToInt( 7 + i );
				}
				
                // Coaches are keyed by nation, so each nation may have only one row; a second one
                // makes Add throw.
                m_mapAMatchCoach.Add(element.iNation, element);
            }
			oCSV.Close();
		}
		else
		{
			Debug.LogError( string.Format( "Not Found File ... : {0}", filename_AMatch_Coach ) );
		}
	}
    //--------------------------------------------------

    //--------------------------------------------------
    public sDataAMatch_Player GetAMatch_Player(int iKey)
    {
        sDataAMatch_Player element;

        // A miss gives the default sDataAMatch_Player; GetAMatch_Coach below behaves the same way.
        bool bFind = m_mapAMatchPlayer.TryGetValue(iKey, out element);
        return element;
    }
    //--------------------------------------------------
    
    //--------------------------------------------------
    public sDataAMatch_Coach GetAMatch_Coach(int iNation)
    {
        sDataAMatch_Coach element;
        
        bool bFind = m_mapAMatchCoach.TryGetValue(iNation, out element);
        return element;
    }

    //--------------------------------------------------
    void ReadAssociationLevel()
    {
        // Association levels keyed by level: contribution needed to level up and member limit.
        m_mapAssociationLevel = new System.Collections.Generic.Dictionary<int, sDataAssociationLevel>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_AssociationLevel, true))
        {
            while (oCSV.ReadLine())
            {
                sDataAssociationLevel element = new sDataAssociationLevel();
                // Read Data
                element.iLevel = oCSV.GetFieldToInt(0);
                element.iLevelUpContribution = oCSV.GetFieldToInt(1);
                element.iLimitMember = oCSV.GetFieldToInt(2);

                m_mapAssociationLevel.Add(element.iLevel, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_AssociationLevel));
        }
    }
    //--------------------------------------------------

    //--------------------------------------------------
    public sDataAssociationLevel GetAssociationLevel(int iKey)
    {
        sDataAssociationLevel element;

        // A miss gives the default sDataAssociationLevel.
        bool bFind = m_mapAssociationLevel.TryGetValue(iKey, out element);
        return element;
    }
    //--------------------------------------------------

    //--------------------------------------------------
    void ReadAssociationBuildingLevel()
    {
        m_mapAssociationBuildingLevel = new System.Collections.Generic.Dictionary<int, sDataAssociationBuildingLevel>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_AssociationBuildingLevel, true))
        {
            while (oCSV.ReadLine())
            {
                sDataAssociationBuildingLevel element = new sDataAssociationBuildingLevel();
                // Five parameter columns, 1 to 5, per building level.
                element.iParam = new int[5];
                // Read Data
                element.iLevel = oCSV.GetFieldToInt(0);
                element.iParam[0] = oCSV.GetFieldToInt(1);
                element.iParam[1] = oCSV.GetFieldToInt(2);
                element.iParam[2] = oCSV.GetFieldToInt(3);
                element.iParam[3] = oCSV.GetFieldToInt(4);
                element.iParam[4] = oCSV.GetFieldToInt(5);

                m_mapAssociationBuildingLevel.Add(element.iLevel, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_AssociationBuildingLevel));
        }
    }
    //--------------------------------------------------

    //--------------------------------------------------
    public sDataAssociationBuildingLevel GetAssociationBuildingLevel(int iKey)
    {
        sDataAssociationBuildingLevel element;   
        bool bFind = m_mapAssociationBuildingLevel.TryGetValue(iKey, out element);
        // A miss returns the default value with iLevel 0 and a null iParam array.
        if (bFind == false)
        {
            element.iLevel = 0;
        }
        return element;
    }
    //--------------------------------------------------

    //--------------------------------------------------
    void ReadAssociationBuildingBuffFund()
    {
        m_mapAssociationBuildingBuffFund = new System.Collections.Generic.Dictionary<int, sDataAssociationBuildingBuffFund>();

        ILSCSV oCSV = new ILSCSV(true);
        if (oCSV.Open(filename_AssociationBuildingBuffFund, true))
        {
            while (oCSV.ReadLine())
            {
                sDataAssociationBuildingBuffFund element = new sDataAssociationBuildingBuffFund();
                element.iParam = new int[5];
                // Read Data
                element.iClubCount = oCSV.GetFieldToInt(0);
                element.iParam[0] = oCSV.GetFieldToInt(1);
                element.iParam[1] = oCSV.GetFieldToInt(2);
                element.iParam[2] = oCSV.GetFieldToInt(3);
                element.iParam[3] = oCSV.GetFieldToInt(4);
                element.iParam[4] = oCSV.GetFieldToInt(5);

                // Keyed by the club count in column 0 instead of by a level.
                m_mapAssociationBuildingBuffFund.Add(element.iClubCount, element);
            }
            oCSV.Close();
        }
        else
        {
            Debug.LogError(string.Format("Not Found File ... : {0}", filename_AssociationBuildingBuffFund));
        }
    }
    //--------------------------------------------------

    //--------------------------------------------------
    public sDataAssociationBuildingBuffFund GetAssociationBuildingBuffFund(int iKey)
    {
        sDataAssociationBuildingBuffFund element;
        // A miss gives the default value with a null iParam array.
        bool bFind = m_mapAssociationBuildingBuffFund.TryGetValue(iKey, out element);
        return element;
    }
    //--------------------------------------------------

    //--------------------------------------------------
    private void WriteCutOut()
    {
        // Writes "count,name1,name2,..."; the count is added together with the first name.
        // Example: names A and B give "2,A,B"; an empty map writes an empty string.
        System.Collections.Generic.Dictionary<int, string>.Enumerator iterData = m_mapCutout.GetEnumerator();
        int index = 0;
        string strResult = string.Empty;
        while(iterData.MoveNext())
        {
            string name;
            bool found = m_mapCutout.TryGetValue(iterData.Current.Key, out name);
            if (found)
            {
                if (index == 0)
                {
                    strResult = strResult + string.Format("{0},", m_mapCutout.Count) + name;
                }
                else
                {
                    strResult = strResult + "," + name;
                }
            }
            index++;
        }
        ILSFile.Write(filename_Cutout, strResult);
    }

    //--------------------------------------------------
    private void ReadCutOut()
    {
        // Reads the format WriteCutOut produces: the leading count says how many names follow. A
        // first field that is not a number, such as in an empty file, leaves the map empty; names
        // must not contain commas, since that would shift the split.
        m_mapCutout = new System.Collections.Generic.Dictionary<int, string>();

        string def_strRead = ILSFile.Read(filename_Cutout);
        if (def_strRead != null)
        {
            string def_strDelimiter = ",";
            string def_strResult = def_strRead;
            string[] def_strCutoutlist = def_strResult.Split(def_strDelimiter.ToCharArray());
            int count = 0;
            bool found = int.TryParse(def_strCutoutlist[0], out count);
            if (found)
            {
                // Reads exactly count names after the count field; a count larger than the number
                // of names raises an index error.
                for (int i = 0; i < count; i++)
                {
                    string szString = def_strCutoutlist[i + 1];
                    m_mapCutout.Add(szString.GetHashCode(), szString);
                }

            }
        }
    }

    //------------------------------------------------------------------------------
    public void SetCutout(string name)
    {
        // Toggles a club name: an absent name is added with client message 37, a present one
        // removed with message 38.
        int Key = name.GetHashCode();
        string cutoutData = string.Empty;
        bool bFind = m_mapCutout.TryGetValue(Key, out cutoutData);
        if (bFind == false )
        {
            m_mapCutout.Add(name.GetHashCode(), name);
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(GetClientMessage(37));
        }
        else
        {
            m_mapCutout.Remove(Key);
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(GetClientMessage(38));
        }
        // Writing after every toggle keeps the file matching the map, so ReadCutOut restores the
        // same list at the next launch.
        WriteCutOut();
        
    }

    //------------------------------------------------------------------------------
    public bool IsCutout(string chatString)
    {
        // Pulls the sender's name out of a chat line and checks it against the hidden list; with
        // an empty list it answers false at once.
        if (ILSSingleton<ILSDataManager>.inst.m_mapCutout.Count > 0)
        {
            string colonDelimiter = ":";
            string beloningClubDelimiter = ")";
            string allianceDelimiter = "]";
            // Example: "(Club)[Ally]Tom: hi" keeps "(Club)[Ally]Tom" before the first colon, the )
            // step keeps "[Ally]Tom", and the ] step keeps "Tom".
            string[] tempToken = chatString.Split(colonDelimiter.ToCharArray());
            string checkStrName = tempToken[0]; //(Club Name : 앞에 글자)
            int beloningClubIndex = checkStrName.LastIndexOf(beloningClubDelimiter);
            // LastIndexOf only tests whether the delimiter is present; the split then keeps the
            // text between its first and second occurrence.
            if (beloningClubIndex != -1)
            {
                tempToken = checkStrName.Split(beloningClubDelimiter.ToCharArray());
                checkStrName = tempToken[1];
            }
            int allianceIndex = checkStrName.LastIndexOf(allianceDelimiter);
            if (allianceIndex != -1)
            {
                tempToken = checkStrName.Split(allianceDelimiter.ToCharArray());
                checkStrName = tempToken[1];
            }
            // Names shorter than two characters are never matched.
            if (checkStrName.Length > 1)
            {
                int Key = checkStrName.GetHashCode();
                string cutoutData = string.Empty;
                bool found = m_mapCutout.TryGetValue(Key, out cutoutData);
                return found;
            }
        }
        return false;
    }

    private void OnGUI()
    {
        //-----------------------
        //  DEBUG MODE
        if( Build_IsDevelopMode )
        {
            // Draws the debug banner in development builds; on a non-live server it also shows QA
            // SERVER and the formatted global timer.
            GUI.Label(new Rect( 5, 5, 1000, 50 ), string.Format( m_strDebugString ) );
            if( Build_IsLiveServer == false )
            {
                GUI.Label(new Rect( 5, 60, 70, 50 ), string.Format( "QA SERVER" ) );
                int iGlobalTimer =ILSGlobal.GetGlobalTimer();
                GUI.Label(new Rect( 5, 100, 70, 50 ), string.Format( "{0}", ILSGlobal.TimeStringSimple( iGlobalTimer ) ) );
            }
        }
    }


    public void ClearCheckingMacroRecord()
    {
        // Empties the recorded times so the next CheckingMacro starts a new run of measurements.
        if( m_listRecordStartTime != null )
        {
            m_listRecordStartTime.Clear();
        }
    }
    
    public bool CheckingMacro()
    {
        if( m_listRecordStartTime == null )
        {
            m_listRecordStartTime = new System.Collections.Generic.List<int>();
        }
        // Records the current time in whole seconds, then compares the gaps between consecutive
        // records.
        m_listRecordStartTime.Add((int)Time.time);

        System.Collections.Generic.List<int> listTime = new System.Collections.Generic.List<int>();
        for( int i = 0; i < m_listRecordStartTime.Count; i++ )
        {
            if( i != m_listRecordStartTime.Count - 1 )
            {
                listTime.Add( m_listRecordStartTime[i+1] - m_listRecordStartTime[i] );
            }
        }

        int iCount = 0;
        // Counts ordered pairs of equal gaps, so each matching pair counts twice. Example: records
        // at 0, 10, 20 and 30 give gaps 10, 10, 10 and six pairs; three records at 0, 10 and 20
        // give two.
        if( listTime.Count > 1 )
        {
            for( int i = 0; i < listTime.Count; i++ )
            {
                for( int j = 0; j != listTime.Count; j++ )
                {
                    if( i != j && listTime[i] == listTime[j] )
                    {
                        iCount++;
                    }
                }
            }
        }

        // The trim runs after the check, so up to eleven records (ten gaps) are compared and ten
        // remain for the next call.
        if( m_listRecordStartTime.Count > 10 )
        {
            m_listRecordStartTime.RemoveAt(0);
        }
        
        // More than three ordered pairs, that is at least two matching pairs of gaps, sets the
        // flag.
        m_bMacroChecking = ( iCount > 3 ) ? true : false;  

        return m_bMacroChecking;
    }

    public sDataSquadItem GetSquadAtList( int squad )
    {
        // A miss returns the default value, whose collections are null; the squad helpers below
        // all reach ILSGlobal.m_squadCurEdit through this, so that slot must exist before they are
        // called.
        sDataSquadItem element;
        bool housSquad = m_lisSquadList.TryGetValue( squad, out element );
        return element;
    }

    public int GetSquadFormation( int playerID ) // Formation Type
    {        
        // Looks up the player's formation in the squad being edited; a player not in it counts as
        // Reserve.
        sDataSquadItem element = GetSquadAtList( ILSGlobal.m_squadCurEdit );
        int value = (int)eILSFormation.Reserve;
        if( element.m_mPlayer.TryGetValue( playerID, out value ) == false )
        {
            value = (int)eILSFormation.Reserve;
        }
        return value;
    }

    public void SetSquadFormation( int playerID, int fmt )
    {
        sDataSquadItem element = GetSquadAtList( ILSGlobal.m_squadCurEdit );
        int value = -1;

        // Removes and then adds, so an existing player's value is replaced and a new player is
        // inserted.
        if( element.m_mPlayer.TryGetValue( playerID, out value ) == true )
        {
            element.m_mPlayer.Remove(playerID);
        }
        element.m_mPlayer.Add( playerID, fmt );
    }

    public int GetSquadTactics( int index )
    {
        // index must fall within the squad's tactics list, which holds two entries after
        // InitSquad; the role list below holds eILSRollPos.Num entries.
        return GetSquadAtList( ILSGlobal.m_squadCurEdit ).m_mTactics[index];
    }

    public void SetSquadTactics( int index, int value )
    {
        GetSquadAtList( ILSGlobal.m_squadCurEdit ).m_mTactics[index] = value;
    }

    public int GetSquadRolls( int index )
    {        
        return GetSquadAtList( ILSGlobal.m_squadCurEdit ).m_mRole[index];
    }

    public void SetSquadRolls( int index, int value )
    {
        GetSquadAtList( ILSGlobal.m_squadCurEdit ).m_mRole[index] = value; 
    }

    public void AddSquad()
    {        
        // Adds a squad in the lowest free slot and makes it both the saved and the edited squad,
        // then writes the save.
        ILSGlobal.m_squadAllCnt++;
        // Trying Count + 1 keys guarantees a free one. Example: slots 0 and 2 in use give slot 1;
        // slots 0 and 1 give 2.
        for( int i = 0; i < m_lisSquadList.Count + 1; i++ )
        {
            sDataSquadItem element;
            bool housSquad = m_lisSquadList.TryGetValue( i, out element );
            if( housSquad )
                continue;

            sDataSquadItem curElement = GetSquadAtList( ILSGlobal.m_squadCurEdit );
            sDataSquadItem newElement = new sDataSquadItem();
            // The new squad copies the current squad's collections into new instances, so later
            // edits to either squad leave the other untouched.
            newElement.m_mPlayer = new System.Collections.Generic.Dictionary<int,int>( curElement.m_mPlayer );
            newElement.m_mTactics = new System.Collections.Generic.List<int>( curElement.m_mTactics );
            newElement.m_mRole = new System.Collections.Generic.List<int>( curElement.m_mRole );

            m_lisSquadList.Add( i, newElement );

            ILSGlobal.m_squadSaved = i;
            ILSGlobal.m_squadCurEdit = i;
            break;
        }
        //새로 만든 것을 바로 저장한다.
        SaveSquad();
    }

    public void DeleteSquad( int index )
    {
        ILSGlobal.m_squadAllCnt--;
        m_lisSquadList.Remove( index );

        // After removal the remaining squads are renumbered from 0 by copying into a temporary map
        // and re-adding in its enumeration order with fresh collections. Example: deleting 1 from
        // 0, 1, 2 turns old slot 2 into slot 1.
        System.Collections.Generic.Dictionary<int, sDataSquadItem> temp = new System.Collections.Generic.Dictionary<int, sDataSquadItem>( m_lisSquadList );


        m_lisSquadList.Clear();

        int count = 0;
        System.Collections.Generic.Dictionary<int, sDataSquadItem>.Enumerator iterElement = temp.GetEnumerator();
        while( iterElement.MoveNext() )
        {
            sDataSquadItem element = new sDataSquadItem();
            element.m_mPlayer = new System.Collections.Generic.Dictionary<int,int>( iterElement.Current.Value.m_mPlayer );
            element.m_mTactics = new System.Collections.Generic.List<int>( iterElement.Current.Value.m_mTactics );
            element.m_mRole = new System.Collections.Generic.List<int>( iterElement.Current.Value.m_mRole );
            m_lisSquadList.Add( count++, element );
        }

        // The edited slot becomes the saved slot before the new layout is written out.
        ILSGlobal.m_squadSaved = ILSGlobal.m_squadCurEdit;
        SaveSquad();
    }

    private void InitSquad()
    {
        // Rebuilds m_squadAllCnt squads from the club's current player list and club info,
        // dropping any edits held in memory.
        if( m_lisSquadList == null )
        {
            m_lisSquadList = new System.Collections.Generic.Dictionary<int, sDataSquadItem>();
        }
        m_lisSquadList.Clear();
        
        for( int count = 0; count < ILSGlobal.m_squadAllCnt; count++ )
        {
            sDataSquadItem element = new sDataSquadItem();
            element.m_mPlayer = new System.Collections.Generic.Dictionary<int, int>();
            element.m_mTactics = new System.Collections.Generic.List<int>();
            element.m_mRole = new System.Collections.Generic.List<int>();
            m_lisSquadList.Add( count, element );

            for( int i = 0; i < ILSClubManager.inst.m_cMyPlayerList.cPlayer.Length; i++ )
            {
                CPlayer cPlayer = ILSClubManager.inst.m_cMyPlayerList.cPlayer[i];

                int playerID = System.Convert.ToInt32( cPlayer.param[0] );
                int squadType = System.Convert.ToInt32( cPlayer.param[14] ); // 0 = 선발, 1, 2, 3, 4 후보, 

                // Only the saved squad keeps each player's squad type from param[14]; in other
                // slots any type below 999 becomes Reserve, while values of 999 or more are kept
                // in every slot.
                if( count != ILSGlobal.m_squadSaved &&  squadType < 999 )
                {
                    squadType = ( (int)eILSFormation.Reserve );
                }
                
                element.m_mPlayer.Add( playerID, squadType );
            }

            // Two tactics values come from club info params 35 and 36, and the roles from params
            // 37 onward, one per eILSRollPos.Num.
            element.m_mTactics.Add(  System.Convert.ToInt32(ILSClubManager.inst.m_cMyClubInfo.param[35]) );
            element.m_mTactics.Add(  System.Convert.ToInt32(ILSClubManager.inst.m_cMyClubInfo.param[36]) );

            for( int i = 0; i < (int)eILSRollPos.Num; i++ )
            {                
                element.m_mRole.Add( System.Convert.ToInt32(ILSClubManager.inst.m_cMyClubInfo.param[37+i]) );
            }
        }
    }

    public void SaveSquad()
    {
        // Serializes every squad as "id,type," pairs, then "=", tactics with trailing commas, "=",
        // roles with trailing commas and "/", and ends with the squad count and "/saved index".
        // Example: one squad with player 7 in type 0, tactics 1 and 2 and a single role 3 gives
        // "7,0,=1,2,=3,/1/0".
        string strSquadInfo = null;

        System.Collections.Generic.Dictionary<int, sDataSquadItem>.Enumerator iterElement = m_lisSquadList.GetEnumerator();

        while( iterElement.MoveNext() )
        {
            System.Collections.Generic.Dictionary<int, int>.Enumerator iter = iterElement.Current.Value.m_mPlayer.GetEnumerator();
            //
            while( iter.MoveNext() )
            {
                // Types of 999 or more are left out of the file; InitSquad supplies them from
                // server data when the squads are read back.
                if( iter.Current.Value < 999 )
                {
                    strSquadInfo += string.Format( "{0},", iter.Current.Key );
                    strSquadInfo += string.Format( "{0},", iter.Current.Value );
                }
            }
            strSquadInfo += string.Format("{0}", "=" );
            for( int i = 0; i < (int)eRolePosition.ARRAY_COUNT_TACTICS; i++ )
            {
                strSquadInfo += string.Format( "{0},", iterElement.Current.Value.m_mTactics[i] );
            }

            strSquadInfo += string.Format("{0}", "=" );
            for( int i = 0; i < (int)eILSRollPos.Num; i++ )
            {
                strSquadInfo += string.Format( "{0},", iterElement.Current.Value.m_mRole[i] );
            }
            strSquadInfo += string.Format("{0}", "/" );
        }

        strSquadInfo += string.Format("{0}", ILSGlobal.m_squadAllCnt );
        strSquadInfo += string.Format("/{0}", ILSGlobal.m_squadSaved );

        // One save file per club, named with the club id, so each club id keeps its own squads.
        ILSFile.Write(string.Format("Squad{0}.inl",ILSClubManager.inst.GetMyClubID()), strSquadInfo);
    }

    public bool ReadSquad()
    {
        // With no save file the squads are rebuilt from server data and false is returned.
        string def_strRead = ILSFile.Read(string.Format("Squad{0}.inl",ILSClubManager.inst.GetMyClubID()));
        if( def_strRead == null )
        {
            InitSquad();
            return false;
        }

        string def_strDelimiter = "/";
        // Splitting on / puts the squads first and the count and saved index in the last two
        // parts; the example above gives "7,0,=1,2,=3,", "1" and "0".
        string[] def_strSquadData = def_strRead.Split( def_strDelimiter.ToCharArray() );

        // Count and saved index come from disk only on the first load; later calls keep the
        // in-memory values, which AddSquad and DeleteSquad may already have changed.
        if( bFirstLoad == true )
        {
            ILSGlobal.m_squadAllCnt = System.Convert.ToInt32( def_strSquadData[ def_strSquadData.Length - 2 ] );
            ILSGlobal.m_squadSaved = System.Convert.ToInt32( def_strSquadData[ def_strSquadData.Length - 1 ] );
            bFirstLoad = false;
        }

        // InitSquad builds every slot from server data first; the saved file then overrides the
        // slots other than the saved one.
        InitSquad();
        for( int i = 0; i < ILSGlobal.m_squadAllCnt; i++ )
        {
            def_strDelimiter = "=";
            string[] def_strData = def_strSquadData[i].Split( def_strDelimiter.ToCharArray() );
            def_strDelimiter = ",";
            string[] def_strPlayerList = def_strData[0].Split(def_strDelimiter.ToCharArray());

            sDataSquadItem element = GetSquadAtList( i );

            // The saved slot keeps the server line-up, tactics and roles; the file only restores
            // the other slots.
            if( ILSGlobal.m_squadSaved == i )
                continue;

            // Pairs stop one short of the end to drop the empty part after the trailing comma:
            // "7,0," splits into three parts and yields one pair. Only players already in the slot
            // are updated; ids from the file that InitSquad did not add are ignored.
            for( int j = 0; j < def_strPlayerList.Length - 1; j+=2 )
            {
                int playerID = System.Convert.ToInt32( def_strPlayerList[j] );
                int squadType = System.Convert.ToInt32( def_strPlayerList[j+1] );

                int value = -1;
                if( element.m_mPlayer.TryGetValue( playerID, out value ) == true )
                {
                    element.m_mPlayer.Remove(playerID);
                    element.m_mPlayer.Add( playerID, squadType );                
                }
            }

            
            

            // def_strDelimiter is still a comma from the player split, so tactics and roles are
            // split on commas; exactly two tactics values are read.
            string[] def_strTacticsData = def_strData[1].Split( def_strDelimiter.ToCharArray() );
            element.m_mTactics.Clear();
            element.m_mTactics.Add( System.Convert.ToInt32(def_strTacticsData[0]) );
            element.m_mTactics.Add( System.Convert.ToInt32(def_strTacticsData[1]) );

            string[] def_strRoleData = def_strData[2].Split( def_strDelimiter.ToCharArray() );
            element.m_mRole.Clear();
            // The last role part is the empty one after the trailing comma, so it is skipped.
            for( int j = 0; j < def_strRoleData.Length - 1; j++ )
            {
                element.m_mRole.Add( System.Convert.ToInt32( def_strRoleData[j] ) );
            }
        }
        return true;
    }
}
