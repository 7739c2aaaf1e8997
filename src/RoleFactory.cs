/*
 * Pools role objects: getRole hands back a released role of the same type before creating a new
 * one, and releaseRole puts a role back. The pool list only exists after the first getRole, so a
 * role released before then or after clear is dropped.
 */
using System.Collections.Generic;

/// <summary>
/// Makes the role for a RoleType, reusing roles the players released.
/// </summary>
public static class RoleFactory
{
	private static List<BaseRole> freeRoles;

	public static BaseRole getRole( RoleType type )
	{
		if( freeRoles == null )
		{
			freeRoles = new List<BaseRole>();
		}
		// Takes the most recently released role of the requested type.
		for( int i = freeRoles.Count - 1; i >= 0; i-- )
		{
			if( freeRoles[ i ].type == type )
			{
				BaseRole role = freeRoles[ i ];
				freeRoles.RemoveAt( i );
				return role;
			}
		}
		BaseRole created = createRole( type );
		// The type is stamped on creation so the pool can match this role on later requests.
		created.type = type;
		return created;
	}

	public static void releaseRole( BaseRole role )
	{
		// With no pool list the role is simply not kept.
		if( freeRoles != null )
		{
			freeRoles.Add( role );
		}
	}

	public static void clear()
	{
		freeRoles = null;
	}

	private static BaseRole createRole( RoleType type )
	{
		switch( type )
		{
			case RoleType.TACKLE :
				return new TackleRole();
			case RoleType.RUN :
				return new RunRole();
			case RoleType.RECEIVER :
				return new ReceiverRole();
			case RoleType.QUARTERBACK :
				return new QuarterbackRole();
			case RoleType.KICKER :
				return new KickerRole();
			case RoleType.ZONE_DEFENSE :
				return new ZoneDefenseRole();
			case RoleType.ZONE_DEFENSE_PURSUE :
				return new ZoneDefensePursueRole();
			case RoleType.USER_DEFENSE :
				return new UserDefenseRole();
		}
		// Any other type, WAIT included, gets a WaitRole.
		return new WaitRole();
	}
}
