/*
 * Declares int enums for in-game player code: sockets, match play states, popups, training camps,
 * set pieces and player instructions.
 */
using UnityEngine;

public enum eILSSocketType {
	Item = 0,
	Skill,
	Training,
}

/// <summary>
/// Values count from 0, so Max is 35. Restarts come in Short, plain, Long order, e.g.
/// FreeKick_Short 7, FreeKick 8, FreeKick_Long 9.
/// </summary>
public enum ePlayState
{ 
	BeforeKickOff,
	PlayIng,
	Goal,
	GameOver,
	HalfTime,
	Celemony,
	HalfTimeScene,
	FreeKick_Short,
	FreeKick,
	FreeKick_Long,
	IndirectFreeKick_Short,
	IndirectFreeKick,
	IndirectFreeKick_Long,
	ThrowIn_Short,
	ThrowIn,
	ThrowIn_Long,
	Corners_Short,
	Corners,
	Corners_Long,
	ShortGoalKick,
	GoalKick,
	LongGoalKick,
	GK_Catch_Short,
	GK_Catch,
	GK_Catch_Long,
	ShortPenaltyKick,
	PenaltyKick,
	LongPenaltyKick,
	Whistle,
	Card_Yellow,
	Card_Red,
	Card_Red_By_Yellow,
	Injury,
	Offside,
	ChangePlayer,
	Max,
}

public enum ePopupResult
{
	OK = 0,
	Cancel = 1,
	Wait = 2, 
	Link = 3,
}

public enum ePopupType
{ 
	Warning = 0,
	Coution,
	Confirm,
	Update,
	UseItem,
	Mail_OKCancel,
	Mail_OK,
	Maintenance,
}

public enum eILSTrainingCamp
{
	Spain = 1000,
	Korea,
	Brazil,
	Japan,
	China,
	Germany,
	Netherlands,
	England,
	Argentina,
	Italy,
	/// <summary>
	/// Count is 1010, not ten: Spain starts at 1000, so the number of camps is Count minus Spain.
	/// </summary>
	Count,
}

internal enum ePersonalSetPiece
{
	FreeKickAtk = 0,
	FreeKickDef,
	CornerKickAtk,
	CornerKickDef,
	ThrowInKickAtk,
	ThrowInKickDef,
	Total,
}

internal enum ePlayerInstruction
{
	AttackLineHeight = 0,
	AttackLineWidth,
	DribbleRating,
	AttackDirection,
	ThroughPassRating,
	CrossRating,
	CrossFrom,
	CrossTo,
	PassType,
	OverlapRating,
	DefenseLineHeight,
	DefenseLineWidth,
	CounterAttack,
	DefenseTempo,
	DefenseType,
	PressRange,
	Tackle,
	OffsideTrap,
	End,
}
