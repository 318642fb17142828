/* Stand-in for DreamSquad, the native football simulation that ILSLiveMarshalling imports (the engine itself
 * can't be had). Plain, but computed from its input: it keeps the two teams that SetPRData/SetClubData/
 * SetArticlesData give it, runs the clock through kick-off, first half, half time, second half and game over,
 * passes the ball among the players on the field, moves them towards their formation places, and makes passes,
 * tackles, fouls, shots and goals from the teams' stats with a generator seeded from the teams.
 * Built to libDreamSquad.so beside the game's binaries by src/ILoveSoccer.csproj.
 * Team 0 is my team (players 0~17), team 1 the opponent (18~35); the state's team arrays are as the screens
 * read them: [1] my team, [0] the opponent. */
#include <string.h>
#include <math.h>

#pragma pack(push, 1)
typedef struct { int byX, byY; } STRUCT_POSITION;
typedef struct {
	STRUCT_POSITION kPosition, kOverlap;
	int byrgPersonalInstruction[18];
	int byrgPersonalSetPiece[6];
	int unique;
} STRUCT_PLAYER_INSTRUCTION;
typedef struct {
	int irgTeamSetpiece[6];
	int iCaptain, iPlayMaker, iTargeter, iThrowerLeft, iThrowerRight, iCornerKickerLeft, iCornerKickerRight, iFreeKickerLeft, iFreeKickerRight;
} STRUCT_SET_PIECE;
typedef struct {
	int iAttackStyle, iDefenseStyle;
	STRUCT_SET_PIECE kSetPiece;
	STRUCT_PLAYER_INSTRUCTION krgPlayer[18];
} ILS_TACTICS;
typedef struct {
	int iIndex, iPlayerID, iLicenseID, iFormation, iPosition, iLevel, iHeight, iWeight;
	float fAttack, fDefense, fDribble, fPass, fStr, fTech, fTeam, fGoalKeeper;
} ILS_PLAYER;
typedef struct { int iClubID, iLevel, iCondition, iMatchType; } ILS_CLUB;
#pragma pack(pop)

typedef struct { float x, y, z; } Vector3;
typedef struct { float x, y, z, w; } Quaternion;
typedef struct {
	Vector3 kPos;
	Quaternion kQuternion;
	Vector3 kTargetPos;
	int eAnimState, eAnimMove;
	int playerPoint;
} sPlayerData;
typedef struct { Vector3 kPos, kVal; } sBallData;
typedef struct {
	int ePlayMode, iMin, iSec, bSecondHalf, iBallPlayer, mainPlayerIndex, assistPlayerIndex, iCelemonyType, eFoulType;
	int iScore[2], iShootCount[2], iShootOnTarget[2], iFoulCount[2], iPassAll[2], iPassSuccess[2], iPassRate[2], iPossetion[2];
	int iCornerKicks[2], iFreeKicks[2], iPenaltyKicks[2], iTacklesAll[2], iTacklesSuccess[2], iTacklesRate[2], iIntercepting[2];
} sGameState;
typedef struct { int iDummy; } sDebugData;

/* ePlayState and eNotiFoulKind values the client reads */
enum { BeforeKickOff = 0, PlayIng = 1, Goal = 2, GameOver = 3, HalfTime = 4, Celemony = 5, HalfTimeScene = 6,
	FreeKick = 8, Corners = 17, GoalKick = 20, GK_Catch = 23, Whistle = 28 };
enum { FOUL_TACKLE = 0, FOUL_NONE = 3 };

#define TEAM_PLAYERS 18
#define ALL_PLAYERS 36
#define MATCH_SEC 5400.f		/* 90 minutes */
#define SEC_PER_UNIT 90.f		/* match seconds per unit of accumulated time: 90 minutes in about 90 s of game time at normal speed */
#define STEP_SEC 5.f			/* one action of the ball holder */
#define MOVE_PER_SEC 0.5f		/* metres a player runs per match second (slow: the clock runs fast) */

