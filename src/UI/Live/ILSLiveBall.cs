/*
 * Each update pulls the match engine's ball state into m_pData and places the ball either at that
 * position or, while a player is assigned through SetForcePosition, at that player's hand dummy.
 * The spin value kVal is added up into an Euler rotation, and the ball's height during certain
 * match states is pinned to a fixed value. SetView switches between the 2D and 3D child models,
 * and in Top mode UpdateBall also scales the model by height.
 */
using UnityEngine;

public class ILSLiveBall : ILSLiveObject
{
    public Transform m_kModel;
    public Transform m_kModel_Debug;

    public sBallData m_pData;
    public Vector3 m_BallVal;
    protected UnityEngine.Vector3 m_kCalcPos = new Vector3( 0, 0, 0 );

    private eLiveCamMode m_curMode;
    public float Radius = 0.5f;
    protected ILSLivePlayer m_ballHasPlayer;

    public void SetView( eLiveCamMode eCamMode )
    {
        // Repeated calls with the current mode do nothing.
        if (m_curMode == eCamMode) return;

        if(eCamMode == eLiveCamMode.Top )
        {
            m_kModel.transform.Find("Model_2D").gameObject.SetActive( true );
            m_kModel.transform.Find("Model_3D").gameObject.SetActive(false);
        }
        else
        {
            m_kModel.transform.Find("Model_2D").gameObject.SetActive(false);
            m_kModel.transform.Find("Model_3D").gameObject.SetActive(true);

            // Resets the scale that Top mode changes in UpdateBall.
            m_kModel.transform.localScale = Vector3.one;
        }
        m_curMode = eCamMode;
    }

    void Start()
    {
        if (!ILSSingleton<ILSDataManager>.inst.Build_IsDevelopMode)
        {
            m_kModel_Debug.gameObject.SetActive( false );
        }
        m_pData = new sBallData();
    }

    void OnEnable()
    {
        // Restarts the accumulated spin each time the ball is enabled.
        m_BallVal = Vector3.zero;
    }

    public void UpdateBall()
    {
        ILSLiveMarshalling.Interface_GetBallData(ref m_pData);

        transform.position = GetPosition(m_pData.kPos);

        if (ILSLiveState.m_eCurPlayMode == ePlayState.GameOver ||
            ILSLiveState.m_eCurPlayMode == ePlayState.HalfTime || 
            ILSLiveState.m_eCurPlayMode == ePlayState.HalfTimeScene)
        {
            Vector3 dummy = transform.position;
            // Keeps x and z but sets the height to 0.15 while play is stopped.
            transform.position = new Vector3(dummy.x, 0.15f, dummy.z);
        }

        // kVal is added every update, so m_BallVal is a running total of Euler degrees.
        m_BallVal += m_pData.kVal;
        m_kModel.transform.localRotation = Quaternion.Euler(m_BallVal.x, m_BallVal.y, m_BallVal.z);

        if( m_curMode == eLiveCamMode.Top )
        {
            // Height becomes size in the 2D view: kPos.y = 1 gives 1 + 2 * 0.25 = 1.5, and kPos.y
            // = -1 gives 1.
            float scale = 1 + (m_pData.kPos.y + 1) *0.25f;
            m_kModel.transform.localScale = new Vector3(scale, scale, scale);
        }

        if (ILSSingleton<ILSDataManager>.inst.Build_IsDevelopMode)
        {
            // The debug marker shows the raw data position even while a player carries the ball.
            m_kModel_Debug.transform.position = m_pData.kPos;
        }
    }

    protected Vector3 GetPosition(Vector3 kPos)
    {
        // A carried ball ignores kPos and leaves m_kCalcPos at its previous value.
        if( m_ballHasPlayer != null )
            return m_ballHasPlayer.m_kHandDummy.transform.position;

        m_kCalcPos = kPos;
        return kPos;
    }
    
    public void SetForcePosition(ILSLivePlayer player)
    {
        // Passing null returns the ball to the engine's position.
        m_ballHasPlayer = player;
    }
}
