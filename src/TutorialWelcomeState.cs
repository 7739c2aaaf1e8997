/// <summary>
/// The tutorial's greeting, shown for a few seconds before the first step.
/// </summary>
public class TutorialWelcomeState : State<Tutorial>
{
	private const float WELCOME_TIME = 3.0f;

	private static readonly TutorialWelcomeState instance = new TutorialWelcomeState();

	public static TutorialWelcomeState getInstance()
	{
		return instance;
	}

	public override void enter( Tutorial tutorial )
	{
		// Entered from Tutorial.Awake: show() puts strInfo on screen.
		tutorial.strInfo = "Welcome!\nLearn to play in a few steps.";
		tutorial.txtInfo.setText( tutorial.strInfo );
		tutorial.timeRegulator.setTimePeriod( WELCOME_TIME );
		tutorial.timeRegulator.reset();
	}

	public override void execute( Tutorial tutorial , float deltaTime )
	{
		if( tutorial.timeRegulator.isReady( deltaTime ) )
		{
			tutorial.stateMachine.changeState( TutorialStepState.getInstance() );
		}
	}
}
