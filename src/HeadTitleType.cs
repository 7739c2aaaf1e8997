/// <summary>
/// Declared in the order of UIHeadCoin.ojTitles.
/// </summary>
public enum HeadTitleType
{
	ACHIEVEMENTS,
	CHAMPIONSHIPS,
	GAME_NAME,
	QUICK_FIRE,
	SETTING,
	STATS,
	STORE
}
