/// <summary>
/// One match as one team sees it: the opponent, the bracket slot (knockout only) and the result once
/// played.
/// </summary>
public class MatchData
{
	public TeamName opponent;
	public HorizontalPositionType horizontalType;
	public VerticalPositionType verticalType;
	public PairPositionType pairPositionType;

	public bool isPlayed;
	public bool isWin;
	public int score;
	public int opponentScore;
}
