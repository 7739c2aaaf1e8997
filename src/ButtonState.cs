/// <summary>
/// Button states, whose declared order gives Normal 0, Disable 1 and Actived 2.
/// </summary>
public enum ButtonState
{
	Normal,
	Disable,
	Actived
}
