/*
 * Runs the live football match view as a singleton MonoBehaviour: it builds the opponent squad,
 * pushes both teams' data into the match simulation through ILSLiveMarshalling, and steps that
 * simulation on each physics tick. A match goes through BeginLiveMode, which shows or loads the
 * live root and calls SetLiveMode to fill both teams and UpdateTeamData to push them. MatchStart
 * then readies the camera and the 36 player models, SetEnableLive(true) creates the game and
 * dresses those models, and EndLiveMode destroys it and hides the root. FixedUpdate does nothing
 * until m_bEnableMatch is set. Many settings are static fields shared with other classes. For
 * Arcade, AI Challenge and AMatch games the opponent's players are generated here from data tables
 * instead of being copied from cPlayerList.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Used both as ILSSingleton&lt;ILSLiveManager&gt;.inst and as ILSLiveManager.inst. Awake
/// dereferences m_LiveRoot without a check, so it must be assigned on the scene object before the
/// object wakes.
/// </summary>
public class ILSLiveManager : ILSSingleton<ILSLiveManager>
{
    /// <summary>
    /// Root of the live view, holding the camera, ball, player prefab and attach point. When
    /// bSceneDivide is set it is replaced by the additively loaded LiveRoot.
    /// </summary>
    public ILSLiveState  m_LiveRoot                 = null;
    public GameObject    m_testRoot                 = null;
    /// <summary>
    /// SetEnableLive enables only one of the two listeners at a time: this one during a match and
    /// m_audioListener2D otherwise.
    /// </summary>
    public AudioListener m_audioListener            = null;
    public AudioListener m_audioListener2D          = null;

    #region GameSpeed
    /// <summary>
    /// Multiplier on match time. FixedUpdate scales it into m_fAnimSpeed, and SetEnableLive resets
    /// it to m_fNORMALSPEED on both enable and disable.
    /// </summary>
    public static float  m_fGameSpeed                   = 1f;
    /// <summary>
    /// Derived on every step as m_fGameSpeed × iAnimBaseSpeed × 0.01, so it is 1.2 at normal speed
    /// with the base of 120.
    /// </summary>
    public static float  m_fAnimSpeed                   = 0f;
    /// <summary>
    /// Holds the scaled time for the current step only: each FixedUpdate overwrites it with
    /// m_fAnimSpeed × Time.deltaTime instead of adding to it.
    /// </summary>
    public static float  m_fAccumtime                   = 0f;
    /// <summary>
    /// When true, FixedUpdate still updates the camera and ball and still calls the simulation, but
    /// passes zero elapsed time.
    /// </summary>
    public static bool   m_bStopUpdate                  = false;
    public const  float  m_fNORMALSPEED                 = 1f;

    /// <summary>
    /// Licence IDs of every player pushed by UpdateTeamData, ordered by team and then by player.
    /// The list is created on first use and cleared on each push.
    /// </summary>
    public static List<int> listPlayerID                    = null;
    #endregion

    /// <summary>
    /// Set by SetEnableLive only after the game has been created or destroyed. It gates FixedUpdate
    /// and the destroy call in OnDestroy.
    /// </summary>
    public static bool   m_bEnableMatch                     = false;

    public static CMatchResultList cMatchResultList         = null;

    public static eLiveCamMode m_curCameraType              = eLiveCamMode.Dynamic1;
    public static bool         m_curUseQuickview            = false;

    /// <summary>
    /// Current name display type, stored by ChangeNameType.
    /// </summary>
    public static int    m_curNameViewType                  = 0;

    public static bool   m_bVibrationAlram                  = false;
    public static bool   m_bArcadeEvent                     = false;
    /// <summary>
    /// When true, the random team builders always use formation 0 and scan player serials in order
    /// instead of drawing them at random, so the same level and table give the same squad.
    /// </summary>
    public static bool   m_bArcadeNoRandom                  = false;

    /// <summary>
    /// Uniform choices indexed by eILSUniformSets, allocated in Awake. SetPlayerCustume reads them
    /// separately for the keeper and the field players of each side.
    /// </summary>
    public static int[]  m_iUniformSets                     = null;

    /// <summary>
    /// Per-match state holding the player model list and my squad list. SetLiveMode calls
    /// Initialize on it before each match.
    /// </summary>
    public cLiveInfoSaved m_cLiveInfo                       = null;

    /// <summary>
    /// Auto-play flag, kept in step with the auto popup by SetAutoEnable.
    /// </summary>
    private bool         m_bAutoMatch                       = false;
    public AudioSource[] m_audioSrc                         = null;
    /// <summary>
    /// Chooses between loading the live scene additively (true) and reusing the LiveRoot already in
    /// the scene (false). It changes the behaviour of BeginLiveMode, CreatePlayerModels and
    /// EndLiveMode.
    /// </summary>
    private bool         bSceneDivide                       = false;
    /// <summary>
    /// Base volume, reapplied to a source each time GetAudioSource hands it out.
    /// </summary>
    public  float        m_audioVolume                      = 1.0f;

    /// <summary>
    /// Row index into m_aiPostion, m_aiFormation and m_szFmtName. fmtCount is the number of
    /// formations and the exclusive upper bound for the random pick.
    /// </summary>
    private enum eFormation
    {
        fmt442, fmt424, fmt433, fmt532, fmt343, fmt352, fmt451, fmt541, fmt4312, fmt4231, fmt3322, fmt2314,
        fmtCount,
    }

    /// <summary>
    /// Percentage factor for animation speed: 120 means 1.2 × m_fGameSpeed.
    /// </summary>
    protected int iAnimBaseSpeed = 120;

    /// <summary>
    /// Display names in eFormation order; the extra "None" entry sits at index fmtCount.
    /// </summary>
    public static string[] m_szFmtName = new string[]
    {
        "4-4-2",
        "4-2-4",
        "4-3-3",
        "5-3-2",
        "3-4-3",
        "3-5-2",
        "4-5-1",
        "5-4-1",
        "4-3-1-2",
        "4-2-3-1",
        "3-3-2-2",
        "2-3-1-4",
        "None",
    };

    /// <summary>
    /// Position code each formation slot needs, with one row per eFormation and 18 columns in squad
    /// order. The random team builders accept a table player only when its iPosition equals the
    /// value for the slot being filled. Column 0 is 0 in every row, and columns 11 to 17 are
    /// identical in every row, so the rows differ only in the ten outfield starters.
    /// </summary>
    private int[,] m_aiPostion = new int[12, 18]
    {
            {0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 0, 1, 1, 2, 2, 3, 3},
            {0, 1, 1, 1, 1, 2, 2, 3, 3, 3, 3, 0, 1, 1, 2, 2, 3, 3},
            {0, 1, 1, 1, 1, 2, 2, 1, 3, 3, 3, 0, 1, 1, 2, 2, 3, 3},
            {0, 1, 1, 1, 1, 1, 2, 2, 2, 3, 3, 0, 1, 1, 2, 2, 3, 3},
            {0, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 0, 1, 1, 2, 2, 3, 3},
            {0, 1, 1, 1, 2, 2, 2, 2, 2, 3, 3, 0, 1, 1, 2, 2, 3, 3},
            {0, 1, 1, 1, 1, 2, 2, 2, 2, 2, 3, 0, 1, 1, 2, 2, 3, 3},
            {0, 1, 1, 1, 1, 1, 2, 2, 2, 2, 3, 0, 1, 1, 2, 2, 3, 3},
            {0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 0, 1, 1, 2, 2, 3, 3},
            {0, 1, 1, 1, 1, 2, 2, 2, 2, 2, 3, 0, 1, 1, 2, 2, 3, 3},
            {0, 1, 1, 1, 2, 2, 2, 3, 3, 3, 3, 0, 1, 1, 2, 2, 3, 3},
            {0, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 0, 1, 1, 2, 2, 3, 3},
    };

    /// <summary>
    /// Role given to each of the 18 squad slots per formation, written into param slot 14 as an
    /// int. Every row starts with GK for the first starter and ends with Sub0 to Sub6 for the seven
    /// substitutes.
    /// </summary>
    private eILSFormation[,] m_aiFormation = new eILSFormation[12, 18]
    {
            {
                eILSFormation.GK,
                eILSFormation.DF0,
                eILSFormation.DF1,
                eILSFormation.DF3,
                eILSFormation.DF4,
                eILSFormation.MF0,
                eILSFormation.MF1,
                eILSFormation.MF3,
                eILSFormation.MF4,
                eILSFormation.ST1,
                eILSFormation.ST3,
                eILSFormation.Sub0,
                eILSFormation.Sub1,
                eILSFormation.Sub2,
                eILSFormation.Sub3,
                eILSFormation.Sub4,
                eILSFormation.Sub5,
                eILSFormation.Sub6
            },
            {
                eILSFormation.GK,
                eILSFormation.DF0,
                eILSFormation.DF1,
                eILSFormation.DF3,
                eILSFormation.DF4,
                eILSFormation.MF1,
                eILSFormation.MF3,
                eILSFormation.AMF0,
                eILSFormation.ST1,
                eILSFormation.ST3,
                eILSFormation.AMF4,
                eILSFormation.Sub0,
                eILSFormation.Sub1,
                eILSFormation.Sub2,
                eILSFormation.Sub3,
                eILSFormation.Sub4,
                eILSFormation.Sub5,
                eILSFormation.Sub6
            },
            {
                eILSFormation.GK,
                eILSFormation.DF0,
                eILSFormation.DF1,
                eILSFormation.DF3,
                eILSFormation.DF4,
                eILSFormation.MF1,
                eILSFormation.MF2,
                eILSFormation.MF3,
                eILSFormation.ST1,
                eILSFormation.ST2,
                eILSFormation.ST3,
                eILSFormation.Sub0,
                eILSFormation.Sub1,
                eILSFormation.Sub2,
                eILSFormation.Sub3,
                eILSFormation.Sub4,
                eILSFormation.Sub5,
                eILSFormation.Sub6
            },
            {
                eILSFormation.GK,
                eILSFormation.DF0,
                eILSFormation.DF1,
                eILSFormation.DF2,
                eILSFormation.DF3,
                eILSFormation.DF4,
                eILSFormation.MF1,
                eILSFormation.MF2,
                eILSFormation.MF3,
                eILSFormation.ST1,
                eILSFormation.ST3,
                eILSFormation.Sub0,
                eILSFormation.Sub1,
                eILSFormation.Sub2,
                eILSFormation.Sub3,
                eILSFormation.Sub4,
                eILSFormation.Sub5,
                eILSFormation.Sub6
            },
            {
                eILSFormation.GK,
                eILSFormation.DF1,
                eILSFormation.DF2,
                eILSFormation.DF3,
                eILSFormation.AMF0,
                eILSFormation.MF1,
                eILSFormation.MF3,
                eILSFormation.AMF4,
                eILSFormation.ST1,
                eILSFormation.ST2,
                eILSFormation.ST3,
                eILSFormation.Sub0,
                eILSFormation.Sub1,
                eILSFormation.Sub2,
                eILSFormation.Sub3,
                eILSFormation.Sub4,
                eILSFormation.Sub5,
                eILSFormation.Sub6
            },
            {
                eILSFormation.GK,
                eILSFormation.DF1,
                eILSFormation.DF2,
                eILSFormation.DF3,
                eILSFormation.AMF0,
                eILSFormation.DMF1,
                eILSFormation.AMF2,
                eILSFormation.DMF3,
                eILSFormation.AMF4,
                eILSFormation.ST1,
                eILSFormation.ST3,
                eILSFormation.Sub0,
                eILSFormation.Sub1,
                eILSFormation.Sub2,
                eILSFormation.Sub3,
                eILSFormation.Sub4,
                eILSFormation.Sub5,
                eILSFormation.Sub6

            },
            {
                eILSFormation.GK,
                eILSFormation.DF0,
                eILSFormation.DF1,
                eILSFormation.DF3,
                eILSFormation.DF4,
                eILSFormation.AMF0,
                eILSFormation.MF1,
                eILSFormation.DMF2,
                eILSFormation.MF3,
                eILSFormation.AMF4,
                eILSFormation.ST2,
                eILSFormation.Sub0,
                eILSFormation.Sub1,
                eILSFormation.Sub2,
                eILSFormation.Sub3,
                eILSFormation.Sub4,
                eILSFormation.Sub5,
                eILSFormation.Sub6
            },
            {
                eILSFormation.GK,
                eILSFormation.DF0,
                eILSFormation.DF1,
                eILSFormation.DF2,
                eILSFormation.DF3,
                eILSFormation.DF4,
                eILSFormation.AMF0,
                eILSFormation.MF1,
                eILSFormation.MF3,
                eILSFormation.AMF4,
                eILSFormation.ST2,
                eILSFormation.Sub0,
                eILSFormation.Sub1,
                eILSFormation.Sub2,
                eILSFormation.Sub3,
                eILSFormation.Sub4,
                eILSFormation.Sub5,
                eILSFormation.Sub6
            },
            {
                eILSFormation.GK,
                eILSFormation.DF0,
                eILSFormation.DF1,
                eILSFormation.DF3,
                eILSFormation.DF4,
                eILSFormation.MF0,
                eILSFormation.MF2,
                eILSFormation.MF4,
                eILSFormation.AMF2,
                eILSFormation.ST1,
                eILSFormation.ST3,
                eILSFormation.Sub0,
                eILSFormation.Sub1,
                eILSFormation.Sub2,
                eILSFormation.Sub3,
                eILSFormation.Sub4,
                eILSFormation.Sub5,
                eILSFormation.Sub6
            },
            {
                eILSFormation.GK,
                eILSFormation.DF0,
                eILSFormation.DF1,
                eILSFormation.DF3,
                eILSFormation.DF4,
                eILSFormation.MF1,
                eILSFormation.MF3,
                eILSFormation.AMF0,
                eILSFormation.AMF2,
                eILSFormation.AMF4,
                eILSFormation.ST2,
                eILSFormation.Sub0,
                eILSFormation.Sub1,
                eILSFormation.Sub2,
                eILSFormation.Sub3,
                eILSFormation.Sub4,
                eILSFormation.Sub5,
                eILSFormation.Sub6
            },
            {
                eILSFormation.GK,
                eILSFormation.DF1,
                eILSFormation.DF2,
                eILSFormation.DF3,
                eILSFormation.DMF1,
                eILSFormation.DMF2,
                eILSFormation.DMF3,
                eILSFormation.AMF0,
                eILSFormation.AMF4,
                eILSFormation.ST1,
                eILSFormation.ST3,
                eILSFormation.Sub0,
                eILSFormation.Sub1,
                eILSFormation.Sub2,
                eILSFormation.Sub3,
                eILSFormation.Sub4,
                eILSFormation.Sub5,
                eILSFormation.Sub6
            },
            {
                eILSFormation.GK,
                eILSFormation.DF1,
                eILSFormation.DF3,
                eILSFormation.DMF0,
                eILSFormation.DMF2,
                eILSFormation.DMF4,
                eILSFormation.MF2,
                eILSFormation.AMF0,
                eILSFormation.AMF4,
                eILSFormation.ST1,
                eILSFormation.ST3,
                eILSFormation.Sub0,
                eILSFormation.Sub1,
                eILSFormation.Sub2,
                eILSFormation.Sub3,
                eILSFormation.Sub4,
                eILSFormation.Sub5,
                eILSFormation.Sub6
            },
    };

    /// <summary>
    /// Stores the flag and forwards it to the PopupAuto control. The lookup is cast with as, so the
    /// control registered under PopupAuto must be an ILSCtrlAuto.
    /// </summary>
    public void SetAutoEnable(bool bEnable)
    {
        m_bAutoMatch = bEnable;

        ILSCtrlAuto auto = ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupAuto) as ILSCtrlAuto;
        auto.SetAutoEnable(bEnable);
    }

    public bool IsAutoEnable()
    {
        return m_bAutoMatch;
    }

    /// <summary>
    /// Turns auto play off through SetAutoEnable, so the popup is updated as well.
    /// </summary>
    void OnClickAutoOff()
    {
        SetAutoEnable(false);
    }

    #region UnityEngine

	/// <summary>
	/// Hides the test root and the live root and allocates fresh uniform sets and live info, so
	/// none of the live view shows until BeginLiveMode activates it.
	/// </summary>
	void Awake ()
    {
        if (m_testRoot != null)
        {
            m_testRoot.gameObject.SetActive(false);
        }

        // Sized to eILSUniformSets.COUNT so every uniform index read by SetPlayerCustume is in
        // range. All values start at zero.
        m_iUniformSets  = new int[(int)eILSUniformSets.COUNT];
        m_cLiveInfo     = new cLiveInfoSaved();
        m_LiveRoot.gameObject.SetActive(false);
	}

    /// <summary>
    /// Advances the match once per physics step, but only while a match is enabled and the live
    /// root is active. The camera and ball are updated first, then the simulation receives the
    /// scaled step time. With speed 1, base 120 and a 0.02 s fixed step, that is 1 × 120 × 0.01 ×
    /// 0.02 = 0.024. Inside FixedUpdate, Time.deltaTime returns the fixed step.
    /// </summary>
    void FixedUpdate ()
    {
        if (!m_bEnableMatch || !m_LiveRoot.gameObject.active)
		{
            // 타 설정 미동작
            return;
        }

        m_LiveRoot.UpdateCamera();
        m_LiveRoot.m_Ball.UpdateBall();
        m_fAnimSpeed = m_fGameSpeed * (float)iAnimBaseSpeed * 0.01f;
        m_fAccumtime          = m_fAnimSpeed * Time.deltaTime;
        // Pausing sends zero time instead of skipping the call, so the simulation is still ticked
        // each step.
        ILSLiveMarshalling.Interface_UpdateFootballGame(m_bStopUpdate ? 0f : m_fAccumtime);
    }

    /// <summary>
    /// If the object is destroyed while a match is still enabled, the simulation's game is torn
    /// down here as well.
    /// </summary>
    void OnDestroy()
    {
        Debug.Log("ILSLiveManager :: Script was destroyed!");

        if (m_bEnableMatch)
        {
            ILSLiveMarshalling.Interface_DestroyFootballGame();
        }
    }
    #endregion UnityEngine

    #region Logic
    /// <summary>
    /// Starts or stops the simulated match and switches audio to suit. On enable it creates the
    /// game, clears the home advantage, sets the live volume and dresses all 36 models, so
    /// SetLiveMode and MatchStart must have run first. On disable it destroys the game. In both
    /// cases the listeners swap, m_bEnableMatch follows bEnable and game speed returns to normal.
    /// </summary>
    public void SetEnableLive(bool bEnable)
    {
        if (bEnable)
        {
            ILSLiveMarshalling.Interface_CreateFootballGame();
            ILSLiveState.iHomeAddvantage = 0;

            // The live volume is the product of the two settings: an effect volume of 0.5 and a
            // live effect volume of 0.8 give 0.4 on every live audio source.
            ILSSingleton<ILSLiveManager>.inst.SetAudioVolume(ILSDataManager.m_fVolumeEffect * ILSDataManager.m_fVolumeLiveEffect);

            Debug.Log("ILSLiveManager :: CreateMatch ... ");

            SetPlayerCustume();
        }
        else
        {
            ILSLiveMarshalling.Interface_DestroyFootballGame();

            Debug.Log("ILSLiveManager :: DestroyMatch ... ");
        }

        if (m_audioListener != null)
        {
            m_audioListener.enabled = bEnable;
        }

        if (m_audioListener2D != null)
        {
            m_audioListener2D.enabled = !bEnable;
        }

        // NGUI is pointed at the new listener only when both listeners are assigned. If one is
        // missing, only the enabled flags change.
        if (m_audioListener != null && m_audioListener2D != null)
        {
            if (bEnable)
            {
                NGUITools.SetListener(m_audioListener);
            }
            else
            {
                NGUITools.SetListener(m_audioListener2D);
            }
        }

        // Set last, so FixedUpdate only sees true once the game has been created.
        m_bEnableMatch = bEnable;

        m_fGameSpeed = m_fNORMALSPEED;
    }

    /// <summary>
    /// Pushes both teams from ILSLiveTeam.m_pkTeamData into the simulation. For each team it sends
    /// the club, then the tactics, then each player in list order, recording each licence ID in
    /// listPlayerID. The list ends with TEAM_COUNT × PLAYER_COUNT IDs. The method is static and
    /// reads only static data; SetLiveMode calls it right after ILSLiveTeam.MakeTeam.
    /// </summary>
    public static void UpdateTeamData()
    {
        if (listPlayerID == null)
        {
            listPlayerID = new List<int>();
        }
        listPlayerID.Clear();

        for (int iTeam = 0; iTeam < ILSLiveTeam.TEAM_COUNT; ++iTeam)
        {
            ILSLiveMarshalling.Interface_SetClubData(iTeam, ILSLiveTeam.m_pkTeamData[iTeam].kClub);
            ILSLiveMarshalling.Interface_SetArticlesData(iTeam, ILSLiveTeam.m_pkTeamData[iTeam].kTactics);

            for (int iPlayer = 0; iPlayer < ILS_TEAM.PLAYER_COUNT; ++iPlayer)
            {
                ILSLiveMarshalling.Interface_SetPRData(iTeam, ILSLiveTeam.m_pkTeamData[iTeam].krgPlayerList[iPlayer]);
                listPlayerID.Add(ILSLiveTeam.m_pkTeamData[iTeam].krgPlayerList[iPlayer].iLicenseID);
            }
        }
    }

    /// <summary>
    /// Sends changed tactics for one team to the running game; the ref argument is only passed
    /// through.
    /// </summary>
    public void SetTataicsData(int team, ref ILS_TACTICS kTactics)
    {
       ILSLiveMarshalling.Interface_ArticlesDataChange(team, kTactics);
    }

    /// <summary>
    /// Instantiates 36 player models under the live root's attach point, spaced 2 units apart on x.
    /// Each gets its overall index i and its index within a team, i % PLAYER_COUNT. When the scene
    /// is not divided, it does nothing once models exist, so the same models serve later matches.
    /// With bSceneDivide set it instantiates and appends every time.
    /// </summary>
    private void CreatePlayerModels()
    {
        if (!bSceneDivide && m_cLiveInfo.allPlayerModel.Count != 0)
        {
            return;
        }
        for (int i = 0; i < 36; ++i)
        {
            ILSLivePlayer player = null;
            // With a PLAYER_COUNT of 18, for example, model 20 would get the team index 2.
            int iRealIndex = i % ILSLiveTeam.PLAYER_COUNT;
            player = Instantiate(m_LiveRoot.m_prefabPlayer, new Vector3(i * 2, 0, 0), Quaternion.identity) as ILSLivePlayer;
            player.transform.parent = m_LiveRoot.m_trmPlayerAttachRoot;
            player.SetBaseInfo(i, iRealIndex);
            player.gameObject.SetActive(true);
            m_cLiveInfo.allPlayerModel.Add(player);
        }
    }
    

    /// <summary>
    /// Prepares both squads for a match. It resets the live info, loads my squad, and fills
    /// ILSLiveTeam.m_OpponentTeam from fixed cClubInfo.param slots (0 club ID, 8 level, 29
    /// condition, 32 emblem, 1 name). It then builds the opponent's players by mode: generated for
    /// Arcade, for a Challenge against an AI club and for AMatch, otherwise copied from
    /// cPlayerList.
    /// </summary>
    public void SetLiveMode(eILSMatchType mode, CMatchAddStatsList cAddStatsList, CClubInfo cClubInfo, CPlayerList cPlayerList)
    {
        m_cLiveInfo.Initialize();

        // 내 데이타를 가져온다.
        ILSSingleton<ILSClubManager>.inst.GetSquadPlayerList(ref m_cLiveInfo.listMyPlayer);
        // Convert.ToInt32 on a string throws on non-numeric text and returns 0 for null, so these
        // slots must hold numbers.
        ILSLiveTeam.m_OpponentTeam.iClubID       = System.Convert.ToInt32(cClubInfo.param[0]);
        ILSLiveTeam.m_OpponentTeam.iLevel        = System.Convert.ToInt32(cClubInfo.param[8]);
        ILSLiveTeam.m_OpponentTeam.iCondition    = System.Convert.ToInt32(cClubInfo.param[29]);
        ILSLiveTeam.m_OpponentTeam.iEmblem       = System.Convert.ToInt32(cClubInfo.param[32]);
        ILSLiveTeam.m_OpponentTeam.szName        = cClubInfo.param[1];
        ILSLiveTeam.m_OpponentTeam.eMatchType    = mode;
        // Cleared before any branch fills it, so players from a previous match do not carry over.
        ILSLiveTeam.m_OpponentTeam.listPlayer.Clear();
        ILSLiveTeam.m_OpponentTeam.cAddStatsList = cAddStatsList;
        ILSLiveTeam.m_OpponentTeam.cClubInfo     = cClubInfo;

        if (mode == eILSMatchType.Arcade)
        {
            CreateRandomTeam(ILSLiveTeam.m_OpponentTeam.iLevel, ref ILSLiveTeam.m_OpponentTeam.listPlayer);
        }
        else if (mode == eILSMatchType.Challenge && ILSLiveTeam.m_OpponentTeam.isAI)
        {
            // A Challenge against a club whose isAI is false falls through to the plain copy
            // below.
            CreateRandomTeam_Challenge(ILSLiveTeam.m_OpponentTeam.iLevel, ref ILSLiveTeam.m_OpponentTeam.listPlayer);
        }
        else if (mode == eILSMatchType.AMatch)
        {
            CreateAMatchTeam(cClubInfo, ref ILSLiveTeam.m_OpponentTeam.listPlayer);
        }
        else
        {
            // Copies only the first nCount entries of cPlayerList.cPlayer.
            for (int i = 0; i < cPlayerList.nCount; i++)
            {
                CPlayer kPlayerInfo = cPlayerList.cPlayer[i];
                ILSLiveTeam.m_OpponentTeam.listPlayer.Add(kPlayerInfo);
            }
        }

        // Index order matters: MakeTeam receives my side at index 0 and the opponent at index 1,
        // and clubInfos follows the same order.
        List<CPlayer>[] myTeamAndOpponent = new List<CPlayer>[2];
        myTeamAndOpponent[0] = m_cLiveInfo.listMyPlayer;
        myTeamAndOpponent[1] = ILSLiveTeam.m_OpponentTeam.listPlayer;

        CClubInfo[] clubInfos = new CClubInfo[2];
        clubInfos[0] = ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo;
        clubInfos[1] = ILSLiveTeam.m_OpponentTeam.cClubInfo;

        ILSLiveTeam.MakeTeam(ref myTeamAndOpponent, ref clubInfos, mode, ILSLiveTeam.m_OpponentTeam.iLevel);

        UpdateTeamData();
    }

    /// <summary>
    /// Applies card name, position, item, height, weight and uniform to every model. Indices below
    /// ILS_TEAM.PLAYER_COUNT take my squad's player at the same index; the rest take the opponent's
    /// player at i % ILSLiveTeam.PLAYER_COUNT. It reads the param slots 0, 38, 3, 7, 10, 35 and 36,
    /// which the team builders below fill. It needs at least 36 entries in allPlayerModel; a null
    /// entry is skipped.
    /// </summary>
    public void SetPlayerCustume()
    {
        for (int i = 0; i < 36; ++i)
        {
            ILSLivePlayer player = ILSLiveManager.inst.m_cLiveInfo.allPlayerModel[i];
            if (i < ILS_TEAM.PLAYER_COUNT)
            {
                int iRealIndex = i;
                if (player != null)
                {
                    player.m_iPlayerID = System.Convert.ToInt32(m_cLiveInfo.listMyPlayer[iRealIndex].param[0]);
                    eILSPosition ePV = (eILSPosition)System.Convert.ToInt32(m_cLiveInfo.listMyPlayer[iRealIndex].param[38]);
                    int iItem = System.Convert.ToInt32(m_cLiveInfo.listMyPlayer[iRealIndex].param[3]);
                    // A player whose position converts to eILSPosition.GK takes its side's keeper
                    // uniform set; every other player takes the field set.
                    player.SetCustume(
                        ILSGlobal.GetRealPlayerCardName(m_cLiveInfo.listMyPlayer[iRealIndex].param[7], iItem),
                        m_cLiveInfo.listMyPlayer[iRealIndex].param[10],
                        ePV,
                        iItem,
                        System.Convert.ToInt32(m_cLiveInfo.listMyPlayer[iRealIndex].param[35]),
                        System.Convert.ToInt32(m_cLiveInfo.listMyPlayer[iRealIndex].param[36]),
                        ePV == eILSPosition.GK ? m_iUniformSets[(int)eILSUniformSets.MY_GK] : m_iUniformSets[(int)eILSUniformSets.MY_FIELD]);
                }
            }
            else
            {
                int iRealIndex = i % ILSLiveTeam.PLAYER_COUNT;
                if (player != null)
                {
                    player.m_iPlayerID = System.Convert.ToInt32(ILSLiveTeam.m_OpponentTeam.listPlayer[iRealIndex].param[0]);
                    eILSPosition ePV = (eILSPosition)System.Convert.ToInt32(ILSLiveTeam.m_OpponentTeam.listPlayer[iRealIndex].param[38]);
                    int iItem = System.Convert.ToInt32(ILSLiveTeam.m_OpponentTeam.listPlayer[iRealIndex].param[3]);
                    player.SetCustume(
                        ILSGlobal.GetRealPlayerCardName(ILSLiveTeam.m_OpponentTeam.listPlayer[iRealIndex].param[7], iItem),
                        ILSLiveTeam.m_OpponentTeam.listPlayer[iRealIndex].param[10],
                        ePV,
                        iItem,
                        System.Convert.ToInt32(ILSLiveTeam.m_OpponentTeam.listPlayer[iRealIndex].param[35]),
                        System.Convert.ToInt32(ILSLiveTeam.m_OpponentTeam.listPlayer[iRealIndex].param[36]),
                        ePV == eILSPosition.GK ? m_iUniformSets[(int)eILSUniformSets.OTHER_GK] : m_iUniformSets[(int)eILSUniformSets.OTHER_FIELD]);
                }
            }
        }
    }
    // 랜덤팀 생성..
    void CreateRandomTeam(int level, ref List<CPlayer> listPlayer)
    {
        // Builds an Arcade opponent of ILS_TEAM.PLAYER_COUNT players from the normal player table.
        // dicSelectPlayerID records the serials already picked, so no player appears twice.
        Dictionary<int, sDataPlayer> dicSelectPlayerID = new Dictionary<int, sDataPlayer>();
        // Candidate serials run from 0 up to a fifth of the table size. With 500 entries, serials
        // 0 to 99 are tried.
        int iTotalNormalPlayerCount = ILSSingleton<ILSDataManager>.inst.m_mapNoramlPlayer.Count / 5;

        // 내팀 레벨에 맞는, 테이블
        int iRank = 6;
        // The level picks the rank that becomes the ID's ten-thousands part: below 11 gives 1,
        // 11–26 gives 2, 27–46 gives 3, 47–65 gives 4, 66–87 gives 5, and 88 and above keeps 6.
        // For example, level 30 gives rank 3.
        if (level < 11)
            iRank = 1;
        else if (level < 27)
            iRank = 2;
        else if (level < 47)
            iRank = 3;
        else if (level < 66)
            iRank = 4;
        else if (level < 88)
            iRank = 5;

        int iCount = 0;
        int iCountOfFindPlayer = 0;
        // One formation row is used for the whole squad: a random one of the 12 formations, or 0
        // when m_bArcadeNoRandom is set.
        int iPlayerSeed = m_bArcadeNoRandom ? 0 : Random.Range(0, (int)(eFormation.fmtCount));
        // Loops until every slot is filled. A candidate is skipped if it was already picked, is
        // missing from the table, or has the wrong position for slot iCount, so slots fill
        // strictly in order.
        while (iCount < ILS_TEAM.PLAYER_COUNT)
        {
            // 반복카운트..
            iCountOfFindPlayer++;
            // The counter is incremented before use, so in ordered mode the scan starts at serial
            // 1, runs to the last serial and wraps to 0: for 100 serials the order is 1…99, 0, 1
            // and so on.
            if (iCountOfFindPlayer >= iTotalNormalPlayerCount)
                iCountOfFindPlayer = 0;

            int playerSerial = m_bArcadeNoRandom ? iCountOfFindPlayer : Random.Range(0, iTotalNormalPlayerCount);
            if (dicSelectPlayerID.ContainsKey(playerSerial))
                continue;

            // Example: serial 42 at rank 3 gives ID 30042.
            int playerID = playerSerial + (iRank) * 10000;

            sDataPlayer pData = ILSSingleton<ILSDataManager>.inst.GetPlayer(playerID);
            // GetPlayer's result counts as found only when its iID equals the requested ID.
            if (pData.iID == playerID)
            {
                // 포지션이 맞는 선수를 찾는다.
                if (pData.iPosition != m_aiPostion[iPlayerSeed, iCount])
                    continue;

                // Recorded only after the position check, so a serial rejected for one slot can
                // still fill a later one.
                dicSelectPlayerID.Add(playerSerial, pData);

                // 선수 데이터 생성..
                CPlayer pPlayer = new CPlayer();
                /*
                    Arcade List는 0 부터 시작하기 때문에 0~17 로 생성한다.
                 */
                pPlayer.param[0]  = string.Format("{0}", iCount);
                // The name is looked up by the ID without its rank part, so 30042 uses name entry
                // 42.
                pPlayer.param[7]  = ILSSingleton<ILSDataManager>.inst.GetString("player", pData.iID % 10000);
                
                pPlayer.param[3]  = string.Format("{0}", pData.iID);
                pPlayer.param[4]  = string.Format("{0}", pData.iType);
                pPlayer.param[10] = string.Format("{0}", level);
                // The slot's role comes from m_aiFormation, using the same formation row and slot
                // index as the position check.
                pPlayer.param[14] = string.Format("{0}", (int)m_aiFormation[iPlayerSeed, iCount]);
                pPlayer.param[15] = string.Format("{0}", "332522345233121321");
                pPlayer.param[38] = string.Format("{0}", pData.iPosition);
                pPlayer.param[5]  = string.Format("{0}", iRank);
                pPlayer.param[9]  = string.Format("{0}", pData.iNation);
                pPlayer.param[35] = string.Format("{0}", pData.iHeight);
                pPlayer.param[36] = string.Format("{0}", pData.iWeight);

                // Level-up bonuses start at zero and GetPlayerLevelupStats fills them by type,
                // position and level. The eight entries feed params 40 to 47 in order.
                float[] levelupStats = new float[8];
                for (int j = 0; j < 8; ++j)
                {
                    levelupStats[j] = 0;
                }
                ILSGlobal.GetPlayerLevelupStats(ref levelupStats, pData.iType, pData.iPosition, level);
                pPlayer.param[40] = string.Format("{0}", pData.iAttack + levelupStats[0]);
                // Defence and goalkeeping stay 0 when the base stat is 0, so a player without that
                // stat gains nothing from levelling.
                pPlayer.param[41] = string.Format("{0}", (pData.iDefense > 0 ? pData.iDefense + levelupStats[1] : 0));
                pPlayer.param[42] = string.Format("{0}", pData.iDribble + levelupStats[2]);
                pPlayer.param[43] = string.Format("{0}", pData.iPass + levelupStats[3]);
                pPlayer.param[44] = string.Format("{0}", pData.iStr + levelupStats[4]);
                pPlayer.param[45] = string.Format("{0}", pData.iTech + levelupStats[5]);
                pPlayer.param[46] = string.Format("{0}", pData.iTeam + levelupStats[6]);
                pPlayer.param[47] = string.Format("{0}", (pData.iGoalKeeper > 0 ? pData.iGoalKeeper + levelupStats[7] : 0));

                listPlayer.Add(pPlayer);
                iCount++;
            }
        }
    }

    // 챌린지 랜덤팀 생성..
    void CreateRandomTeam_Challenge(int level, ref List<CPlayer> listPlayer)
    {
        // Uses the same search as CreateRandomTeam; only the rank and the type passed to the
        // level-up table are derived differently.
        Dictionary<int, sDataPlayer> dicSelectPlayerID = new Dictionary<int, sDataPlayer>();
        int iTotalNormalPlayerCount = ILSSingleton<ILSDataManager>.inst.m_mapNoramlPlayer.Count / 5;
        // Rank is level / 10 + 1, capped at 5: level 25 gives 3, and level 73 gives 8, capped to
        // 5.
        int iRank = level / 10 + 1;
        if (iRank >= 6)
            iRank = 5;
        bool isFormerRank = false;

        if (level > 100) // 전성기 이상
        {
            isFormerRank = true;
        }
        // Type 2 is used above level 100 and type 1 otherwise (so level 100 gives 1). It goes into
        // param 4 and into GetPlayerLevelupStats in place of the table player's own iType.
        int iMatch_type = isFormerRank ? 2 : 1;

        int iCount = 0;
        int iCountOfFindPlayer = 0;
        int iPlayerSeed = m_bArcadeNoRandom ? 0 : Random.Range(0, (int)(eFormation.fmtCount));
        while (iCount < ILS_TEAM.PLAYER_COUNT)
        {
            // 반복카운트..
            iCountOfFindPlayer++;
            if (iCountOfFindPlayer >= iTotalNormalPlayerCount)
                iCountOfFindPlayer = 0;

            int playerSerial = m_bArcadeNoRandom ? iCountOfFindPlayer : Random.Range(0, iTotalNormalPlayerCount);
            if (dicSelectPlayerID.ContainsKey(playerSerial))
                continue;

            int playerID = playerSerial + (iRank) * 10000;

            sDataPlayer pData = ILSSingleton<ILSDataManager>.inst.GetPlayer(playerID);
            if (pData.iID == playerID)
            {
                // 포지션이 맞는 선수를 찾는다.
                if (pData.iPosition != m_aiPostion[iPlayerSeed, iCount])
                    continue;

                dicSelectPlayerID.Add(playerSerial, pData);

                // 선수 데이터 생성..
                CPlayer pPlayer = new CPlayer();
                /*
                    Arcade List는 0 부터 시작하기 때문에 0~17 로 생성한다.
                 */
                pPlayer.param[0] = string.Format("{0}", iCount);
                pPlayer.param[7] = ILSSingleton<ILSDataManager>.inst.GetString("player", pData.iID % 10000);

                pPlayer.param[3] = string.Format("{0}", pData.iID);
                // Unlike the Arcade builder, param 4 here stores iMatch_type, not pData.iType.
                pPlayer.param[4] = string.Format("{0}", iMatch_type);
                pPlayer.param[10] = string.Format("{0}", level);
                pPlayer.param[14] = string.Format("{0}", (int)m_aiFormation[iPlayerSeed, iCount]);
                pPlayer.param[15] = string.Format("{0}", "332522345233121321");
                pPlayer.param[38] = string.Format("{0}", pData.iPosition);
                pPlayer.param[5] = string.Format("{0}", iRank);
                pPlayer.param[9] = string.Format("{0}", pData.iNation);
                pPlayer.param[35] = string.Format("{0}", pData.iHeight);
                pPlayer.param[36] = string.Format("{0}", pData.iWeight);

                float[] levelupStats = new float[8];
                for (int j = 0; j < 8; ++j)
                {
                    levelupStats[j] = 0;
                }
                ILSGlobal.GetPlayerLevelupStats(ref levelupStats, iMatch_type, pData.iPosition, level);
                pPlayer.param[40] = string.Format("{0}", pData.iAttack + levelupStats[0]);
                pPlayer.param[41] = string.Format("{0}", (pData.iDefense > 0 ? pData.iDefense + levelupStats[1] : 0));
                pPlayer.param[42] = string.Format("{0}", pData.iDribble + levelupStats[2]);
                pPlayer.param[43] = string.Format("{0}", pData.iPass + levelupStats[3]);
                pPlayer.param[44] = string.Format("{0}", pData.iStr + levelupStats[4]);
                pPlayer.param[45] = string.Format("{0}", pData.iTech + levelupStats[5]);
                pPlayer.param[46] = string.Format("{0}", pData.iTeam + levelupStats[6]);
                pPlayer.param[47] = string.Format("{0}", (pData.iGoalKeeper > 0 ? pData.iGoalKeeper + levelupStats[7] : 0));

                listPlayer.Add(pPlayer);
                iCount++;
            }
        }
    }

    // Amatch
    void CreateAMatchTeam(CClubInfo cClubInfo, ref List<CPlayer> listPlayer)
    {
        // Builds an AMatch opponent from a coach record looked up by the club ID in param 0. The
        // 11 starters come from the coach's first 11 player IDs; seven substitutes then come from
        // the first seven IDs again. Each loop numbers its players from 0.
        int iCID = System.Convert.ToInt32(cClubInfo.param[0]);
        int level       = System.Convert.ToInt32(cClubInfo.param[8]);
        string cname    = cClubInfo.param[1];

        sDataAMatch_Coach aMatchCoach = ILSSingleton<ILSDataManager>.inst.GetAMatch_Coach(iCID);

        // The form used for the starters' level-up stats below is level × 0.8, truncated and at
        // least 1 (level 10 gives 8, level 1 gives 1). Event matches use level × 3.2 instead
        // (level 10 gives 32).
        int playerLevel = level - 1;

        // 선수 능력치 레벨업..
        int iForm       = (int)Mathf.Max(1f, level * 0.8f);

        // 이벤트경기는 능력치 보정이 있다.
        if(ILSLiveTeam.m_OpponentTeam.isAMatchEvent)
            iForm       = (int)Mathf.Max(1f, level * 3.2f);

        // The coach's iFMT is used directly as an m_aiFormation row, so it must be 0 to 11. Its
        // iGrade becomes the rank stored in param 5.
        int formation = aMatchCoach.iFMT;
        int uniform = 0;
        int iRank   = aMatchCoach.iGrade;

        // 스쿼드
        for (int i = 0; i < 11; ++i)
        {
            // Starter i takes the coach's player ID at index i and the formation role of slot i.
            sDataAMatch_Player pData = ILSSingleton<ILSDataManager>.inst.GetAMatch_Player(aMatchCoach.iPlayer[i]);

            float[] levelupStats = new float[8];
            for (int j = 0; j < 8; ++j)
            {
                levelupStats[j] = 0;
            }
            // Starters get level-up stats from the Challenge table at form iForm.
            ILSGlobal.GetPlayerLevelupStats(ref levelupStats, (int)eILSMatchType.Challenge, pData.iPosition, iForm);

            CPlayer pPlayer = new CPlayer();
            /*
                이름이 만들어질 순서
                CMatchPlayer(new CPlayer()) -> Param 10개      equip, level, type, literal, serial, rank, uniform, nameView, condi, customAI
                CPlayerInfo(new CPlayer())  -> Param 48개      총 48개의 정보 스트링 배열
                ILSLivePlayer               -> 풋볼 경기 실제 선수 GameObject
            */
            pPlayer.param[0] = string.Format("{0}", i);
            pPlayer.param[7] = ILSSingleton<ILSDataManager>.inst.GetString("player", pData.iSID);

            pPlayer.param[3] = string.Format("{0}", pData.iSID);
            pPlayer.param[4] = string.Format("{0}", (int)eILSMatchType.Challenge);
            pPlayer.param[10] = string.Format("{0}", level );
            pPlayer.param[14] = string.Format("{0}", (int)m_aiFormation[formation, i]);
            pPlayer.param[15] = string.Format("{0}", "332522345233121321");
            pPlayer.param[38] = string.Format("{0}", pData.iPosition);
            pPlayer.param[5] = string.Format("{0}", iRank);
            pPlayer.param[13] = string.Format("{0}", uniform);
            // Param 9 gets the club ID here, where the random builders store the player's nation.
            pPlayer.param[9] = string.Format("{0}", iCID);
            pPlayer.param[35] = string.Format("{0}", pData.iHeight);
            pPlayer.param[36] = string.Format("{0}", pData.iWeight);
            // Event matches replace every base stat with the club level from ILSClubManager plus
            // the bonus. Goalkeeping is given only to position 0 and is 0 for everyone else.
            if (ILSLiveTeam.m_OpponentTeam.isAMatchEvent)   // AMatch Event인 경우 클럽 레벨을 잇용한다.
            {
                float clubLevel = ILSSingleton<ILSClubManager>.inst.GetClubLevel();
                pPlayer.param[40] = string.Format("{0}", clubLevel + levelupStats[0]);
                pPlayer.param[41] = string.Format("{0}", clubLevel + levelupStats[1]);
                pPlayer.param[42] = string.Format("{0}", clubLevel + levelupStats[2]);
                pPlayer.param[43] = string.Format("{0}", clubLevel + levelupStats[3]);
                pPlayer.param[44] = string.Format("{0}", clubLevel + levelupStats[4]);
                pPlayer.param[45] = string.Format("{0}", clubLevel + levelupStats[5]);
                pPlayer.param[46] = string.Format("{0}", clubLevel + levelupStats[6]);
                pPlayer.param[47] = string.Format("{0}", pData.iPosition == 0 ? clubLevel + levelupStats[7] : 0);
            }
            else     // 일반 Amatch인 경우 선수 등급으로 능력치를 산정한다.
            {
                // A normal AMatch uses table stats plus the bonus, again limiting goalkeeping to
                // position 0.
                pPlayer.param[40] = string.Format("{0}", pData.iAttack + levelupStats[0]);
                pPlayer.param[41] = string.Format("{0}", pData.iDefense + levelupStats[1]);
                pPlayer.param[42] = string.Format("{0}", pData.iDribble + levelupStats[2]);
                pPlayer.param[43] = string.Format("{0}", pData.iPass + levelupStats[3]);
                pPlayer.param[44] = string.Format("{0}", pData.iStr + levelupStats[4]);
                pPlayer.param[45] = string.Format("{0}", pData.iTech + levelupStats[5]);
                pPlayer.param[46] = string.Format("{0}", pData.iTeam + levelupStats[6]);
                pPlayer.param[47] = string.Format("{0}", pData.iPosition == 0 ? pData.iGoalKeeper + levelupStats[7] : 0);
            }

            listPlayer.Add(pPlayer);
        }

        // 교체스쿼드
        for (int i = 0; i < 7; ++i)
        {
            // Substitutes reuse coach IDs 0 to 6 and formation columns 0 to 6. They keep raw table
            // stats with no level-up bonus, including goalkeeping for every position.
            sDataAMatch_Player pData = ILSSingleton<ILSDataManager>.inst.GetAMatch_Player(aMatchCoach.iPlayer[i]);

            CPlayer pPlayer = new CPlayer();
            pPlayer.param[0] = string.Format("{0}", i);
            pPlayer.param[7] = ILSSingleton<ILSDataManager>.inst.GetString("player", pData.iSID);

            pPlayer.param[3] = string.Format("{0}", pData.iSID);
            pPlayer.param[4] = string.Format("{0}", (int)eILSMatchType.Challenge);
            pPlayer.param[10] = string.Format("{0}", level);
            pPlayer.param[14] = string.Format("{0}", (int)m_aiFormation[formation, i]);
            pPlayer.param[15] = string.Format("{0}", "332522345233121321");
            pPlayer.param[38] = string.Format("{0}", pData.iPosition);
            pPlayer.param[5] = string.Format("{0}", iRank);
            pPlayer.param[13] = string.Format("{0}", uniform);
            pPlayer.param[9] = string.Format("{0}", iCID);
            pPlayer.param[35] = string.Format("{0}", pData.iHeight);
            pPlayer.param[36] = string.Format("{0}", pData.iWeight);
            pPlayer.param[40] = string.Format("{0}", pData.iAttack);
            pPlayer.param[41] = string.Format("{0}", pData.iDefense);
            pPlayer.param[42] = string.Format("{0}", pData.iDribble);
            pPlayer.param[43] = string.Format("{0}", pData.iPass);
            pPlayer.param[44] = string.Format("{0}", pData.iStr);
            pPlayer.param[45] = string.Format("{0}", pData.iTech);
            pPlayer.param[46] = string.Format("{0}", pData.iTeam);
            pPlayer.param[47] = string.Format("{0}", pData.iGoalKeeper);

            listPlayer.Add(pPlayer);
        }
    }

    /// <summary>
    /// Stores the volume and applies it to sources 0 up to eILSLiveAudioSource.Count, so m_audioSrc
    /// needs at least that many entries.
    /// </summary>
    public void SetAudioVolume(float volume)
    {
        m_audioVolume = volume;

        for (int eAudioSrc = 0; eAudioSrc < (int)eILSLiveAudioSource.Count; eAudioSrc++)
        {
            m_audioSrc[eAudioSrc].volume = m_audioVolume;
        }
    }
	
    /// <summary>
    /// Plays a source at a reduced share of the base volume. GetAudioSource first resets the volume
    /// to m_audioVolume, then fSubVol is taken off as a fraction: base 0.8 with fSubVol 0.25 gives
    /// 0.6, and fSubVol of 1 or more gives 0. Because of the reset, reductions do not stack across
    /// calls. A source that is already playing only has its volume changed and is not restarted.
    /// </summary>
    public void PlayAudioSource(eILSLiveAudioSource eAudioSrc, float fSubVol = 0f)
    {
        AudioSource audioSrc = GetAudioSource(eAudioSrc);
        audioSrc.volume      = Mathf.Max(0, audioSrc.volume - (fSubVol * audioSrc.volume));
        if (!audioSrc.isPlaying)
        {
            audioSrc.Play();
        }
    }

    /// <summary>
    /// Stopping also resets the source's volume, since the source is fetched through
    /// GetAudioSource.
    /// </summary>
    public void StopAudioSource(eILSLiveAudioSource eAudioSrc)
    {
        AudioSource audioSrc = GetAudioSource(eAudioSrc);
        if (audioSrc.isPlaying)
        {
            audioSrc.Stop();
        }
    }

    /// <summary>
    /// Every access restores the base volume, which undoes any earlier fSubVol reduction on that
    /// source.
    /// </summary>
    public AudioSource GetAudioSource(eILSLiveAudioSource eAudioSrc)
    {
        m_audioSrc[(int)eAudioSrc].volume = m_audioVolume;          // Slider로 설정된 볼륨 설정..
        return m_audioSrc[(int)eAudioSrc];
    }

    public static void SetDebugSpeed(float speed)
    {
    }

    #endregion Live Logic

    #region Open & Close Mode
    /// <summary>
    /// Coroutine that brings up the live root and starts match setup. With bSceneDivide it loads
    /// the live scene additively, polls each frame until an object named LiveRoot exists, parents
    /// it here with zero offset and unit scale, and takes its ILSLiveState. Otherwise it activates
    /// the existing root and its camera. It then builds both teams through SetLiveMode and reports
    /// the match start with the opponent club ID that SetLiveMode has just stored, so those two
    /// steps must stay in this order.
    /// </summary>
    public IEnumerator BeginLiveMode(eILSMatchType eMode, CMatchAddStatsList cAddStatsList, CClubInfo cClubInfo, CPlayerList cPlayerList)
    {
        GameObject child = null;

        if (bSceneDivide)
        {
            Application.LoadLevelAdditive((int)eSCENE.Live);

            while(true)
            {
                child = GameObject.Find("LiveRoot");
                if (child != null)
                {
                    break;
                }
                // Yielding null waits one frame, giving the additive load time to create LiveRoot.
                yield return null;
            }

            GameObject parent = gameObject;
            child.transform.parent = parent.transform;
            child.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
            child.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            m_LiveRoot = child.GetComponent<ILSLiveState>();
        }
        else
        {
            m_LiveRoot.gameObject.SetActive(true);
            m_LiveRoot.EnableCamera(true);
        }

        SetLiveMode(eMode, cAddStatsList, cClubInfo, cPlayerList);

        ILSSingleton<ILSWebServer>.inst.RequestWebServerMatchStart(eMode, ILSLiveTeam.m_OpponentTeam.iClubID);

        Debug.Log(string.Format("m_OpponentTeam.iClubID :{0}", ILSLiveTeam.m_OpponentTeam.iClubID));

        yield break;

    }

    /// <summary>
    /// Switches to the LivePrevious panel, initialises the camera and makes sure the 36 player
    /// models exist. SetEnableLive(true) dresses those models, so this must run before it.
    /// </summary>
    public void MatchStart()
    {
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.LivePrevious);

        m_LiveRoot.InitCamera();
        CreatePlayerModels();
    }

    /// <summary>
    /// Stops the game first, then, in the scene-divided case, destroys the loaded LiveRoot. It then
    /// turns off the live camera and sound, hides the root and saves the option file.
    /// </summary>
    public void EndLiveMode()
    {
        SetEnableLive(false);

        if (bSceneDivide)
        {
            GameObject child = GameObject.Find("LiveRoot");
            if (child != null)
            {
                NGUITools.DestroyImmediate(child);
                m_LiveRoot = null;
            }
        }
        m_LiveRoot.EnableCamera(false);
        m_LiveRoot.DisableSound();
        
        m_LiveRoot.gameObject.SetActive(false);

        ILSSingleton<ILSDataManager>.inst.WriteOptionFile();
    }

    /// <summary>
    /// Stores the new name view type unless type is -1, which keeps the current type. It then has
    /// all 36 models refresh their name cards.
    /// </summary>
    public void ChangeNameType(int type)
    {
        if (type != -1)
        {
            m_curNameViewType = type;
        }

        for (int i = 0; i < 36; ++i)
        {
            ILSLivePlayer player = m_cLiveInfo.allPlayerModel[i];

            // 설정에 해당하는 이름으로 변경해준다.
            player.SetNameCard();
        }
    }
    #endregion
}
