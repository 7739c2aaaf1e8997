/// <summary>
/// The four groups of a championship's group stage, A to D.
/// </summary>
public enum GroupType
{
	A,
	B,
	C,
	D
}
