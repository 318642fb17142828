// Popup handles of ILSCtrlItemTransferMarketAdjustment
public enum ePopup_Processing
{
	/// <summary>
	/// Sole member, numbered 0, so a default value equals OpenWallet.
	/// </summary>
	OpenWallet
}
