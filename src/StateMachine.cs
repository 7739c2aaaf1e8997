/// <summary>
/// Runs one owner's current state on each update, after the optional global state, and keeps the
/// state left on each change so it can be returned to. Messages go to the current state first and
/// reach the global state only if it does not handle them.
/// </summary>
public class StateMachine<T>
{
	private T owner;

	public State<T> currentState;
	public State<T> globalState;

	/// <summary>
	/// The state to go back to, such as the play a pause interrupted.
	/// </summary>
	public State<T> preState;

	public StateMachine( T owner )
	{
		this.owner = owner;
	}

	public void setGlobalState( State<T> state )
	{
		globalState = state;
	}

	public void initState( State<T> state )
	{
		currentState = state;
		if( currentState != null )
		{
			currentState.enter( owner );
		}
	}

	public void changeState( State<T> state )
	{
		if( currentState != null )
		{
			// Set only when a state is left, so initState leaves preState unchanged.
			preState = currentState;
			currentState.exit( owner );
		}
		currentState = state;
		if( currentState != null )
		{
			currentState.enter( owner );
		}
	}

	public void setPreState( State<T> state )
	{
		preState = state;
	}

	/// <summary>
	/// This goes through changeState, so preState becomes the state being left; calling it twice
	/// swaps back and forth between the two states.
	/// </summary>
	public void backToPreState()
	{
		changeState( preState );
	}

	public bool isInState( State<T> state )
	{
		return currentState == state;
	}

	public void update( float deltaTime )
	{
		if( globalState != null )
		{
			globalState.execute( owner , deltaTime );
		}
		if( currentState != null )
		{
			currentState.execute( owner , deltaTime );
		}
	}

	public bool handleMessage( Telegram telegram )
	{
		if( currentState != null && currentState.onMessage( owner , telegram ) )
		{
			return true;
		}
		if( globalState != null && globalState.onMessage( owner , telegram ) )
		{
			return true;
		}
		return false;
	}
}
