/// <summary>
/// The play the offence runs; only FIELD_GOAL changes how an extra point scores.
/// </summary>
public enum OffensiveType
{
	RUN,
	PASS,
	FIELD_GOAL
}
