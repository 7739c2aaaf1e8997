using UnityEngine;

/// <summary>
/// The down: both teams line up at the line of scrimmage, a touch outside UISnap's excluded rects
/// snaps the ball, and the play runs with the clock until the play reports MSG_DOWN_OVER. Kick-offs
/// go through here as well.
/// </summary>
public class StadiumSnapState : State<Stadium>
{
	private static readonly StadiumSnapState instance = new StadiumSnapState();

	/// <summary>
	/// The teams of this down have lined up; a pause leaves it set, so the down goes on after it.
	/// </summary>
	public static bool hasOnceDone;

	private bool isSnapped;

	public static StadiumSnapState getInstance()
	{
		return instance;
	}

	public override void enter( Stadium stadium )
	{
		if( hasOnceDone )
		{
			return;
		}
		hasOnceDone = true;
		isSnapped = false;
		stadium.blueTeam.lineUp( stadium.scrimmageLine );
		stadium.redTeam.lineUp( stadium.scrimmageLine );
		MonoInstance<SceneFlag>.instance.showLine();
		MonoInstance<CameraController>.instance.setCameraAtFormationView();
		if( stadium.stateMachine.preState != StadiumPauseState.getInstance() )
		{
			MonoInstance<UIController>.instance.changeUI( stadium.uiSnap , UIChangeType.FADE );
		}
	}

	public override void execute( Stadium stadium , float deltaTime )
	{
		if( Input.GetKeyDown( KeyCode.Escape ) || stadium.isButtonPause )
		{
			stadium.stateMachine.changeState( StadiumPauseState.getInstance() );
			return;
		}
		if( isSnapped )
		{
			stadium.clock.update( deltaTime );
			UIHeadVS.instance.updateTime( stadium.clock.getLeftTime() );
			return;
		}
		// The change buttons swap the user's run and pass formations, one for each play.
		if( Player.isClick( stadium.uiSnap.btChangeLeft ) || Player.isClick( stadium.uiSnap.btChangeRight ) )
		{
			stadium.offensiveType = stadium.offensiveType == OffensiveType.RUN ? OffensiveType.PASS : OffensiveType.RUN;
			stadium.blueTeam.lineUp( stadium.scrimmageLine );
			return;
		}
		Vector2 pos;
		bool isDown;
		bool isUp;
		MyButton.getPointer( out pos , out isDown , out isUp );
		if( isUp && stadium.uiSnap.isInputRect( new Vector2( pos.x / Screen.width , pos.y / Screen.height ) ) )
		{
			isSnapped = true;
			MonoInstance<UIController>.instance.changeUI( stadium.uiPlaying , UIChangeType.NULL );
			stadium.clock.isRunning = true;
			stadium.currentCtrlTeam.startPlay();
			stadium.currentCtrlTeam.opponent.startPlay();
		}
	}

	public override bool onMessage( Stadium stadium , Telegram telegram )
	{
		if( telegram.message == MessageType.MSG_DOWN_OVER && isSnapped )
		{
			stadium.stateMachine.changeState( StadiumEndDownState.getInstance() );
			return true;
		}
		return false;
	}
}
