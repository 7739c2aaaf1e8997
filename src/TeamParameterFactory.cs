/// <summary>
/// Gives each team its parameters: the opponent the base values, the user's team the base values
/// changed by its skill upgrades and equipped store items.
/// </summary>
public static class TeamParameterFactory
{
	private static TeamParameter baseParameter;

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
		float speedFactor = 1.0f + 0.04f * getLevel( SkillType.SPEED );
		if( GameItem.isItemEquiped( GameItem.Type.SHOES ) )
		{
			speedFactor += 0.1f;
		}
		parameter.d_global_maxSpeed *= speedFactor;
		parameter.d_global_maxSpeedRun *= speedFactor;
		parameter.d_global_maxSpeedTackle *= speedFactor;
		parameter.d_jukeChance += 0.1f * getLevel( SkillType.JUKE );
		parameter.d_spinChance += 0.1f * getLevel( SkillType.SPIN );
		parameter.d_coverDistance -= 0.3f * getLevel( SkillType.PASS_ACCURACY );
		if( GameItem.isItemEquiped( GameItem.Type.GLOVES ) )
		{
			parameter.d_coverDistance -= 0.5f;
		}
		if( GameItem.isItemEquiped( GameItem.Type.HELMET ) )
		{
			parameter.d_jukeChance += 0.15f;
			parameter.d_spinChance += 0.15f;
		}
		parameter.d_passSpeed += 2.0f * getLevel( SkillType.PASS_DISTANCE );
		// Each SHOOT level adds 5 yards.
		parameter.d_kickRange += MathHelper.yard2meter( 5.0f * getLevel( SkillType.SHOOT ) );
		return parameter;
	}

	private static int getLevel( SkillType skill )
	{
		return ( int )UserCenter.getSkillUpgradeLevel( skill );
	}
}
