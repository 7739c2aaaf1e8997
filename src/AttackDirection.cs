/// <summary>
/// FORWARD attacks toward +z.
/// </summary>
public enum AttackDirection
{
	FORWARD,
	BACK
}
