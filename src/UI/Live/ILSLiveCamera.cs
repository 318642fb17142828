/*
 * Points the live-match camera each time UpdateCamera is called, according to m_eMode. Dynamic1
 * moves the pivot m_trmCamPos from the ball's position, then eases the camera toward the clamped
 * pivot and aims it. Static1 follows only the ball's x, and Top does not move the camera. In every
 * mode ProcessMountingCams then checks the play state and either starts a tween camerawork,
 * switches to a player's front camera, or goes back to this camera, keeping m_curCamera current.
 * lastPlayer ties the ceremony camera to StopMountingCams, which switches that player's cameras
 * off again.
 */
using UnityEngine;

public class ILSLiveCamera : ILSLiveObject
{
    public eLiveCamMode m_eMode;
    public Transform m_trmCamPos;
    public Transform m_trmBallPos;
    public float smooth = 3.0f;
    public float m_limitHeight = 5.0f;
    public float m_limitForward = 15.0f;
    public float m_limitBound = 30.0f;

    public ILSTweenCamera m_tweenCam;
    public Camera m_curCamera;
    /// <summary>
    /// Index of the player whose cameras a ceremony turned on, or -1 when there is none.
    /// </summary>
    protected int lastPlayer = -1;    

    public void InitCamera()
    {
        m_curCamera = this.gameObject.GetComponent<Camera>();

        if( m_tweenCam )
        {
            // Clears any running camerawork so m_curCamera is this object's camera again.
            m_tweenCam.StopSelected();
        }
    }
    
    public void OnEnable()
    {
        InitCamera();
    }

    public void UpdateCamera()
    {
        if (m_eMode == eLiveCamMode.Dynamic1)
        {
            // The ball position is scaled: z = 50 gives forward 1.5, and x = 50 gives safeSide 1,
            // so the pivot's local position becomes (10, 12 + height, 39).
            float forward = m_trmBallPos.position.z / 100.0f * 3.0f;
            float safeSide = m_trmBallPos.position.x / 100.0f * 2.0f;
            float height = m_trmBallPos.position.y;

            m_trmCamPos.localPosition = new Vector3(safeSide * 10, 12 + height, 24 + forward * 10);
            Vector3 curPos = new Vector3(m_trmCamPos.position.x, m_trmCamPos.position.y, m_trmCamPos.position.z);            
            curPos.x = Mathf.Clamp(curPos.x, -m_limitBound, m_limitBound);       //엉덩점을 제한한다.
            // With the default m_limitBound of 30, z is held between 0 and 60.
            curPos.z = Mathf.Clamp(curPos.z, m_limitBound - m_limitBound, m_limitBound + m_limitBound);   //엉덩점을 제한한다.

            // forward 1.5 gives 7.5, which is clamped to 5, and forward -1 gives -5, which is
            // clamped to -2.5.
            float limitHeight = Mathf.Clamp(forward * m_limitHeight, -m_limitHeight * 0.5f, m_limitHeight);
            curPos.y -= limitHeight + height;

            float limitForward = Mathf.Clamp(forward * m_limitForward, -m_limitForward * 0.5f, m_limitForward);
            curPos.z -= limitForward;

            // Values of forward up to 0.1 keep the factor at 1, and forward 1.5 gives 15, so the
            // camera catches up faster when the ball is far up the pitch.
            float factorSmooth = Mathf.Max( 1, forward * 10 );

            transform.position = Vector3.Lerp(transform.position, curPos, Time.deltaTime * smooth * factorSmooth);
            transform.forward = Vector3.Lerp(transform.forward, m_trmCamPos.forward, Time.deltaTime * smooth * factorSmooth);
            transform.rotation = new Quaternion(0, 1, 0, 1);

            Vector3 curForward = transform.forward;
            Vector3 ballDirection = (m_trmBallPos.position - transform.position).normalized;

            // ContAngle returns an unsigned angle between 50 and 130, so the yaw turn is always at
            // least 50 degrees. For example, a 20 degree gap becomes 50.
            float fToLook = ContAngle(curForward, ballDirection, safeSide);
            transform.Rotate(Vector3.up, fToLook);

            // forward 1.5 gives a pitch of 35 - 15 = 20, and forward -1 gives 45, which is clamped
            // to 33. The ball's height then lowers it further.
            float clampVal = Mathf.Clamp(35 - (forward * 10), 10, 33);
            transform.Rotate(Vector3.right, clampVal - height);

            if (ILSSingleton<ILSDataManager>.inst.Build_IsDevelopMode)
            {
                Debug.DrawRay(curForward, ballDirection * 20, new Color(0.0f, 0.0f, 1.0f));
                Debug.DrawLine(transform.position, m_trmCamPos.position, new Color(0.0f, 1.0f, 0.0f));
                Debug.DrawLine(transform.position, m_trmBallPos.position, new Color(1.0f, 0.0f, 0.0f));
            }
        }
        else if (m_eMode == eLiveCamMode.Static1)
        {
            float forward = m_trmBallPos.position.z / 100.0f * 3.0f;
            float safeSide = m_trmBallPos.position.x / 100.0f * 2.0f;
            float height = m_trmBallPos.position.y;

            // Only the pivot's x follows the ball, and the camera keeps its own y and z.
            m_trmCamPos.localPosition = new Vector3(safeSide * 10, m_trmCamPos.localPosition.y, m_trmCamPos.localPosition.z);
            Vector3 curPos = new Vector3(m_trmCamPos.position.x, transform.position.y, transform.position.z);
            curPos.x = Mathf.Clamp(curPos.x, -m_limitBound, m_limitBound);       //엉덩점을 제한한다.

            transform.position = Vector3.Lerp(transform.position, curPos, Time.deltaTime * smooth);
        }
        else if (m_eMode == eLiveCamMode.Top)
        {
            //Top상태에서는 적히 움직이지 않는다.
        }
       
        // Runs for every mode after the movement step.
        ProcessMountingCams(m_eMode);
    }

