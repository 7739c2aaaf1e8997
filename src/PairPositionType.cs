/// <summary>
/// Which slot of its pair a team takes in the bracket: team1 is FIRST, team2 SECOND.
/// </summary>
public enum PairPositionType
{
	FIRST,
	SECOND
}
