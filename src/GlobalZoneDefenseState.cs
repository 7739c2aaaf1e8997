using UnityEngine;

/// <summary>
/// Every zone defender: pursues a running ball holder within PURSUE_DISTANCE, otherwise runs to
/// the target position his current state sets and waits there (isIdle).
/// </summary>
public class GlobalZoneDefenseState : State<ZoneDefenseRole>
{
	public const float PURSUE_DISTANCE = 10.0f;

	private static GlobalZoneDefenseState instance;

	public static GlobalZoneDefenseState getInstance()
	{
		if( instance == null )
		{
			instance = new GlobalZoneDefenseState();
		}
		return instance;
	}

	public override void execute( ZoneDefenseRole role , float deltaTime )
	{
		Player holder = role.player.getBallHolder();
		if( holder != null && holder.roleType == RoleType.RUN && holder.team != role.player.team
			&& Vector3.Distance( holder.transform.position , role.transform.position ) < PURSUE_DISTANCE )
		{
			role.player.changeRole( RoleType.ZONE_DEFENSE_PURSUE );
			return;
		}
		// In the tutorial no zone state is set and the defender stays put.
		if( role.stateMachine.currentState == null )
		{
			role.speed = 0.0f;
			return;
		}
		Vector2 toTarget = MathHelper.vector3To2( role.targetPos - role.transform.position );
		role.isIdle = toTarget.magnitude < 0.5f;
		role.direction = toTarget.normalized;
		role.speed = role.isIdle ? 0.0f : role.player.maxSpeed;
		if( role.isIdle )
		{
			role.animationCtrl.blendIdle();
		}
		else
		{
			role.animationCtrl.blendRun();
			role.smoothFaceCurrentDirection( deltaTime * 10.0f );
		}
	}
}