static ILS_PLAYER s_player[2][TEAM_PLAYERS];
static ILS_CLUB s_club[2];
static ILS_TACTICS s_tactics[2];
static sGameState s_state;
static sPlayerData s_data[ALL_PLAYERS];
static sBallData s_ball;
static int s_iGoals[ALL_PLAYERS], s_iAssists[ALL_PLAYERS], s_iPasses[ALL_PLAYERS], s_iTackles[ALL_PLAYERS];
static float s_fClock;			/* match seconds played */
static float s_fStep;			/* match seconds to the next action */
static float s_fPhase;			/* units left in a pause (kick-off, goal, half time...) */
static int s_iNextMode;			/* mode after the pause */
static float s_fHeld[2];		/* match seconds each team had the ball */
static int s_iLastPasser;
static int s_iKickTeam;			/* kicks off after the goal */
static unsigned int s_uSeed;
static int s_bRunning;

static unsigned int Rand(void)
{
	s_uSeed ^= s_uSeed << 13;
	s_uSeed ^= s_uSeed >> 17;
	s_uSeed ^= s_uSeed << 5;
	return s_uSeed;
}

static float Rand01(void) { return (Rand() & 0xffffff) / (float)0x1000000; }

static int OnField(int iTeam, int i)
{
	STRUCT_POSITION p = s_tactics[iTeam].krgPlayer[i].kPosition;
	return s_player[iTeam][i].iFormation >= 0 && !(p.byX == 0 && p.byY == 0);
}

/* the team's strength in attack or defence: its players on the field, the team's styles and condition */
static float Strength(int iTeam, int bAttack)
{
	float fSum = 0.f;
	int i, iCount = 0;
	for (i = 0; i < TEAM_PLAYERS; i++)
	{
		ILS_PLAYER *p = &s_player[iTeam][i];
		if (!OnField(iTeam, i))
			continue;
		if (bAttack)
			fSum += (p->fAttack * 2.f + p->fDribble + p->fPass + p->fTech + p->fTeam) / 6.f;
		else
			fSum += (p->fDefense * 2.f + p->fStr + p->fTeam + p->fGoalKeeper * 0.5f) / 4.5f;
		iCount++;
	}
	if (iCount == 0)
		return 1.f;
	fSum /= iCount;
	fSum *= 1.f + ((bAttack ? s_tactics[iTeam].iAttackStyle : s_tactics[iTeam].iDefenseStyle) - 2) * 0.05f;
	fSum *= 1.f + s_club[iTeam].iCondition / 100.f;
	return fSum > 1.f ? fSum : 1.f;
}

static float Keeper(int iTeam)
{
	int i;
	for (i = 0; i < TEAM_PLAYERS; i++)
	{
		if (OnField(iTeam, i) && s_player[iTeam][i].fGoalKeeper > 0.f)
			return s_player[iTeam][i].fGoalKeeper;
	}
	return 1.f;
}

/* a field player of the team, more likely the better at the stat (0 attack, 1 pass, 2 defence); -1: none */
static int PickPlayer(int iTeam, int iStat, int iNot)
{
	float arrWeight[TEAM_PLAYERS], fSum = 0.f, fRoll;
	int i;
	for (i = 0; i < TEAM_PLAYERS; i++)
	{
		ILS_PLAYER *p = &s_player[iTeam][i];
		float f = iStat == 0 ? p->fAttack : (iStat == 1 ? p->fPass : p->fDefense);
		if (i == iNot || !OnField(iTeam, i) || (iStat == 0 && p->fGoalKeeper > 0.f))
			f = 0.f;
		arrWeight[i] = f > 0.f ? f * f : 0.f;
		fSum += arrWeight[i];
	}
	if (fSum <= 0.f)
		return -1;
	fRoll = Rand01() * fSum;
	for (i = 0; i < TEAM_PLAYERS; i++)
	{
		fRoll -= arrWeight[i];
		if (arrWeight[i] > 0.f && fRoll <= 0.f)
			return iTeam * TEAM_PLAYERS + i;
	}
	return -1;
}

