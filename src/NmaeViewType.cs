// What the name cards of the live players show (ILSLiveManager.m_curNameViewType); other values show both
public enum NmaeViewType
{
	/// <summary>
	/// Numbered 0, 1, 2 in order; inserting a member renumbers later ones.
	/// </summary>
	E_TOPLAYERNAME,
	E_TOLEVEL,
	E_TONONAME
}
