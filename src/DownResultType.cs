/// <summary>
/// How a down ended; set on the team that was offensive at the snap.
/// </summary>
public enum DownResultType
{
	NULL,
	TACKLED,
	OUT_OF_BOUNDS,
	TOUCHDOWN,
	INCOMPLETE,
	INTERCEPTION,
	KICK_GOOD,
	KICK_MISSED
}
