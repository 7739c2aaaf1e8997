/// <summary>
/// Lists UI change kinds; NULL is -1 and FADE (渐变, fade) is 0.
/// </summary>
public enum UIChangeType
{
	NULL = -1,
	//渐变
	FADE = 0
}
