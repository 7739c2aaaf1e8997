/// <summary>
/// Gives each team its parameters: the opponent the base values, the user's team the base values
/// changed by its skill upgrades and equipped store items.
/// </summary>
public static class TeamParameterFactory
{
	private static TeamParameter baseParameter;

	// What each level (0 to 5) gives, as UIUpgrade's texts state it.
	private static readonly float[] ABILITY_PERCENTS = { 0 , 5 , 10 , 15 , 20 , 30 };
	private static readonly float[] PASS_DISTANCE_YARDS = { 0 , 5 , 10 , 15 , 20 , 25 };
	private static readonly float[] SHOOT_YARDS = { 0 , 3 , 6 , 9 , 12 , 15 };

	public static void init()
	{
		baseParameter = new TeamParameter();
	}

	public static TeamParameter getParameter( bool isUserTeam )
	{
		if( baseParameter == null )
		{
			init();
		}
		if( !isUserTeam )
		{
			return baseParameter;
		}
		TeamParameter parameter = new TeamParameter();
		float speedFactor = 1.0f + getAbility( SkillType.SPEED );
		if( GameItem.isItemEquiped( GameItem.Type.SHOES ) )
		{
			speedFactor += 0.1f;
		}
		parameter.d_global_maxSpeed *= speedFactor;
		parameter.d_global_maxSpeedRun *= speedFactor;
		parameter.d_global_maxSpeedTackle *= speedFactor;
		parameter.d_jukeChance *= 1.0f + getAbility( SkillType.JUKE );
		parameter.d_spinChance *= 1.0f + getAbility( SkillType.SPIN );
		// A more accurate pass lets the defender come closer before it is intercepted.
		parameter.d_coverDistance *= 1.0f - getAbility( SkillType.PASS_ACCURACY );
		if( GameItem.isItemEquiped( GameItem.Type.GLOVES ) )
		{
			parameter.d_coverDistance -= 0.5f;
		}
		if( GameItem.isItemEquiped( GameItem.Type.HELMET ) )
		{
			parameter.d_jukeChance += 0.15f;
			parameter.d_spinChance += 0.15f;
		}
		parameter.d_passRange += MathHelper.yard2meter( PASS_DISTANCE_YARDS[ getLevel( SkillType.PASS_DISTANCE ) ] );
		parameter.d_kickRange += MathHelper.yard2meter( SHOOT_YARDS[ getLevel( SkillType.SHOOT ) ] );
		return parameter;
	}

	private static int getLevel( SkillType skill )
	{
		return ( int )UserCenter.getSkillUpgradeLevel( skill );
	}

	/// <summary>
	/// The share a SPIN, JUKE, SPEED or PASS accuracy level adds to the ability.
	/// </summary>
	private static float getAbility( SkillType skill )
	{
		return ABILITY_PERCENTS[ getLevel( skill ) ] / 100.0f;
	}
}
