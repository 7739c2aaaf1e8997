/// <summary>
/// Runs beside every tutorial state. A down that ends while no step waits for it (the welcome) is
/// simply dropped.
/// </summary>
public class GlobalTutorialState : State<Tutorial>
{
	private static readonly GlobalTutorialState instance = new GlobalTutorialState();

	public static GlobalTutorialState getInstance()
	{
		return instance;
	}

	public override bool onMessage( Tutorial tutorial , Telegram telegram )
	{
		return telegram.message == MessageType.MSG_DOWN_OVER;
	}
}
