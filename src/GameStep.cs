/// <summary>
/// The stage of the match, which decides how the end of each down is scored.
/// </summary>
public enum GameStep
{
	INIT,
	KICK,
	PLAY,
	INTERCEPTION,
	EXTRA_POINT
}