static int Arr(int iTeam) { return 1 - iTeam; }	/* state arrays: [1] my team */

/* where a player stands: his formation cell, my team attacking to +x in the first half */
static Vector3 Place(int iIndex)
{
	int iTeam = iIndex / TEAM_PLAYERS, i = iIndex % TEAM_PLAYERS;
	STRUCT_POSITION p = s_tactics[iTeam].krgPlayer[i].kPosition;
	int iHolder = s_state.iBallPlayer;
	float fSide = (iTeam == 0) == (s_state.bSecondHalf == 0) ? -1.f : 1.f;
	float fDepth = 48.f - p.byY * 16.f;
	Vector3 v;
	if (!OnField(iTeam, i))
	{
		v.x = -70.f + iIndex * 3.f; v.y = 0.f; v.z = 40.f;
		return v;
	}
	if (p.byY > 0 && iHolder >= 0)
		fDepth += (iHolder / TEAM_PLAYERS == iTeam) ? -10.f : 8.f;
	v.x = fSide * fDepth;
	v.y = 0.f;
	v.z = (p.byX - 2) * 12.f;
	return v;
}

static void Kickoff(int iTeam)
{
	int i;
	s_state.iBallPlayer = PickPlayer(iTeam, 1, -1);
	s_iLastPasser = -1;
	for (i = 0; i < ALL_PLAYERS; i++)
		s_data[i].kPos = s_data[i].kTargetPos = Place(i);
	s_ball.kPos.x = s_ball.kPos.y = s_ball.kPos.z = 0.f;
}

static void Pause(int iMode, float fUnits, int iNext)
{
	s_state.ePlayMode = iMode;
	s_fPhase = fUnits;
	s_iNextMode = iNext;
}

static void Score(int iScorer)
{
	int iTeam = iScorer / TEAM_PLAYERS;
	s_state.iScore[Arr(iTeam)]++;
	s_iGoals[iScorer]++;
	s_state.mainPlayerIndex = iScorer;
	s_state.assistPlayerIndex = (s_iLastPasser >= 0 && s_iLastPasser / TEAM_PLAYERS == iTeam && s_iLastPasser != iScorer) ? s_iLastPasser : -1;
	if (s_state.assistPlayerIndex >= 0)
		s_iAssists[s_state.assistPlayerIndex]++;
	s_state.iCelemonyType = 0;
	s_iKickTeam = 1 - iTeam;
	Pause(Goal, 1.2f, Celemony);
}

/* one action of the ball holder: a pass (maybe lost to a tackle or an interception, maybe a foul) or a shot */
static void Step(void)
{
	int iHolder = s_state.iBallPlayer, iTeam, iOther, iNext;
	float fAtt, fDef;
	if (iHolder < 0)
	{
		s_state.iBallPlayer = PickPlayer(0, 1, -1);
		return;
	}
	iTeam = iHolder / TEAM_PLAYERS;
	iOther = 1 - iTeam;
	fAtt = Strength(iTeam, 1);
	fDef = Strength(iOther, 0);
	s_state.eFoulType = FOUL_NONE;

	if (s_tactics[iTeam].krgPlayer[iHolder % TEAM_PLAYERS].kPosition.byY >= 3 && Rand01() < 0.035f * fAtt / fDef)
	{
		/* a shot */
		s_state.iShootCount[Arr(iTeam)]++;
		if (Rand01() < 0.5f)
		{
			s_state.iShootOnTarget[Arr(iTeam)]++;
			if (Rand01() < 0.42f * fAtt / (fAtt + Keeper(iOther) * 0.6f))
			{
				Score(iHolder);
				return;
			}
			Pause(GK_Catch, 0.4f, PlayIng);
		}
		else if (Rand01() < 0.3f)
		{
			s_state.iCornerKicks[Arr(iTeam)]++;
			Pause(Corners, 0.4f, PlayIng);
			return;
		}
		else
			Pause(GoalKick, 0.4f, PlayIng);
		s_state.iBallPlayer = PickPlayer(iOther, 2, -1);
		s_iLastPasser = -1;
		return;
	}

	s_state.iPassAll[Arr(iTeam)]++;
	if (Rand01() < 0.8f * fAtt / (fAtt + fDef * 0.25f))
	{
		s_state.iPassSuccess[Arr(iTeam)]++;
		s_iPasses[iHolder]++;
		s_iLastPasser = iHolder;
		iNext = PickPlayer(iTeam, Rand01() < 0.5f ? 0 : 1, iHolder % TEAM_PLAYERS);
		s_state.iBallPlayer = iNext >= 0 ? iNext : iHolder;
		return;
	}

	/* lost: a tackle or an interception by the other team */
	iNext = PickPlayer(iOther, 2, -1);
	s_iLastPasser = -1;
	if (Rand01() < 0.5f)
	{
		s_state.iTacklesAll[Arr(iOther)]++;
		if (Rand01() < 0.12f)
		{
			s_state.iFoulCount[Arr(iOther)]++;
			s_state.iFreeKicks[Arr(iTeam)]++;
			s_state.eFoulType = FOUL_TACKLE;
			Pause(Whistle, 0.4f, PlayIng);
			return;
		}
		s_state.iTacklesSuccess[Arr(iOther)]++;
	}
	else
		s_state.iIntercepting[Arr(iOther)]++;
	if (iNext >= 0)
		s_iTackles[iNext]++;
	s_state.iBallPlayer = iNext;
}

