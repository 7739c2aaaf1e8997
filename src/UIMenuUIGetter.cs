/// <summary>
/// Holds the menu level's screens for the screens made from prefabs, which hold no scene
/// references, and starts the menu (StartUIConfig) when it wakes.
/// </summary>
public class UIMenuUIGetter : MonoInstance<UIMenuUIGetter>
{
	public UIMainMenu uiMainMenu;
	public UITeamVS uiTeamVS;
	public UIWelcomeCreator uiWelcomeCreator;
	public UISelectTeamCreator uiSelectTeamCreator;

	void Awake()
	{
		base.Awake();
		StartUIConfig.start();
	}
}
