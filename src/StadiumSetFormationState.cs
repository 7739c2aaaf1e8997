/// <summary>
/// The user's play call when on offence: run, pass or kick (at an extra point: two-point run,
/// two-point pass or the kick).
/// </summary>
public class StadiumSetFormationState : State<Stadium>
{
	private static readonly StadiumSetFormationState instance = new StadiumSetFormationState();

	public static StadiumSetFormationState getInstance()
	{
		return instance;
	}

	public override void enter( Stadium stadium )
	{
		UISetFormation ui = stadium.uiSetFormation;
		ui.btRun.isClick = false;
		ui.btPass.isClick = false;
		ui.btKick.isClick = false;
		// Back from the pause screen, the pause state has already brought this screen back.
		if( stadium.stateMachine.preState != StadiumPauseState.getInstance() )
		{
			MonoInstance<UIController>.instance.changeUI( ui , UIChangeType.FADE );
		}
		MonoInstance<CameraController>.instance.setCameraAtFormationView();
	}

	public override void execute( Stadium stadium , float deltaTime )
	{
		UISetFormation ui = stadium.uiSetFormation;
		if( UnityEngine.Input.GetKeyDown( UnityEngine.KeyCode.Escape ) )
		{
			stadium.stateMachine.changeState( StadiumPauseState.getInstance() );
		}
		else if( ui.btRun.isClick )
		{
			choose( stadium , OffensiveType.RUN );
		}
		else if( ui.btPass.isClick )
		{
			choose( stadium , OffensiveType.PASS );
		}
		else if( ui.btKick.isClick )
		{
			choose( stadium , OffensiveType.FIELD_GOAL );
		}
	}

	private void choose( Stadium stadium , OffensiveType type )
	{
		stadium.offensiveType = type;
		stadium.stateMachine.changeState( StadiumSnapState.getInstance() );
	}
}
