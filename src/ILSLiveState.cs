/*
 * Runs the per-frame state of a live match view. While the match is enabled, Update pulls a
 * game-state record into the shared static m_State through ILSLiveMarshalling, shifts the current
 * play mode into the last one, and sets the end-of-match and half-time flags from the new mode.
 * Entering a mode, detected by IsValidCurPlayMode with bDuration false, plays one-shot whistle,
 * crowd and goal sounds, while the crowd background loops play every frame. The camera methods
 * pick one m_Camera entry by ILSLiveManager.m_curCameraType and pass that view to the ball and to
 * each player model.
 */
using UnityEngine;

public class ILSLiveState : MonoBehaviour
{
	#region ▦▩▦▩▤  PROPERTIES  ▤▩▦▩▦

	public ILSLiveCamera[] m_Camera;

	public ILSLivePlayer m_prefabPlayer;
	public ILSLiveBall m_Ball;

	public Transform m_trmPlayerAttachRoot;
	public Transform m_trmGroundRoot;

	/// <summary>
	/// OnGUI indexes this table with (int)m_eCurPlayMode, so an entry's position decides which
	/// label is shown for that play mode.
	/// </summary>
	public static string[] m_strPlayState = new string[]
	{
		"BeforeKickOff",         //0DefaultStart
		"PlayIng",               //1DefaultPlaying
		"Goal",                  //2Goal
		"GameOver",              //3End
		"HalfTime",              //4Halftime
		"Celemoney",             //5Celemoney
		"HalfTimeDisplay",       //6HalftimeDisplay
		"FreeKick_Short",        //7FreeKick_Short
		"FreeKick",              //8FreeKick
		"FreeKick_Long",         //9FreeKick_Long
		"IndirectFreeKick_Short",//10IndirectFreeKick_Short
		"IndirectFreeKick",      //11IndirectFreeKick
		"IndirectFreeKick_Long", //12IndirectFreeKick_Long
		"ThrowIn_Short",         //13ThrowIn_Short
		"ThrowIn",               //14ThrowIn
		"ThrowIn_Long",          //15ThrowIn_Long
		"ShortCorner",           //16Corners_Short
		"Corners",               //17Corners
		"LongCorner",            //18Corners_Long
		"ShortGoalKick",         //19Goalkick_Short
		"GoalKick",              //20Goalkick
		"LongGoalKick",          //21Goalkick_Long
		"GK_Catch_Short",        //22GK_Catch_Short
		"GK_Catch",              //23GK_Catch
		"GK_Catch_Long",         //24GK_Catch_Long
		"ShortPenaltyKick",      //25SingleFreeKick_Short
		"PenaltyKick",           //26SingleFreeKick
		"LongPenaltyKick",       //27SingleFreeKick_Long
		"Whistle",               //28Whistle
		"Card_Yellow",           //29Card_Yellow
		"Card_Red",              //30Card_Red
		"Card_Red_By_Yellow",    //31Card_Red_By_Yellow
		"Injury",                //32Injury
		"Offside",               //33OffSide
		"ChangePlayer",          //34ChangePlayer
		"Max"                    //35MAX
    };

