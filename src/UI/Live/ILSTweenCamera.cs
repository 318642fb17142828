using UnityEngine;

/// <summary>
/// Camera works of the live match (intro, goal kick, around...): the actor camera runs the selected work for its duration.
/// </summary>
public class ILSTweenCamera : MonoBehaviour
{
    public Transform actor;
    public float m_fDuration = 3.0f;

    protected eTweenCameraworks m_eSelected;
    protected bool m_bSelected = false;
    protected float m_fTime = 0.0f;

    void Awake()
    {
        if (actor == null)
        {
            actor = transform;
        }
    }

    // called every frame while the play state lasts: a running work goes on
    public void StartSelected(eTweenCameraworks eWork)
    {
        if (m_bSelected && m_eSelected == eWork)
        {
            return;
        }

        m_eSelected = eWork;
        m_bSelected = true;
        m_fTime = 0.0f;
    }

    public void StopSelected()
    {
        m_bSelected = false;
        m_fTime = 0.0f;
    }

    void Update()
    {
        if (m_bSelected && m_fTime < m_fDuration)
        {
            m_fTime = Mathf.Min(m_fDuration, m_fTime + Time.deltaTime);
        }
    }
}
