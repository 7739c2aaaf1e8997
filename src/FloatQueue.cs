/// <summary>
/// Keeps the last values up to its capacity and their average.
/// </summary>
public class FloatQueue
{
	private float[] values;
	private int count;
	private int next;

	public float avarageValue;

	public FloatQueue( int capacity )
	{
		values = new float[capacity];
	}

	public void updateQueue( float value )
	{
		values[next] = value;
		next = ( next + 1 ) % values.Length;
		if( count < values.Length )
		{
			count++;
		}
		float sum = 0;
		for( int i = 0 ; i < count ; i++ )
		{
			sum += values[i];
		}
		avarageValue = sum / count;
	}

	public void clear()
	{
		count = 0;
		next = 0;
		avarageValue = 0;
	}
}
