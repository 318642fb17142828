/// <summary>
/// Three tutorial kinds, valued 0 to 2 in order: Normal, Timeout, Sub.
/// </summary>
public enum eCtrlTutorialType
{
	Normal,
	Timeout,
	Sub
}
