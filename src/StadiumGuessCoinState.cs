/// <summary>
/// The coin toss: UIGuessCoin sets isGuessOver once the user chose or accepted a side, and
/// guessResult true gives the user the ball first.
/// </summary>
public class StadiumGuessCoinState : State<Stadium>
{
	private static readonly StadiumGuessCoinState instance = new StadiumGuessCoinState();

	public static StadiumGuessCoinState getInstance()
	{
		return instance;
	}

	public override void enter( Stadium stadium )
	{
		stadium.isGuessOver = false;
	}

	public override void execute( Stadium stadium , float deltaTime )
	{
		if( stadium.isGuessOver )
		{
			stadium.isGuessOver = false;
			stadium.isUserFirstOffensive = stadium.guessResult;
			MonoInstance<UIController>.instance.changeUI( stadium.uiPrepareCreator , UIChangeType.FADE );
			stadium.stateMachine.changeState( StadiumPrepareState.getInstance() );
		}
	}
}
