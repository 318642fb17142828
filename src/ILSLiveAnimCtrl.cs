using UnityEngine;

/// <summary>
/// Mecanim of a live player: turns the engine's animation state (sPlayerData) into Animator triggers.
/// </summary>
public class ILSLiveAnimCtrl : MonoBehaviour
{
	public Animator m_kAnimator;

	protected eAnimStateType m_eAnimState = eAnimStateType.NOTTING;
	protected eAnimMoveType m_eAnimMove = eAnimMoveType.IDLE;

	void Awake()
	{
		if (m_kAnimator == null)
		{
			m_kAnimator = GetComponent<Animator>();
		}
	}

	// back to standing still (match over)
	public void InitState()
	{
		SetState(eAnimStateType.NOTTING, eAnimMoveType.IDLE);
	}

	public void UpdateMecanim(sPlayerData kData)
	{
		SetState(kData.eAnimState, kData.eAnimMove);
	}

	// a trigger only when the state changes: "Trigger_<state>"
	protected void SetState(eAnimStateType eState, eAnimMoveType eMove)
	{
		if (m_kAnimator == null)
		{
			return;
		}

		// Move and state use separate triggers and both may fire in one call, move first. Animator
		// parameters must match enum names, e.g. "Trigger_IDLE".
		if (eMove != m_eAnimMove)
		{
			m_eAnimMove = eMove;
			m_kAnimator.SetTrigger(string.Format("Trigger_{0}", m_eAnimMove));
		}

		if (eState != m_eAnimState)
		{
			m_eAnimState = eState;
			m_kAnimator.SetTrigger(string.Format("Trigger_{0}", m_eAnimState));
		}
	}
}