    protected void ProcessMountingCams(eLiveCamMode eMode)
    {
        // Without a tween camera no branch runs, including the ceremony camera.
        if (!m_tweenCam)
            return;

        bool isCameraWork = false;
        // Branches are tested in order and the first match wins.
        if (ILSLiveState.IsValidCurPlayMode(ePlayState.BeforeKickOff) || ILSLiveState.IsValidCurPlayMode(ePlayState.HalfTime))
        {
            if (eMode == eLiveCamMode.Dynamic1)
            {
                m_tweenCam.StartSelected(eTweenCameraworks.Intro);
                isCameraWork = true;
            }
            else
            {
                StopMountingCams();
            }
        }
        else if (ILSLiveState.IsValidCurPlayMode(ePlayState.Celemony))
        {
            // Only ceremony type 0 is handled. The index goes from mainPlayerIndex through
            // allPlayerIndex to allPlayerModel, and it is stored so StopMountingCams can switch
            // the camera off later.
            if( ILSLiveState.m_State.iCelemonyType == 0 ) //그냥 골 후 셀리머니
            {
                lastPlayer = ILSLiveState.m_State.mainPlayerIndex;
                int playerNum = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerIndex[lastPlayer];
                ILSLivePlayer player = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[playerNum];                

                player.mecanim.m_kAnimator.SetTrigger("Trigger_Celemony");
                m_curCamera = player.m_camFornt;
                player.m_camFornt.gameObject.SetActive( true );
            }           
        }
        else if(ILSLiveState.IsValidCurPlayMode(ePlayState.GoalKick))
        {
            if(eMode == eLiveCamMode.Dynamic1)
            {
                // The sign of the pivot's x selects the home or away variant.
                if( this.m_trmCamPos.position.x > 0.0f )
                    m_tweenCam.StartSelected(eTweenCameraworks.Home_GoalKick);
                else
                    m_tweenCam.StartSelected(eTweenCameraworks.Away_GoalKick);

                isCameraWork = true;
            }
        }
        else if (ILSLiveState.IsValidCurPlayMode(ePlayState.GameOver ) && ILSLiveState.m_State.iMin > 5)
        {
            m_tweenCam.StartSelected(eTweenCameraworks.Around);
            isCameraWork = true;
        }
        else if( !ILSLiveManager.m_bEnableMatch )
        {
            m_tweenCam.StartSelected(eTweenCameraworks.Init);
            isCameraWork = true;
        }
        else
        {
            StopMountingCams();
        }

        if ( isCameraWork )
        {
            // The ceremony branch sets m_curCamera itself, so only tween works reach this line.
            m_curCamera = m_tweenCam.actor.gameObject.GetComponent<Camera>();
        }
    }

    public void StopMountingCams()
    {
        // -1 means no player camera is active.
        if( lastPlayer != -1 )
        {
            int playerNum = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerIndex[lastPlayer];
            ILSLivePlayer player = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[playerNum];

            player.m_camFornt.gameObject.SetActive(false);
            player.m_camBack.gameObject.SetActive(false);

            lastPlayer = -1;
        }
        // Resets m_curCamera to this object's camera and stops any tween.
        InitCamera();
    }

    public float ContAngle(Vector3 fwd, Vector3 targetDir, float fDelta)
    {
        // Vector3.Angle is unsigned, from 0 to 180, so the result does not show a direction.
        float fAngle = Vector3.Angle(fwd, targetDir);

        if (fAngle < 50.0f)
            fAngle = 50.0f;
        else if (fAngle > 130.0f)
            fAngle = 130.0f;

        return fAngle;
    }

    int AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
    {
        Vector3 perp = Vector3.Cross(fwd, targetDir);
        float dir = Vector3.Dot(perp, up);

        Debug.Log(string.Format("Angle {0}",dir));

        if (dir > 0.0f)
            return 1;
        else if (dir < 0.0f)
            return -1;
        else
            return 0;
    }
}
