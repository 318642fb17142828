using UnityEngine;

public class ILSCtrlBackground : ILSCtrl
{
	public	UISprite	m_BG;

	/// <summary>
	/// User define functions.
	/// </summary>
	public	void	SetColor( Color clr )
	{
		// Tints only the background sprite; m_BG must be assigned beforehand.
		m_BG.color = clr;
	}

	protected override void UpdateControl()
	{
	}
}
