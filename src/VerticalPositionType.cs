/// <summary>
/// Two vertical positions, Up and Down, valued 0 and 1 by default numbering.
/// </summary>
public enum VerticalPositionType
{
	Up, Down
}
