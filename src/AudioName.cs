/// <summary>
/// The sounds AudioController plays; each value indexes its source array, in this order.
/// </summary>
public enum AudioName
{
	MENU,
	MATCH_BACK,
	NUM_UP,
	SKILL_UP
}
