/// <summary>
/// The match clock: four quarters, each a quarter of the match length in minutes. It runs only
/// while a play is live.
/// </summary>
public class Clock
{
	public const int QUARTER_COUNT = 4;

	public int currenQuarter = 1;
	public bool isRunning;

	private float quarterSeconds;
	private float quarterTime;

	public Clock( float totalMatchMinute )
	{
		quarterSeconds = totalMatchMinute * 60.0f / QUARTER_COUNT;
	}

	public void update( float deltaTime )
	{
		if( isRunning && !isQuarterOver() )
		{
			quarterTime += deltaTime;
			if( quarterTime > quarterSeconds )
			{
				quarterTime = quarterSeconds;
			}
		}
	}

	public bool isQuarterOver()
	{
		return quarterTime >= quarterSeconds;
	}

	public bool isMatchOver()
	{
		return currenQuarter >= QUARTER_COUNT && isQuarterOver();
	}

	public bool isHalfOver()
	{
		return currenQuarter == QUARTER_COUNT / 2 && isQuarterOver();
	}

	public void nextQuarter()
	{
		currenQuarter++;
		quarterTime = 0;
	}

	/// <summary>
	/// Time left in the current quarter as m:ss.
	/// </summary>
	public string getLeftTime()
	{
		int left = (int)System.Math.Ceiling( quarterSeconds - quarterTime );
		return ( left / 60 ).ToString() + ":" + ( left % 60 ).ToString( "00" );
	}

	/// <summary>
	/// Seconds played in the whole match.
	/// </summary>
	public float getCurrentTime()
	{
		return ( currenQuarter - 1 ) * quarterSeconds + quarterTime;
	}

	public void setTime( float time )
	{
		currenQuarter = 1;
		quarterTime = time;
		// An exact quarter end, saved at a break, stands for the start of the next quarter.
		while( quarterTime >= quarterSeconds && currenQuarter < QUARTER_COUNT )
		{
			quarterTime -= quarterSeconds;
			currenQuarter++;
		}
	}

	public string getQuarterName()
	{
		switch( currenQuarter )
		{
		case 1:
			return "st";
		case 2:
			return "nd";
		case 3:
			return "rd";
		default:
			return "th";
		}
	}
}
