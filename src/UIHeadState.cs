/// <summary>
/// Three head states, NORMAL, MOVE_IN and MOVE_OUT, numbered 0 to 2 by default.
/// </summary>
public enum UIHeadState
{
	NORMAL,
	MOVE_IN,
	MOVE_OUT
}
