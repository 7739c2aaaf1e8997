/// <summary>
/// Head types with explicit values: NULL 0, COIN 1 and VS_SCORE 2.
/// </summary>
public enum UIHeadType
{
	NULL = 0,
	COIN = 1,
	VS_SCORE = 2
}
