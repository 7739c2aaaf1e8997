/// <summary>
/// The user's team, level and skill upgrades, all kept in GameData.
/// </summary>
public static class UserCenter
{
	public const int SKILL_TYPE_COUNT = 6;

	/// <summary>
	/// Fans needed from level n to n + 1 are FANS_PER_LEVEL * (n + 1): 100, 200, 300 ...
	/// </summary>
	public const int FANS_PER_LEVEL = 100;

	/// <summary>
	/// The price of the next upgrade from each level; it rises with the level.
	/// </summary>
	static readonly int[] UPGRADE_COINS = { 100, 200, 400, 700, 1000 };

	public static TeamName getTeamName()
	{
		return ( TeamName )GameData.userTeam;
	}

	public static void setTeamName( TeamName teamName )
	{
		GameData.userTeam = ( int )teamName;
	}

	/// <summary>
	/// The integer part is the level (shown 1-based), the fraction the bar fill toward the next.
	/// </summary>
	public static float getLevel()
	{
		int level = 0;
		int fansLeft = GameData.fans;
		int need = FANS_PER_LEVEL;
		while( fansLeft >= need )
		{
			fansLeft -= need;
			level++;
			need += FANS_PER_LEVEL;
		}
		return level + ( float )fansLeft / need;
	}

	public static UpgradeLevel getSkillUpgradeLevel( SkillType skillType )
	{
		return ( UpgradeLevel )GameData.upgradeLevels[( int )skillType];
	}

	public static bool isSkillFullUpgrade( SkillType skillType )
	{
		return getSkillUpgradeLevel( skillType ) == UpgradeLevel.LEVEL_5;
	}

	/// <summary>
	/// The price of the next level; 0 once fully upgraded.
	/// </summary>
	public static int getSkillUpgradeCoins( SkillType skillType )
	{
		if( isSkillFullUpgrade( skillType ) )
		{
			return 0;
		}
		return UPGRADE_COINS[( int )getSkillUpgradeLevel( skillType )];
	}

	/// <summary>
	/// Raises the skill one level (the callers take the coins) and returns the new level.
	/// </summary>
	public static UpgradeLevel upgradeSkill( SkillType skillType )
	{
		if( !isSkillFullUpgrade( skillType ) )
		{
			GameData.upgradeLevels[( int )skillType]++;
		}
		return getSkillUpgradeLevel( skillType );
	}
}