	/// <summary> AI 전략 </summary>
	public static string[] m_strAIStrategy = new string[]
	{
		"볼추적중",		// 0
		"지역방어",		// 1
		"공간찾기",		// 2
		"드리블",		// 3
		"자리 대기",	// 4
		"교체아웃중",	// 5
		"키퍼 집중",	// 6
		"추적",			// 7
		"2m마킹",		// 8
		"주시",			// 9
		"간격좁힘",		// 10
		"채킹",			// 11
		"딜레이마킹",	// 12
		"4m마킹",		// 13
		"상대견제",		// 14
		"세레머니",		// 15
		"GK 디펜스",	// 16
		"GK 각줄이기1",	// 17
		"GK 각줄이기2",	// 18
		"GK 각줄이기3",	// 19
		"GK 각줄이기4",	// 20
		"GK 패널티수비1",	// 21
		"GK 패널티수비2",	// 22
		"GK 패널티수비3",	// 23
		"GK 패널티OneVsOne_1",	// 24
		"GK 패널티OneVsOne_2",	// 25
		"GK 패널티OneVsOne_3",	// 26
		"GK 클리어링",	// 27
		"GK 방어재시도",	// 28
		"GK 크로스캐칭",	// 29
		"GK 긴장상태",	// 30
		"GK 긴장상태2",	// 31
		"GK 중심으로 이동",	// 32
		"GK 자리복귀",		// 33
		"공격/로밍",	// 34
		"수비/로밍",	// 35
		"공간창출",		// 36
		"예약전술",		// 37
		"돌파 콜플레이",	// 38
		"패스 콜플레이(백)",		// 39
		"패스 확보",	// 40
		"공간 확보",	// 41
		"OffBall",		// 42
		"OffBall_FW",	// 43
		"OffBall_AM",	// 44
		"OffBall_MF",	// 45
		"OffBall_DM",	// 46
		"OffBall_DF",	// 47
		"Striker",		// 48
		"패스확보",		// 49
		"간격확보",		// 50
		"쓰루패스를 받기 위한 공간침투", //51
		"SidePlay",		// 52
		"HugTouchline",	// 53
		"CutInside",	// 54
		"CutOutside",	// 55
		"2:1패스",		// 56
		"2선침투",		// 57
		"오프사이드라인돌파",	// 58
		"OffBall예약",	// 59
		"D-FW",			// 60
		"D-AM",			// 61
		"D-MF",			// 62
		"D-DF",			// 63
		"없음",			//64
	};

	/// <summary>
	/// Static, so every instance and any other code read the same record that Update fills each
	/// frame while the match is enabled.
	/// </summary>
	public static sGameState m_State = new sGameState();
	/// <summary>
	/// Both start equal, so if the first fetched mode is GameOver, no transition is seen and the
	/// end whistle does not play on that frame.
	/// </summary>
	public static ePlayState m_eCurPlayMode = ePlayState.GameOver;
	public static ePlayState m_eLastPlayMode = ePlayState.GameOver;
	public static bool m_bEndMatch = false;
	public static bool m_bHalfTime = false;

	// 홈구장 이점
	public static int iHomeAddvantage = 0;
	
	// State Update Check
	public static bool m_bEnableState = false;

	/// <summary>
	/// Seconds accumulated while the match runs; it is reset whenever the match is disabled, so the
	/// second crowd loop always starts 16 seconds into a run.
	/// </summary>
	private float bmgTimer;

	// Start 에서 해줄 수 있는 것들은 Awake에 처리
	void Awake()
	{
		// Hides the player prefab template so that only its copies appear in the scene.
		m_prefabPlayer.gameObject.SetActive(false);
	}

	private void OnDisable()
	{
		// Update sets this back to true on each frame the match is enabled.
		m_bEnableState = false;
	}

	/// <summary>
	/// Lets the first SetCurCamera call go through even when eMode already equals the stored camera
	/// type.
	/// </summary>
	private bool m_bFirst = true;

	#endregion // PROPERTIES

	#region ▦▩▦▩▤  FUNCTIONS  ▤▩▦▩▦

	// camera
	public void SetCurCamera(eLiveCamMode eMode)
	{
		// The mounting cameras of the old camera are stopped before the type is overwritten,
		// because the type is the index used to reach that camera.
		if( ( m_bFirst == false ) && ( ILSLiveManager.m_curCameraType == eMode ) )
		{
			return;
		}
		
		// Mounting Cam 전환 시 PickingObj 초기 상태로 돌림
		m_Camera[(int)ILSLiveManager.m_curCameraType].StopMountingCams( );

		// Cam을 켬. 콜백 함수 활성
		ILSLiveManager.m_curCameraType = eMode;
		m_bFirst = false;

		m_Ball.SetView( ILSLiveManager.m_curCameraType );
		for(int i = 0; i < ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel.Count; ++i)
			ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[i].SetView( ILSLiveManager.m_curCameraType );

		// Turns on only the camera that was just selected and turns every other entry off.
		EnableCamera(true);
	}

