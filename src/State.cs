/// <summary>
/// A state of a StateMachine; the states are singletons shared by every owner.
/// </summary>
public abstract class State<T>
{
	public virtual void enter( T owner )
	{
	}

	public virtual void execute( T owner , float deltaTime )
	{
	}

	public virtual void exit( T owner )
	{
	}

	public virtual bool onMessage( T owner , Telegram telegram )
	{
		return false;
	}
}
