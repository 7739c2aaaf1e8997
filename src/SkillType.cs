/// <summary>
/// In the order of UIUpgrade.nameList.
/// </summary>
public enum SkillType
{
	SPIN,
	JUKE,
	SPEED,
	PASS_ACCURACY,
	PASS_DISTANCE,
	SHOOT
}
