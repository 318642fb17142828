/*
 * Declares enums naming background music choices and sound effect clips, each backed by sequential
 * integers starting at zero.
 */
using UnityEngine;

namespace ILoveSoccer
{
	public enum eILSBGM
	{
		RANDOM=0,
		NONE,
		LOGIN,
		MATCHPREV,
		REWARD,
		Victory,
		Defeat,

		/// <summary>
		/// START and END enclose BGM1 through BGM8, so only those eight tracks lie strictly between
		/// them.
		/// </summary>
		START,
		BGM1,
		BGM2,
		BGM3,
		BGM4,
		BGM5,
		BGM6,
		BGM7,
		BGM8,
		END,
	}
	public enum eILSAudioClip
	{
		None = 0,
		GetStart,
		GetEnd,
		Success,
		Fail,
		Progress,
		Grade1,
		Grade2,
		Grade3,
		Grade4,
		Grade5,
		Base,
		Open,
		Pang,
		Appear,
		Inter,
		Outer,
		Button1,
		Button2
	}
}
