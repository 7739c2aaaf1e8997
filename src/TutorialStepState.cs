using UnityEngine;

/// <summary>
/// The tutorial's steps in order: each shows its text and hint and waits for the flag the play
/// sets on Tutorial (the pass step for the end of a down whose ball was thrown). The user runs
/// with the ball, then defends for the tackle, then throws; a down that ends before its step is
/// done starts again. After the last step the tutorial is done.
/// </summary>
public class TutorialStepState : State<Tutorial>
{
	public const int TILT_FORWARD = 0, TILT_BACK = 1, TILT_LEFT = 2, TILT_RIGHT = 3, JUKE_LEFT = 4, JUKE_RIGHT = 5,
		SPIN_LEFT = 6, SPIN_RIGHT = 7, SPEED_UP = 8, TACKLE = 9, PASS = 10;

	private static readonly string[] infos = {
		"Tilt the phone forward\nto run ahead",
		"Tilt the phone back\nto run back",
		"Tilt the phone left\nto run left",
		"Tilt the phone right\nto run right",
		"Press Juke Left\nto dodge a tackle",
		"Press Juke Right\nto dodge a tackle",
		"Press Spin Left\nto spin past a tackle",
		"Press Spin Right\nto spin past a tackle",
		"Press Speed Up\nto sprint",
		"Tilt to reach the runner\nand press Tackle",
		"Tap a receiver\nto pass him the ball" };

	private static readonly TutorialStepState instance = new TutorialStepState();

	public int step;
	private bool isPassDone;

	public static TutorialStepState getInstance()
	{
		return instance;
	}

	public override void enter( Tutorial tutorial )
	{
		step = TILT_FORWARD;
		beginStep( tutorial );
	}

	public override void execute( Tutorial tutorial , float deltaTime )
	{
		if( !isStepDone( tutorial ) )
		{
			return;
		}
		step++;
		if( step < infos.Length )
		{
			beginStep( tutorial );
		}
		else if( GameController.gameMode == GameMode.TUTORIAL )
		{
			GameData.isInTutorial = false;
			GameData.saveInTutorial();
			GameData.saveData();
			StartUIConfig.startType = StartUIType.MAIN_MENU;
			MonoInstance<UIController>.instance.fadeToNextScene( 0 );
		}
		else
		{
			// Before the first match: on to it, as Skip does.
			UIController.instance.changeUI( GameController.gameMode == GameMode.QUICK_FIRE ?
				( UIBase )UIPrepareCreator.instance : UIGuessCoinCreator.instance , UIChangeType.FADE );
			tutorial.stateMachine.changeState( TutorialDestoryState.getInstance() );
		}
	}

	public override bool onMessage( Tutorial tutorial , Telegram telegram )
	{
		if( telegram.message != MessageType.MSG_DOWN_OVER )
		{
			return false;
		}
		if( step == PASS && tutorial.isActionOver )
		{
			isPassDone = true;
		}
		else
		{
			startPlay( tutorial );
		}
		return true;
	}

	private bool isStepDone( Tutorial tutorial )
	{
		switch( step )
		{
		case TILT_FORWARD:
			return tutorial.isTiltForwad;
		case TILT_BACK:
			return tutorial.isTiltBack;
		case TILT_LEFT:
			return tutorial.isTiltLeft;
		case TILT_RIGHT:
			return tutorial.isTiltRight;
		case JUKE_LEFT:
			return tutorial.isJukeLeft;
		case JUKE_RIGHT:
			return tutorial.isJukeRight;
		case SPIN_LEFT:
			return tutorial.isSpinLeft;
		case SPIN_RIGHT:
			return tutorial.isSpinRight;
		case SPEED_UP:
			return tutorial.isSpeedUp;
		case TACKLE:
			return tutorial.isTackle;
		default:
			return isPassDone;
		}
	}

	private void beginStep( Tutorial tutorial )
	{
		tutorial.isTiltForwad = tutorial.isTiltBack = tutorial.isTiltLeft = tutorial.isTiltRight = false;
		tutorial.isJukeLeft = tutorial.isJukeRight = tutorial.isSpinLeft = tutorial.isSpinRight = false;
		tutorial.isSpeedUp = tutorial.isTackle = tutorial.isActionOver = isPassDone = false;
		tutorial.strInfo = infos[ step ];
		tutorial.txtInfo.setText( tutorial.strInfo );
		tutorial.isShowOperation = step >= JUKE_LEFT && step <= TACKLE;
		tutorial.ojOperations.SetActiveRecursively( tutorial.isShowOperation );
		tutorial.ojPhone.SetActiveRecursively( step <= TILT_RIGHT );
		tutorial.ojFinger.active = step == PASS;
		tutorial.isTackleTutorial = step == TACKLE;
		string[] hints = { tutorial.strAnimTiltForwardBack , tutorial.strAnimTiltForwardBack , tutorial.strAnimTiltLeftRight ,
			tutorial.strAnimTiltLeftRight , tutorial.strAnimJuke , tutorial.strAnimJuke , tutorial.strAnimSpin , tutorial.strAnimSpin ,
			tutorial.strAnimSpeedUp , tutorial.strAnimTackle , tutorial.strAnimFlick };
		tutorial.animation.Play( hints[ step ] );
		tutorial.animation.Play( tutorial.strInfoAnimIn );
		if( step == TILT_FORWARD || step == TACKLE || step == PASS )
		{
			startPlay( tutorial );
		}
	}

	/// <summary>
	/// A down for the step, live at once: the user runs with the ball, defends (tackle) or throws
	/// (pass). The defenders keep still in the tutorial.
	/// </summary>
	private void startPlay( Tutorial tutorial )
	{
		Stadium stadium = Stadium.getInstance();
		if( stadium.blueTeam == null )
		{
			stadium.isUserFirstOffensive = true;
			stadium.createTeams();
		}
		Team offence = step == TACKLE ? stadium.redTeam : stadium.blueTeam;
		stadium.currentCtrlTeam = offence;
		offence.isOffensive = true;
		offence.opponent.isOffensive = false;
		stadium.gameStep = GameStep.PLAY;
		stadium.offensiveType = step == PASS ? OffensiveType.PASS : OffensiveType.RUN;
		stadium.setCurrentStartScrimmageLine();
		stadium.setTargetLine();
		StadiumEndDownState.updateHead( stadium , true );
		stadium.blueTeam.lineUp( stadium.scrimmageLine );
		stadium.redTeam.lineUp( stadium.scrimmageLine );
		tutorial.playerUser = stadium.blueTeam.userPlayer;
		stadium.blueTeam.startPlay();
		stadium.redTeam.startPlay();
	}
}
