/// <summary>
/// Carries one message from a player to any receiver object, with its type and dispatch time.
/// </summary>
public class Telegram
{
	public Player sender;
	public object receiver;
	public MessageType message;
	public float dispatchTime;

	public Telegram( Player sender , object receiver , MessageType message , float dispatchTime )
	{
		this.sender = sender;
		this.receiver = receiver;
		this.message = message;
		this.dispatchTime = dispatchTime;
	}
}
