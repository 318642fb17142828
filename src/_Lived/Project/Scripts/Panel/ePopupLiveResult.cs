// What ILSCtrlPopupLiveResult.SetPopup opens for (1: a recovered match)
public enum ePopupLiveResult
{
	Result
}
