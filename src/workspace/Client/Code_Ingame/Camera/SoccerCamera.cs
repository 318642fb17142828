/*
 * Declares the live camera modes, with Num counting the three before it, and the foul notice
 * kinds.
 */
using UnityEngine;

public enum eLiveCamMode {
	Dynamic1 = 0,
	Static1,
	Top,
	Num
};

public enum eNotiFoulKind {
	TACKLE = 0,
	COLLISION,
	OFFSIDE,
	NONE,
};
