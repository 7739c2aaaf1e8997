using UnityEngine;

/// <summary>
/// The kicking team runs down the field in its lanes while the ball flies; the catch sends it to
/// tackle.
/// </summary>
public class ZoneDefenseKickOffState : State<ZoneDefenseRole>
{
	private static ZoneDefenseKickOffState instance;

	public static ZoneDefenseKickOffState getInstance()
	{
		if( instance == null )
		{
			instance = new ZoneDefenseKickOffState();
		}
		return instance;
	}

	public override void enter( ZoneDefenseRole role )
	{
		role.startPos = role.transform.position;
		role.targetPos = role.startPos + role.player.getAttackDirectionVector3() * 40.0f;
		role.targetPos = MathHelper.setZ( role.targetPos , Mathf.Clamp( role.targetPos.z , -40.0f , 40.0f ) );
	}
}
