/// <summary>
/// The menu level's start screen. startType is set before a level change back to the menu and is
/// used once.
/// </summary>
public static class StartUIConfig
{
	public static StartUIType startType = StartUIType.WELCOME;

	/// <summary>
	/// Loads the game data and sets the screen UIController opens with. It runs from
	/// UIMenuUIGetter.Awake, before UIController.Start reads startUI.
	/// </summary>
	public static void start()
	{
		UIMenuUIGetter getter = MonoInstance<UIMenuUIGetter>.instance;
		GameController.init();
		GameData.init();
		if(!GameData.hasSelectTeam)
		{
			// First launch: team selection, which opens with its welcome dialog.
			UIController.startUI = getter.uiSelectTeamCreator;
		}
		else if(startType == StartUIType.MAIN_MENU)
		{
			UIController.startUI = getter.uiMainMenu;
		}
		else if(startType == StartUIType.TEAM_VS)
		{
			UIController.startUI = getter.uiTeamVS;
		}
		else
		{
			UIController.startUI = getter.uiWelcomeCreator;
		}
		startType = StartUIType.WELCOME;
	}
}
