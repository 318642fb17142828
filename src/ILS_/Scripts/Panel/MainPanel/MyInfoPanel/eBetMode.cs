// The bets of a tournament, in the order of the lobby's menu (sent to the server as mode + 1)
public enum eBetMode
{
	betQuinella,
	betWin,
	betWinRound16,
	betWinRound8,
	betScoreRound4,
	betScoreFinal
}
