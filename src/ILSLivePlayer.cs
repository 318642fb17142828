/*
 * Drives one player's on-field model from the native simulation on each physics step. SetBaseInfo
 * assigns the global index and team, SetCustume applies appearance and the name card, and Start
 * caches the animator and name-card material before FixedUpdate uses them. Each step reads this
 * player's data, or parks bench slots off-field. It then smooths position and rotation, moves and
 * scales the billboard name card, feeds the animation controller and tints the card for the ball
 * holder. LockPosition and LockRotation freeze the smoothed values until released.
 */
using EnumCollection;
using Global;
using UnityEngine;

/// <summary>
/// Class ILSLivePlayer.
/// </summary>
public class ILSLivePlayer : ILSLiveObject
{
    private const bool m_bUseMacanim = false;

    public Transform m_kModel;

	public Transform m_kHandDummy;

	/// <summary>
	/// 선수 이름카드
	/// </summary>
	public Transform m_kRootNC;

	/// <summary>
	/// 선수 빌보드 카메라
	/// </summary>
	public Transform m_kRootCam;

	/// <summary>
	/// The m_index
	/// </summary>
	public int m_iIndex = -1;

	/// <summary>
	/// The m_team
	/// </summary>
	public int m_iTeam  = -1;

	/// <summary>
	/// The m_index in team
	/// </summary>
	private int m_iIndexInTeam = -1;

	[System.NonSerialized]
	public float    lookWeight = 0.1f;

	public float    lookSmoother = 1;

	private Material nameCard;

	public Color HomeNameColor;
	public Color AwayNameColor;
	public Color HomeNameKickerColor;
	public Color AwayNameKickerColor;

	/// <summary>
	/// The name of this player
	/// </summary>
	public string   m_szName = string.Empty;

	/// <summary>
	/// The level of this player
	/// </summary>
	private string  m_szLevel = string.Empty;

	protected sPlayerData m_pData;

	protected Animator animCtrl;

	public ILSLiveAnimCtrl mecanim; 

	protected Animation animLegacyCtrl;

	protected ILSLiveAnimation m_animLegacy;

	public int m_iPlayerID;

	public int m_custumeId;

	public bool m_bIsPlayed;

	public int  m_iGoals;

	public int  m_iAssists;

	public Transform m_trmBallPos;

	public Camera m_camFornt;

	public Camera m_camBack;

	public eILSPosition m_ePosition;

	public Material[] m_matSkins;

	private Vector3 m_kCalcPos = new Vector3(0f,0f,0f);

	/// <summary>
	/// GetRotation slerps from this stored value, not from the transform, so it carries the running
	/// rotation between steps.
	/// </summary>
	private Quaternion m_kCalcRot = new Quaternion(0f,0f,0f,0f);

	private bool m_bIsForcePos = false;

	private bool m_bIsForceRot = false;

	/// <summary>
	/// Chooses the Animator path in Start and FixedUpdate. When false, the legacy Animation wrapper
	/// is used instead.
	/// </summary>
	private bool bUsingMecanim = true;
	#region Methods

    /// <summary>
    /// Switches between the 2D and 3D model for the given camera mode.
    /// </summary>
    /// <param name="eCamMode">The e cam mode.</param>
	public void SetView(eLiveCamMode eCamMode)
	{
		// Top camera mode shows only the 2D marker. Every other mode shows only the 3D model.
		if(eLiveCamMode.Top == eCamMode)
		{
			m_kModel.transform.Find("Model_2D").gameObject.SetActive(true);
			m_kModel.transform.Find("Model_3D").gameObject.SetActive(false);
		}
		else
		{
			m_kModel.transform.Find("Model_2D").gameObject.SetActive(false);
			m_kModel.transform.Find("Model_3D").gameObject.SetActive(true);
		}
	}

    /// <summary>
    /// Starts this instance.
    /// </summary>
	private void Start()
	{
		m_pData = new sPlayerData();
		if (bUsingMecanim) {
			animCtrl = m_kModel.transform.GetComponent<Animator> ();
		} else {
			animLegacyCtrl = m_kModel.transform.GetComponent<Animation>();
			m_animLegacy   = new ILSLiveAnimation();
			m_animLegacy.InitialAnimation(animLegacyCtrl, this);
		}
		// Renderer.material returns a per-renderer instance, so SetColor in FixedUpdate tints only
		// this player's card.
		nameCard = m_kRootNC.transform.GetComponent<MeshRenderer>().material;
	}