static void UpdateRates(void)
{
	int k;
	float fAll = s_fHeld[0] + s_fHeld[1];
	int iMine = fAll > 0.f ? (int)(s_fHeld[0] * 100.f / fAll + 0.5f) : 50;
	s_state.iPossetion[1] = iMine > 0 ? iMine - 1 : 0;	/* the screens add 1 to mine */
	s_state.iPossetion[0] = 100 - iMine;
	for (k = 0; k < 2; k++)
	{
		s_state.iPassRate[k] = s_state.iPassAll[k] ? s_state.iPassSuccess[k] * 100 / s_state.iPassAll[k] : 0;
		s_state.iTacklesRate[k] = s_state.iTacklesAll[k] ? s_state.iTacklesSuccess[k] * 100 / s_state.iTacklesAll[k] : 0;
	}
}

static void MovePlayers(float fSec)
{
	int i;
	float fMax = fSec * MOVE_PER_SEC;
	for (i = 0; i < ALL_PLAYERS; i++)
	{
		sPlayerData *d = &s_data[i];
		float dx, dz, fLen;
		d->kTargetPos = Place(i);
		if (i == s_state.iBallPlayer)
			d->kTargetPos.x += (i / TEAM_PLAYERS == 0) == (s_state.bSecondHalf == 0) ? 6.f : -6.f;
		dx = d->kTargetPos.x - d->kPos.x;
		dz = d->kTargetPos.z - d->kPos.z;
		fLen = sqrtf(dx * dx + dz * dz);
		if (fLen > fMax && fLen > 0.f)
		{
			dx *= fMax / fLen;
			dz *= fMax / fLen;
		}
		d->kPos.x += dx;
		d->kPos.z += dz;
		if (fLen > 0.01f)
		{
			float fYaw = atan2f(dx, dz) * 0.5f;
			d->kQuternion.x = 0.f; d->kQuternion.y = sinf(fYaw); d->kQuternion.z = 0.f; d->kQuternion.w = cosf(fYaw);
		}
	}
	if (s_state.iBallPlayer >= 0)
	{
		Vector3 v = s_data[s_state.iBallPlayer].kPos;
		s_ball.kVal.x = (v.x - s_ball.kPos.x) * 20.f;
		s_ball.kVal.y = 0.f;
		s_ball.kVal.z = (v.z - s_ball.kPos.z) * 20.f;
		s_ball.kPos = v;
		s_ball.kPos.y = 0.11f;
	}
}

