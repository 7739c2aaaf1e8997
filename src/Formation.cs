using UnityEngine;

/// <summary>
/// Where a team's six players stand and the role each takes at the snap. Offsets are meters from
/// the scrimmage line in the team's own frame: x to the side, z along its attack direction, so a
/// negative z is behind the line on the team's own side. userIndex is the user's player: the ball
/// carrier, quarterback, kicker or returner on offense.
/// </summary>
public class Formation
{
	public int userIndex;
	public Vector3[] offsets;
	public RoleType[] roles;

	public Formation( int userIndex , float[] xz , RoleType[] roles )
	{
		this.userIndex = userIndex;
		this.roles = roles;
		offsets = new Vector3[ roles.Length ];
		for( int i = 0; i < offsets.Length; i++ )
		{
			offsets[ i ] = new Vector3( xz[ i * 2 ] , 0.0f , xz[ i * 2 + 1 ] );
		}
	}
}