	private void FixedUpdate()
	{
		if (!ILSLiveManager.m_bEnableMatch)
		{
			return;
		}

		// Index modulo 18 is the slot within the team, and slots 11 to 17 are the bench. For
		// example, index 30 gives slot 12, which is parked at x = -70 + 30*3 = 20, y = -100, z =
		// 40.
		int back_bench = m_iIndex % 18;
		if(back_bench >= 11)
		{
			m_pData.kPos = new Vector3(-70 + m_iIndex * 3, -100, 40);
			m_pData.kQuternion = new Quaternion (0f, -9.5f, 0, 0.35f);
			m_kRootNC.transform.position = new Vector3(m_pData.kPos.x, m_kRootNC.transform.position.y, m_pData.kPos.z);
			m_kRootCam.transform.position = new Vector3(m_pData.kPos.x,m_kRootCam.transform.position.y,m_pData.kPos.z);
			m_kModel.transform.position = GetPosition(m_pData.kPos);
			m_kModel.transform.rotation = GetRotation(m_pData.kQuternion);
			return;
		}else{
			if (!ILSLiveState.m_bEndMatch)
			{
				// While the match runs, the native side fills m_pData. At GameOver or mode 0 the
				// animation is forced to idle and any rotation lock is cleared.
				ILSLiveMarshalling.Interface_GetPRData(m_iIndex, ref m_pData);
				if ((ILSLiveState.m_eCurPlayMode == ePlayState.GameOver) || (ILSLiveState.m_eCurPlayMode == 0))
				{
					m_pData.eAnimState = eAnimStateType.NOTTING;
					m_pData.eAnimMove = eAnimMoveType.IDLE;
					m_bIsForceRot = false;
				}
			}
			else
			{
				// After the match ends, no native data is read. The last position is kept and the
				// player is set to idle.
				m_pData.eAnimMove = eAnimMoveType.IDLE;
				m_pData.eAnimState = eAnimStateType.NOTTING;
				mecanim.InitState();
				m_bIsForceRot = false;
			}
			
			// The card and camera roots follow only x and z, keeping their own heights. They are
			// reset here each step, so the Top-mode offset below never accumulates.
			m_kRootNC.transform.position = new Vector3(m_pData.kPos.x, m_kRootNC.transform.position.y, m_pData.kPos.z);
			m_kRootCam.transform.position = new Vector3(m_pData.kPos.x,m_kRootCam.transform.position.y,m_pData.kPos.z);
			m_kModel.transform.position = GetPosition(m_pData.kPos);
			m_kModel.transform.rotation = GetRotation(m_pData.kQuternion);
			
			ILSLiveCamera pLiveCamera = ILSSingleton<ILSLiveManager>.inst.m_LiveRoot.GetCurCamera();
			if ((null != pLiveCamera) && (null != pLiveCamera.m_curCamera))
			{
				if (pLiveCamera.m_eMode == eLiveCamMode.Top)
				{
					m_kRootNC.transform.position = new Vector3(m_kRootNC.transform.position.x, m_kRootNC.transform.position.y, m_kRootNC.transform.position.z - 2f);
					m_kRootNC.transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);
				}
				else
				{
					// Scale is the square root of 0.0001 times the camera distance. At 100 units
					// this gives 0.1, and at 400 units it gives 0.2.
					float ns = 0.0001f * Vector3.Distance(pLiveCamera.m_curCamera.transform.position, m_kRootNC.transform.position);
					ns = (float)System.Math.Pow(ns, 0.5);
					m_kRootNC.transform.localScale = new Vector3(ns, ns, ns);
				}
				// Assumes an NcBillboard component is present on the card root. It is pointed at
				// whichever camera is current.
				NcBillboard pBillboard = m_kRootNC.gameObject.GetComponent<NcBillboard>();
				pBillboard.looatCamera = pLiveCamera.m_curCamera;
			}

			if (bUsingMecanim) {
				mecanim.UpdateMecanim(m_pData);
				animCtrl.speed = ILSLiveManager.m_fAnimSpeed;
			} else {
				m_animLegacy.UpdateAnimation(m_pData);
			}

			Color namecardColor = m_iTeam == 0 ? HomeNameColor : AwayNameColor;
			// The ball holder gets the kicker colour only while the match is running.
			if (ILSLiveState.m_State.iBallPlayer == m_iIndex && !ILSLiveState.m_bEndMatch) {
				namecardColor = m_iTeam == 0 ? HomeNameKickerColor : AwayNameKickerColor;
			}			
			nameCard.SetColor ("_Color", namecardColor);
		}

