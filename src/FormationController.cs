/// <summary>
/// The formations per offensive type, for defense and for both sides of the kick-off.
/// repeatCount counts the opponent's calls of the same play in a row.
/// </summary>
public static class FormationController
{
	public static int repeatCount;
	/// <summary>
	/// Built on the first getFormation call and kept until setStaticToNull. Offensive formations
	/// sit at the slot of their OffensiveType value, and the constants below index the other three.
	/// </summary>
	private static Formation[] formations;

	private const int DEFENSE = 3;
	private const int KICK_OFF = 4;
	private const int KICK_RETURN = 5;

	/// <summary>
	/// The kick-off is checked first, so on a kick-off offensiveType is ignored and isOffensive
	/// alone picks the kicking or the returning side.
	/// </summary>
	public static Formation getFormation( bool isKickOff , OffensiveType offensiveType , bool isOffensive )
	{
		if( formations == null )
		{
			createFormations();
		}
		if( isKickOff )
		{
			return formations[ isOffensive ? KICK_OFF : KICK_RETURN ];
		}
		if( !isOffensive )
		{
			return formations[ DEFENSE ];
		}
		return formations[ ( int )offensiveType ];
	}

	/// <summary>
	/// The next getFormation call rebuilds the formations, and the count of repeated calls starts
	/// again from zero.
	/// </summary>
	public static void setStaticToNull()
	{
		formations = null;
		repeatCount = 0;
	}

	private static void createFormations()
	{
		RoleType w = RoleType.WAIT;
		RoleType r = RoleType.RECEIVER;
		RoleType z = RoleType.ZONE_DEFENSE;
		formations = new Formation[ 6 ];
		// Each float array holds an x,z pair per player, so twelve values place six players. In
		// RUN, player 0 stands at (0, -6), six meters behind the line, and runs.
		formations[ ( int )OffensiveType.RUN ] = new Formation( 0 , new float[] { 0, -6, -2, -1, 0, -1, 2, -1, -9, -1.5f, 9, -1.5f } ,
			new RoleType[] { RoleType.RUN, w, w, w, w, w } );
		formations[ ( int )OffensiveType.PASS ] = new Formation( 0 , new float[] { 0, -5, -2, -1, 2, -1, -12, -1, 12, -1, -5, -2 } ,
			new RoleType[] { RoleType.QUARTERBACK, w, w, r, r, r } );
		formations[ ( int )OffensiveType.FIELD_GOAL ] = new Formation( 0 , new float[] { 0, -7, -4, -1, -2, -1, 0, -1, 2, -1, 4, -1 } ,
			new RoleType[] { RoleType.KICKER, w, w, w, w, w } );
		// The user's player on defense is index 2, the one at (0, -9) in the middle.
		formations[ DEFENSE ] = new Formation( 2 , new float[] { -3, -5, 3, -5, 0, -9, -10, -10, 10, -10, 0, -18 } ,
			new RoleType[] { z, z, z, z, z, z } );
		formations[ KICK_OFF ] = new Formation( 0 , new float[] { 0, -2, -14, -1, -7, -1, 7, -1, 14, -1, 0, -5 } ,
			new RoleType[] { RoleType.KICKER, z, z, z, z, z } );
		// The user's player on the return is index 0, the deepest at 45 meters behind the line.
		formations[ KICK_RETURN ] = new Formation( 0 , new float[] { 0, -45, -10, -20, 10, -20, -5, -12, 5, -12, 0, -28 } ,
			new RoleType[] { w, w, w, w, w, w } );
	}
}
