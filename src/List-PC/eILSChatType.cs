/// <summary>
/// Five chat kinds, valued 0 to 4 in order: General through Boast.
/// </summary>
public enum eILSChatType
{
	General,
	Association,
	Whisper,
	Notice,
	Boast
}
