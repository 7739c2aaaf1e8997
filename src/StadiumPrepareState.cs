/// <summary>
/// The upgrade screen before the match; its Play button creates the teams and goes to the opening
/// kick-off, kicked by the side that does not take the ball first.
/// </summary>
public class StadiumPrepareState : State<Stadium>
{
	private static readonly StadiumPrepareState instance = new StadiumPrepareState();

	public static StadiumPrepareState getInstance()
	{
		return instance;
	}

	public override void execute( Stadium stadium , float deltaTime )
	{
		UIPrepare uiPrepare = MonoInstance<UIPrepare>.instance;
		if( uiPrepare != null && uiPrepare.isTouchContinue )
		{
			uiPrepare.isTouchContinue = false;
			stadium.createTeams();
			StadiumEndDownState.startKickOff( stadium , stadium.isUserFirstOffensive ? stadium.redTeam : stadium.blueTeam );
			StadiumEndDownState.updateHead( stadium , true );
			stadium.stateMachine.changeState( StadiumSnapState.getInstance() );
		}
	}
}
