// Handles of the popups (ILSCtrlManager.ActivePopup), given back to the receiver's OnPopupOK/OnPopupCancel
public enum ePopupHandle
{
	/// <summary>
	/// These take 0~6, far below the gate values from 10,000, so both kinds share one enum without
	/// clashing.
	/// </summary>
	Giveup,
	request_assosiation_closure,
	request_assosiation_leave,
	request_member_excluded,
	request_assosiation_mandate,
	ExitGame,
	SquadConfirm,

	// the server gates, raised by ILSWebServer with the message number and answered by ILSCtrlManager
	GamePause = (int)eILSMessage.ServerCheck,
	GoMarket = (int)eILSMessage.VersionUpdate,
	ServerError = (int)eILSMessage.AbnormalConnect,
	NotLoginError = (int)eILSMessage.DuplicateLogin,
	AppUpdate = (int)eILSMessage.AbnormalMessage
}
