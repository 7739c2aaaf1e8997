/// <summary>
/// Six upgrade levels, LEVEL_0 to LEVEL_5, whose default integer values match their numbers.
/// </summary>
public enum UpgradeLevel
{
	LEVEL_0,
	LEVEL_1,
	LEVEL_2,
	LEVEL_3,
	LEVEL_4,
	LEVEL_5
}