__attribute__((visibility("default"))) int Interface_CreateFootballGame(void)
{
	int t, i;
	memset(&s_state, 0, sizeof(s_state));
	memset(s_data, 0, sizeof(s_data));
	memset(&s_ball, 0, sizeof(s_ball));
	memset(s_iGoals, 0, sizeof(s_iGoals));
	memset(s_iAssists, 0, sizeof(s_iAssists));
	memset(s_iPasses, 0, sizeof(s_iPasses));
	memset(s_iTackles, 0, sizeof(s_iTackles));
	s_fClock = 0.f;
	s_fStep = STEP_SEC;
	s_fHeld[0] = s_fHeld[1] = 0.f;
	/* the generator's seed from the two teams */
	s_uSeed = 2166136261u;
	for (t = 0; t < 2; t++)
	{
		s_uSeed = (s_uSeed ^ (unsigned int)s_club[t].iClubID) * 16777619u;
		s_uSeed = (s_uSeed ^ (unsigned int)s_club[t].iLevel) * 16777619u;
		for (i = 0; i < TEAM_PLAYERS; i++)
		{
			s_uSeed = (s_uSeed ^ (unsigned int)s_player[t][i].iLicenseID) * 16777619u;
			s_uSeed = (s_uSeed ^ (unsigned int)(s_player[t][i].fAttack * 10.f)) * 16777619u;
		}
	}
	if (s_uSeed == 0)
		s_uSeed = 1;
	for (i = 0; i < ALL_PLAYERS; i++)
		s_data[i].kQuternion.w = 1.f;
	s_state.mainPlayerIndex = s_state.assistPlayerIndex = -1;
	s_state.eFoulType = FOUL_NONE;
	Kickoff(0);
	Pause(BeforeKickOff, 2.f, PlayIng);
	UpdateRates();
	s_bRunning = 1;
	return 1;
}

__attribute__((visibility("default"))) void Interface_DestroyFootballGame(void)
{
	s_bRunning = 0;
}

__attribute__((visibility("default"))) void Interface_UpdateFootballGame(float fAccumTime)
{
	float fSec;
	if (!s_bRunning || s_state.ePlayMode == GameOver || fAccumTime <= 0.f)
		return;
	if (s_fPhase > 0.f)
	{
		s_fPhase -= fAccumTime;
		MovePlayers(fAccumTime * SEC_PER_UNIT * 0.3f);
		if (s_state.ePlayMode >= FreeKick)
		{
			/* the clock runs on through a set piece */
			s_fClock += fAccumTime * SEC_PER_UNIT;
			s_state.iMin = (int)s_fClock / 60;
			s_state.iSec = (int)s_fClock % 60;
		}
		if (s_fPhase > 0.f)
			return;
		if (s_iNextMode == Celemony)
			Pause(Celemony, 1.5f, BeforeKickOff);
		else if (s_iNextMode == BeforeKickOff)
		{
			Kickoff(s_iKickTeam);
			Pause(BeforeKickOff, 1.f, PlayIng);
		}
		else if (s_iNextMode == HalfTime)
		{
			s_state.bSecondHalf = 1;
			Kickoff(1);
			Pause(HalfTime, 1.5f, PlayIng);
		}
		else
		{
			s_state.ePlayMode = s_iNextMode;
			s_state.mainPlayerIndex = s_state.assistPlayerIndex = -1;
		}
		return;
	}

	fSec = fAccumTime * SEC_PER_UNIT;
	s_fClock += fSec;
	if (s_state.iBallPlayer >= 0)
		s_fHeld[s_state.iBallPlayer / TEAM_PLAYERS] += fSec;
	if (s_state.bSecondHalf == 0 && s_fClock >= MATCH_SEC / 2.f)
	{
		s_fClock = MATCH_SEC / 2.f;
		Pause(HalfTimeScene, 3.f, HalfTime);
	}
	else if (s_fClock >= MATCH_SEC)
	{
		s_fClock = MATCH_SEC;
		s_state.ePlayMode = GameOver;
	}
	s_state.iMin = (int)s_fClock / 60;
	s_state.iSec = (int)s_fClock % 60;
	if (s_state.ePlayMode == PlayIng)
	{
		for (s_fStep -= fSec; s_fStep <= 0.f && s_state.ePlayMode == PlayIng; s_fStep += STEP_SEC)
			Step();
	}
	MovePlayers(fSec);
	UpdateRates();
}

