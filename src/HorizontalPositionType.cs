/// <summary>
/// The bracket side of a knockout match: groups A/B feed the left, C/D the right.
/// </summary>
public enum HorizontalPositionType
{
	LEFT,
	RIGHT
}
