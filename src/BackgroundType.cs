/// <summary>
/// A background kind, with NULL set to -1 and STADIUM to 0.
/// </summary>
public enum BackgroundType
{
	NULL = -1,
	STADIUM = 0
}