__attribute__((visibility("default"))) void Interface_SetPRData(int iTeam, ILS_PLAYER kData)
{
	if (iTeam < 0 || iTeam > 1 || kData.iIndex < 0 || kData.iIndex >= TEAM_PLAYERS)
		return;
	s_player[iTeam][kData.iIndex] = kData;
}

__attribute__((visibility("default"))) void Interface_SetClubData(int iTeam, ILS_CLUB kData)
{
	if (iTeam >= 0 && iTeam < 2)
		s_club[iTeam] = kData;
}

__attribute__((visibility("default"))) void Interface_SetArticlesData(int iTeam, ILS_TACTICS kData)
{
	if (iTeam >= 0 && iTeam < 2)
		s_tactics[iTeam] = kData;
}

/* the changed tactics during the match (styles, places, substitutions) */
__attribute__((visibility("default"))) void Interface_ArticlesDataChange(int iTeam, ILS_TACTICS kData)
{
	Interface_SetArticlesData(iTeam, kData);
}

__attribute__((visibility("default"))) void Interface_SetPlayerSwap(int inPlayer, int outPlayer)
{
	int iTeam = inPlayer / TEAM_PLAYERS;
	STRUCT_PLAYER_INSTRUCTION k;
	if (inPlayer < 0 || outPlayer < 0 || inPlayer >= ALL_PLAYERS || outPlayer >= ALL_PLAYERS || iTeam != outPlayer / TEAM_PLAYERS)
		return;
	k = s_tactics[iTeam].krgPlayer[inPlayer % TEAM_PLAYERS];
	s_tactics[iTeam].krgPlayer[inPlayer % TEAM_PLAYERS] = s_tactics[iTeam].krgPlayer[outPlayer % TEAM_PLAYERS];
	s_tactics[iTeam].krgPlayer[outPlayer % TEAM_PLAYERS] = k;
}

__attribute__((visibility("default"))) void Interface_SetStatDataByType(int iTeam, int iType)
{
	(void)iTeam; (void)iType;
}

static void PlayerData(int nIndex, sPlayerData *pRet)
{
	int iTeam;
	if (nIndex < 0 || nIndex >= ALL_PLAYERS)
		return;
	iTeam = nIndex / TEAM_PLAYERS;
	*pRet = s_data[nIndex];
	/* the rating: 60, more for goals, assists, passes and won balls, less for a lost match */
	pRet->playerPoint = 0;
	if (s_player[iTeam][nIndex % TEAM_PLAYERS].iFormation >= 0 && (OnField(iTeam, nIndex % TEAM_PLAYERS) || s_iPasses[nIndex] || s_iTackles[nIndex]))
	{
		int iPoint = 60 + s_iGoals[nIndex] * 10 + s_iAssists[nIndex] * 5 + s_iPasses[nIndex] / 4 + s_iTackles[nIndex] / 2
			+ (s_state.iScore[Arr(iTeam)] - s_state.iScore[1 - Arr(iTeam)]) * 2;
		pRet->playerPoint = iPoint < 0 ? 0 : (iPoint > 100 ? 100 : iPoint);
	}
}

__attribute__((visibility("default"))) void Interface_GetPRData(int nIndex, sPlayerData *pRet) { PlayerData(nIndex, pRet); }

__attribute__((visibility("default"))) void Interface_GetPRDataFinal(int nIndex, sPlayerData *pRet) { PlayerData(nIndex, pRet); }

__attribute__((visibility("default"))) void Interface_GetBallData(sBallData *pRet) { *pRet = s_ball; }

__attribute__((visibility("default"))) void Interface_GetGameStateData(sGameState *pData) { *pData = s_state; }

__attribute__((visibility("default"))) void Interface_GetDebugData(sDebugData *pData) { (void)pData; }
