using UnityEngine;

/// <summary>
/// Legacy animation of a live player: plays the clip named after the engine's animation state.
/// </summary>
public class ILSLiveAnimation
{
	protected Animation m_kAnimation;

	protected string m_szCurClip = string.Empty;

	public void InitialAnimation(Animation kAnimation, ILSLivePlayer kPlayer)
	{
		m_kAnimation = kAnimation;
		// Clearing the current clip makes the first update play.
		m_szCurClip = string.Empty;
	}

	public void UpdateAnimation(sPlayerData kData)
	{
		// an action (kick, tackle...) goes before the move (idle, run...)
		string szClip = (kData.eAnimState != eAnimStateType.NOTTING) ? kData.eAnimState.ToString() : kData.eAnimMove.ToString();
		// A clip is not restarted every update; Play runs only when the clip changes.
		if (m_kAnimation == null || szClip == m_szCurClip)
		{
			return;
		}

		m_szCurClip = szClip;
		m_kAnimation.Play(szClip);
	}
}