	public ILSLiveCamera GetCurCamera()
	{
		return m_Camera[(int)ILSLiveManager.m_curCameraType];
	}

	public void UpdateCamera()
	{
		// The update is skipped while the selected camera has no m_curCamera set.
		if( m_Camera[(int)ILSLiveManager.m_curCameraType].m_curCamera!= null)
		{
			m_Camera[(int)ILSLiveManager.m_curCameraType].UpdateCamera();
		}
	}

	public void EnableCamera(bool bEnable)
	{
		for( int i=0; i<m_Camera.Length; i++ )
		{
			if ( i == (int)ILSLiveManager.m_curCameraType )
				m_Camera[i].gameObject.SetActive(bEnable);
			else
				m_Camera[i].gameObject.SetActive(false);
		}
	}

	public void DisableSound()
	{
		ILSSingleton<ILSLiveManager>.inst.StopAudioSource(eILSLiveAudioSource.CrowdBG2_Long);
		ILSSingleton<ILSLiveManager>.inst.StopAudioSource(eILSLiveAudioSource.CrowdBG2_Long_Clone);
	}

	public void InitCamera()
	{
		m_Camera[(int)ILSLiveManager.m_curCameraType].InitCamera();
		// Puts the ball back at its parent's origin together with the camera reset.
		m_Ball.transform.localPosition = UnityEngine.Vector3.zero;
	}
	#endregion // FUNCTIONS


	#region ▦▩▦▩▤  UNITY EVENTS  ▤▩▦▩▦

	//----------------------------------------
	// Update is called once per frame
	//
	// 1. 전투모드에 따라 전장이 전개된다. 
	//
	void Update()
	{
		// On each disabled frame, both crowd loops are stopped and the timer is cleared.
		if(ILSLiveManager.m_bEnableMatch == false)
		{
			DisableSound();
			bmgTimer = 0.0f;
			return;
		}

		m_bEnableState = true;
		ILSLiveMarshalling.Interface_GetGameStateData( ref m_State );

		// iScore[1] gets the debug bonus on every frame right after the fetch, so the comparison
		// at kickoff and the displayed score include it.
		m_State.iScore[1] += iHomeAddvantage;

		// 경기상황 판별
		m_eLastPlayMode = m_eCurPlayMode;
		// The previous mode is saved before it is overwritten; IsValidCurPlayMode needs both
		// values to spot the frame on which a mode begins.
		m_eCurPlayMode = m_State.ePlayMode;	// 경기상황

		m_bEndMatch = m_eCurPlayMode == ePlayState.GameOver ? true : false;
        m_bHalfTime = m_eCurPlayMode == ePlayState.HalfTime || m_eCurPlayMode == ePlayState.HalfTimeScene ? true : false;

		bmgTimer += Time.deltaTime;
		ILSSingleton<ILSLiveManager>.inst.PlayAudioSource(eILSLiveAudioSource.CrowdBG2_Long, 0.4f);

		if( bmgTimer > 16.0f )
		{
			ILSSingleton<ILSLiveManager>.inst.PlayAudioSource(eILSLiveAudioSource.CrowdBG2_Long_Clone, 0.4f);
		}
		{
			// With bDuration false, these sounds fire only on the frame the mode is entered, not
			// on every frame it lasts.
			if( IsValidCurPlayMode( ePlayState.BeforeKickOff, false ) || IsValidCurPlayMode( ePlayState.HalfTime, false ) )
			{
				ILSSingleton<ILSLiveManager>.inst.PlayAudioSource( eILSLiveAudioSource.WhistleLong );
				// The crowd shot plays only when iScore[1], bonus included, is strictly above
				// iScore[0].
				if( m_State.iScore[1]>m_State.iScore[0] )
					ILSSingleton<ILSLiveManager>.inst.PlayAudioSource( eILSLiveAudioSource.CrowdBG1_Shot );
			}
            else if (IsValidCurPlayMode(ePlayState.HalfTimeScene, false))
            {
                ILSSingleton<ILSLiveManager>.inst.PlayAudioSource(eILSLiveAudioSource.WhistleTwo);
            }
            else if ( IsValidCurPlayMode( ePlayState.Whistle, false ) )
			{
				ILSSingleton<ILSLiveManager>.inst.PlayAudioSource( eILSLiveAudioSource.WhistleShot );
			}
            // 경기 종료
            else if (IsValidCurPlayMode(ePlayState.GameOver, false))
            {
                ILSSingleton<ILSLiveManager>.inst.PlayAudioSource(eILSLiveAudioSource.WhistleTwo);
            }

			// state : ball action
			if(IsValidCurPlayMode(ePlayState.Goal, false))
			{
					int iPlayerIndex = m_State.mainPlayerIndex;
					// The goal sound is chosen by the scorer's index: index 5 gives CrowdGoal, and
					// index 20 gives the enum value right after it, since 18 and above add one.
					ILSSingleton<ILSLiveManager>.inst.PlayAudioSource( (eILSLiveAudioSource)((int)eILSLiveAudioSource.CrowdGoal+(iPlayerIndex < 18 ? 0 : 1)) );
			}
		}
	}
	#endregion // UNITY EVENTS

