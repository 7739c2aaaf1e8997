/// <summary>
/// Runs beside every stadium state: the pause screen's Restart and Main menu, which UIQuarter and
/// UIHalftime show as well, work whatever the state.
/// </summary>
public class GlobalStadiumState : State<Stadium>
{
	private static readonly GlobalStadiumState instance = new GlobalStadiumState();

	public static GlobalStadiumState getInstance()
	{
		return instance;
	}

	public override void execute( Stadium stadium , float deltaTime )
	{
		if( stadium.isButtonRestart )
		{
			stadium.isButtonRestart = false;
			stadium.restart();
		}
		else if( stadium.isButtonMainMenu )
		{
			stadium.isButtonMainMenu = false;
			StartUIConfig.startType = StartUIType.MAIN_MENU;
			stadium.stateMachine.changeState( StadiumToMainMenuState.getInstance() );
		}
	}
}
