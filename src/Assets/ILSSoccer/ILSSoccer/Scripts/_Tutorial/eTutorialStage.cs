// The tutorial stages, index of ILSTutorialManager.StageClear (Tutorial.inl)
public enum eTutorialStage
{
	Basic,
	Club,
	Squad,
	SquadTactice,
	SquadSetPiece,
	MatchArcade,
	MatchAmatch,
	MatchWorldRaking,
	MatchDreamLeague,
	MatchTournament,
	Player,
	PlayerSynthesis,
	PlayerEnchance,
	PlayerCombine,
	PlayerExchange,
	PlayerEXP,
	MatchChallenge,
	TransferBuy,
	TransferSell,
	TransferSettlement,
	BettingLobby,

	/// <summary>
	/// StageCount is 21, the number of stages above it, so any new stage must go before it.
	/// </summary>
	StageCount
}