	void OnGUI()
	{
		// 개발서버 일때만 버튼 표시
		if(ILSSingleton<ILSDataManager>.inst.Build_IsDevelopMode == false || ILSLiveManager.m_bEnableMatch == false)
			return;

		// 게임배속 +
		if(GUI.Button(new Rect(570, 10, 50, 50), ">>"))
		{
			// Doubling is capped at 32, so the speed goes 1, 2, 4 … 32 and then stays at 32.
			ILSLiveManager.m_fGameSpeed *= 2;
			ILSLiveManager.m_fGameSpeed = Mathf.Min(ILSLiveManager.m_fGameSpeed, 32);
		}

		// 게임배속 -
		if(GUI.Button(new Rect(520, 10, 50, 50), "<<"))
		{
			// Halving gives 1, 0.5, 0.25 and so on.
			ILSLiveManager.m_fGameSpeed /= 2;
			ILSLiveManager.m_fGameSpeed = Mathf.Max(ILSLiveManager.m_fGameSpeed, 0);
		}

		// 게임 초고속 진행
		if(GUI.Button(new Rect(1000, 10, 50, 50), "END"))
		{
			// Sets 60, which is above the cap of the >> button; pressing >> afterwards gives 120,
			// which is clamped down to 32.
			ILSLiveManager.m_fGameSpeed = 60;
		}

		// 홈구장 장점
		if(GUI.Button(new Rect(170, 10, 50, 50), "Win"))
		{
			// Each press raises the bonus added to iScore[1] on every later frame.
			iHomeAddvantage++;
		}

		// 게임스피드
		GUI.Label(new Rect(630, 20, 70, 50), string.Format("Speed : {0}", ILSLiveManager.m_fGameSpeed));
		
		// 경기 상태
		GUI.Label(new Rect(520, 70, 200, 50), string.Format("경기 상태 : {0}", m_strPlayState[(int)m_eCurPlayMode]));
	}

	/// <summary>
	/// With bDuration true, the result is true on every frame the mode equals eState. With false,
	/// it is true only on the first such frame: for the frame sequences Playing→Goal→Goal, it
	/// returns true on the first Goal frame only.
	/// </summary>
	public static bool IsValidCurPlayMode(ePlayState eState, bool bDuration = true)
	{
		if(bDuration == true)
		{
			if(m_eCurPlayMode == eState)
				return true;
		}
		else
		{
			if(m_eCurPlayMode == eState && m_eLastPlayMode != eState)
				return true;
		}

		return false;
	}
}
