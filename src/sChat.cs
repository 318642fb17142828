using UnityEngine;

// A line waiting for the chatting popup
public struct sChat
{
	public string	szText;
	/// <summary>
	/// Color32 holds one byte per channel, 0~255, not 0~1 floats.
	/// </summary>
	public Color32	cColor;
}
