/// <summary>
/// Which screen the menu level opens with; StartUIConfig.start falls back to WELCOME.
/// </summary>
public enum StartUIType
{
	WELCOME,
	MAIN_MENU,
	TEAM_VS
}
