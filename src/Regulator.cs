/// <summary>
/// Answers ready once per period of accumulated time.
/// </summary>
public class Regulator
{
	private float period;
	private float elapsed;

	public Regulator( float period )
	{
		this.period = period;
	}

	public bool isReady( float deltaTime )
	{
		elapsed += deltaTime;
		if( elapsed >= period )
		{
			elapsed = 0;
			return true;
		}
		return false;
	}

	public void reset()
	{
		elapsed = 0;
	}

	public void setTimePeriod( float period )
	{
		this.period = period;
	}

	public void forceReady()
	{
		elapsed = period;
	}
}
