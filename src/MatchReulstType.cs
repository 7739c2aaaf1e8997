/// <summary>
/// The user's match result; gameOver adds 200 bonus coins for Win, 100 for Planish and 50 for Lose.
/// </summary>
public enum MatchReulstType
{
	Win,
	Lose,
	Planish
}
