using UnityEngine;

// one nation of the chat's nation list: its place in the list and its nation code
public class ILSCtrlItemChatNation : MonoBehaviour
{
	public int index = 0;
	/// <summary>
	/// Starts as an empty string, not null, so string calls on it need no null check.
	/// </summary>
	public string code = string.Empty;
}