		// Reached only by field slots, because bench slots return early. SetCustume resets this
		// flag to false.
		m_bIsPlayed = true;

		// For Debug
		if (ILSSingleton<ILSDataManager>.inst.Build_IsDevelopMode)
		{
			if(m_kRootNC.gameObject.active)
			{
			}

			// Draws a yellow line to the target for the ball holder and a cyan line for everyone
			// else.
			Debug.DrawLine(m_kModel.transform.position, m_pData.kTargetPos, (ILSLiveState.m_State.iBallPlayer == m_iIndex) ? new Color(1.0f, 1.0f, 0.0f, 1.0f) : new Color(0.0f, 1.0f, 1.0f, 1.0f));
		}
	}
	
	/// <summary>
	/// Returns the locked position when forced. Otherwise it slerps toward the target by
	/// deltaTime*10 for a goalkeeper during play and deltaTime*50 otherwise. With a 0.02 s step, t
	/// is 0.2 for the goalkeeper, while t = 1 snaps outfield players straight to the target.
	/// </summary>
	protected Vector3 GetPosition(Vector3 kPos)
	{
		if (m_bIsForcePos)
		{
			return m_kCalcPos;
		}

		if ((eILSPosition.GK == m_ePosition) && (ePlayState.PlayIng == ILSLiveState.m_eCurPlayMode))
		{
			m_kCalcPos = Vector3.Slerp(m_kModel.transform.position, kPos, Time.deltaTime * 10f);
		}
		else
		{
			m_kCalcPos = Vector3.Slerp(m_kModel.transform.position, kPos, Time.deltaTime * 50f);
		}

		return m_kCalcPos;
	}

	/// <summary>
	/// Captures the current transform position, so GetPosition keeps returning it until
	/// ReleasePosition.
	/// </summary>
	public void LockPosition()
	{
		m_kCalcPos = m_kModel.transform.position;
		m_bIsForcePos = true;
	}

	public void ReleasePosition()
	{
		m_bIsForcePos = false;
	}

	/// <summary>
	/// Uses the same goalkeeper rule with factors 2 and 10. With a 0.02 s step, t is 0.04 for the
	/// goalkeeper and 0.2 otherwise.
	/// </summary>
	protected Quaternion GetRotation(Quaternion kRot)
	{
		if (m_bIsForceRot)
		{
			return m_kCalcRot;
		}

		if ((eILSPosition.GK == m_ePosition) && (ePlayState.PlayIng == ILSLiveState.m_eCurPlayMode))
		{
			m_kCalcRot = Quaternion.Slerp(m_kCalcRot, kRot, Time.deltaTime * 2f);
		}
		else
		{
			m_kCalcRot = Quaternion.Slerp(m_kCalcRot, kRot, Time.deltaTime * 10f);
		}

		return m_kCalcRot;
	}

	/// <summary>
	/// Freezes on the last computed m_kCalcRot. FixedUpdate clears the lock at GameOver, at mode 0
	/// and after the match ends.
	/// </summary>
	public void LockRotation()
	{
		m_bIsForceRot = true;
	}

	public void ReleaseRotation()
	{
		m_bIsForceRot = false;
	}

	public void SetNameCard()
	{
		// The GameObject name becomes "level.name" and doubles as the combined card text.
		name = string.Format("{0}.{1}", m_szLevel, m_szName);

		#region 선수 이름카드 갱신
		TextMesh pNameCard = m_kRootNC.GetComponent<TextMesh>();
		if (pNameCard == null)
		{
			return;
		}

		// The name-only mode shows m_szName and the level mode shows m_szLevel. Any other mode
		// shows the combined name, and E_TONONAME hides the card entirely.
		bool bSet = ILSLiveManager.m_curNameViewType == (int)NmaeViewType.E_TOPLAYERNAME ? true : false;
		bool bLevel = ILSLiveManager.m_curNameViewType == (int)NmaeViewType.E_TOLEVEL ? true : false;

		if (bSet)
		{
			pNameCard.text = m_szName;
		}
		else if (bLevel)
		{
			pNameCard.text = m_szLevel;
		}
		else
		{
			pNameCard.text = name;
		}

		if (ILSLiveManager.m_curNameViewType == (int)NmaeViewType.E_TONONAME)
		{
			m_kRootNC.gameObject.SetActive(false);
		}
		else
		{
			// Only starting slots below 11 show a card, so this depends on SetBaseInfo having run
			// first.
			m_kRootNC.gameObject.SetActive(((m_iIndexInTeam < 11) ? true : false));
		}

		// ROLE
		GameObject pRole = m_kRootNC.transform.GetChild(0).gameObject;
		if(pRole)
		{
			pRole.SetActive(false);
		// Team 0 is looked up in the player's own club info and team 1 in the opponent's.
		eILSRollPos ePos = ILSSingleton<ILSClubManager>.inst.GetPlayerRollPos(m_iTeam == 0 ? ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo : ILSLiveTeam.m_OpponentTeam.cClubInfo, m_iPlayerID);
			if(ePos == eILSRollPos.PlayMaker)
		{
				pRole.GetComponent<Renderer>().material.color = new Color(0.6f, 1.0f, 0.0f);
				pRole.SetActive(true);
		}
			else if(ePos == eILSRollPos.Striker)
		{
				pRole.GetComponent<Renderer>().material.color = new Color(0.7f, 0.1f, 0.0f);
				pRole.SetActive(true);
		}
			else if(ePos == eILSRollPos.Captain)
		{
				pRole.GetComponent<Renderer>().material.color = new Color(1.0f, 0.65f, 0.0f);
				pRole.SetActive(true);
		}
	}
		#endregion
	}

	/// <summary>
	/// Call this after SetBaseInfo, because m_iTeam and m_iIndexInTeam drive the 2D colour, the
	/// role lookup and card visibility.
	/// </summary>
	public void SetCustume(string szName, string szLevel, eILSPosition ePos, int licenseID, int height, int weight, int iUniformSet)
	{
		m_kModel.gameObject.SetActive(true);
		m_szName = szName;
		m_szLevel = szLevel;
		m_ePosition = ePos;
		m_bIsPlayed = false;

		// 선수 기록 초기화
		m_iGoals = 0;
		m_iAssists = 0;
		SetNameCard();

		// Skin & Uniform Set
		Transform trm3DMode = m_kModel.transform.Find("Model_3D");

		// UPPER
		Transform upper = trm3DMode.transform.Find("upper");
		if (upper != null)
		{
			upper.GetComponent<Renderer>().material = ILSSingleton<ILSUniformManager>.inst.GetUniformPartMaterial(eUniformPart.Upper, iUniformSet);
		}
		
		// PANTS
		Transform pants = trm3DMode.transform.Find("pants");
		if(pants != null)
		{
			pants.GetComponent<Renderer>().material = ILSSingleton<ILSUniformManager>.inst.GetUniformPartMaterial(eUniformPart.Lower, iUniformSet);
		}

		// SHOE
		Transform shoe = trm3DMode.transform.Find("shoe");
		if(shoe != null)
		{
			shoe.GetComponent<Renderer>().material = ILSSingleton<ILSUniformManager>.inst.GetUniformPartMaterial(eUniformPart.Shoes, iUniformSet);
		}

		// 2D MODE
		Transform trm2DMode = m_kModel.transform.Find("Model_2D");
		trm2DMode.GetComponent<Renderer>().material.color = ILSSingleton<ILSColorManager>.inst.Get2DTeamColor(m_iTeam);

		// Position
		Transform position = trm2DMode.Find("Position");
		// The position colour table is indexed by the position enum's integer value.
		position.GetComponent<Renderer>().material.color = ILSSingleton<ILSCardManager>.inst.m_PositionColor[(int)m_ePosition];

		// FACE
		m_custumeId = licenseID;
		// 10000 값 이상이면 실제 ID는 10000을 나눈 나머지.
		if (licenseID >= 10000)
		{
			// For example, 20005 becomes 5.
			m_custumeId = licenseID % 10000;
		}

		sDataPlayerCustume custume = ILSSingleton<ILSDataManager>.inst.GetPlayerCustume(m_custumeId);

		#region FACE
		Transform face = trm3DMode.transform.Find("face");
		if(face != null)
		{
			if (face.childCount > 0)
			{
				for(int iIdx=0; iIdx < face.childCount; ++iIdx)
				{
					// All face children are hidden first, so a hair type of 0, or a missing hairN
					// child, leaves the face without hair.
					face.GetChild(iIdx).gameObject.SetActive(false);
				}

				// HAIR
				if(custume.iHairType != 0)
				{
					string szFindHair = string.Format("hair{0}", custume.iHairType);
					Transform newHair = face.Find(szFindHair);
					if(newHair)
					{
						newHair.gameObject.SetActive(true);
					}
					if(newHair && newHair.gameObject.active)
					{
						newHair.GetComponent<Renderer>().material.color = ILSSingleton<ILSColorManager>.inst.GetCustumeColor(custume.iHairColorCode);
					}
				}
			}
		}
		#endregion

		#region SKIN
		Transform skin = trm3DMode.transform.Find("skin");
		if(face != null && skin != null)
		{
			// Goalkeepers use m_matSkins[1] and others use m_matSkins[0]. new Material copies the
			// asset, so the colour set below does not alter the shared material.
			if (m_ePosition == eILSPosition.GK)
			{
				skin.GetComponent<Renderer>().material = new Material(m_matSkins[1]);
			}
			else
			{
				skin.GetComponent<Renderer>().material = new Material(m_matSkins[0]);
			}

			// Color
			Color cColor = ILSSingleton<ILSColorManager>.inst.GetCustumeColor(custume.iSkinColorCode);
			face.GetComponent<Renderer>().material.color = cColor;
			skin.GetComponent<Renderer>().material.color = cColor;
		}
		#endregion

		// Player Scale
		float fScaleW = (weight + 30) * 0.01f;
		float fScaleH = (height + 25) / 2f * 0.01f;
		trm3DMode.transform.localScale = new Vector3(fScaleW, fScaleH, 1f);

		//set cam 
		m_camFornt.gameObject.SetActive(false);
		m_camBack.gameObject.SetActive(false);
	}

	/// <summary>
	/// Indices 0 to 17 are home and 18 or more are away. For example, 20 gives team 1, slot 2.
	/// iTeamIndex is used only in the object name.
	/// </summary>
	public void SetBaseInfo(int iIndex, int iTeamIndex)
	{
		m_iIndex = iIndex;
		m_iTeam = iIndex < 18 ? 0 : 1;
		m_iIndexInTeam = iIndex % 18;
		name = string.Format("{0}{1}", (m_iTeam == 0) ? "Home" : "Away", iTeamIndex);
	}
	#endregion

	#region legacy functions
	/// <summary>
	/// Vector3.Angle is unsigned (0 to 180). When the target lies on the negative side of up, the
	/// angle maps to 360 minus it, so 90 becomes 270. A value that lands just above 359.9999 is
	/// wrapped back to near zero.
	/// </summary>
	public float ContAngle(Vector3 fwd, Vector3 targetDir)
	{
		float ang = Vector3.Angle(fwd, targetDir);
		
		if (AngleDir(fwd, targetDir, Vector3.up) == -1)
		{
			ang = 360.0f - ang;
			if (ang > 359.9999f)
			{
				ang = ang - 360;
			}
			return ang;
		} 
		else
		{
			return ang;
		}
	}
	
	/// <summary>
	/// Returns the sign of the cross product dotted with up: 1, -1, or 0 when the vectors are
	/// parallel. Every call writes a log line.
	/// </summary>
	private int AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
	{
		Vector3 perp = Vector3.Cross(fwd, targetDir);
		float dir = Vector3.Dot(perp, up);
		Debug.Log(string.Format("Angle {0}",dir));
		
		if (dir > 0.0f) {
			return 1;
		} else if (dir < 0.0f) {
			return -1;
		} else {
			return 0;
		}
	}
	#endregion
}
