using UnityEngine;

/// <summary>
/// Runs straight up the field for his route's length and waits for the ball. The user's
/// receivers show their run-position flags, green while no defender covers them.
/// </summary>
public class ReceiverRole : BaseRole
{
	private float startZ;
	private float routeLength;
	private int flagIndex = -1;
	private Regulator flagRegulator = new Regulator( 0.2f );

	public override void enter( Player owner )
	{
		base.enter( owner );
		startZ = transform.position.z;
		routeLength = 10.0f + 4.0f * ( player.index % 3 );
		animationCtrl.blendRun();
		flagIndex = -1;
		if( player.team.isUserTeam && MonoInstance<SceneFlag>.instance != null )
		{
			flagIndex = MonoInstance<SceneFlag>.instance.showRunPosFlag( player );
			flagRegulator.forceReady();
		}
	}

	public override void exit()
	{
		if( flagIndex >= 0 && MonoInstance<SceneFlag>.instance != null )
		{
			MonoInstance<SceneFlag>.instance.hideRunPosFlag( flagIndex );
		}
		flagIndex = -1;
	}

	public override void update( float deltaTime )
	{
		direction = MathHelper.vector3To2( player.getAttackDirectionVector3() );
		speed = player.maxSpeed;
		if( Mathf.Abs( transform.position.z - startZ ) >= routeLength )
		{
			speed = 0.0f;
			animationCtrl.blendIdle();
		}
		if( flagIndex >= 0 && flagRegulator.isReady( deltaTime ) )
		{
			MonoInstance<SceneFlag>.instance.setRunPosFlagState( flagIndex , !player.isCovered() );
		}
		smoothFaceCurrentDirection( deltaTime * 10.0f );
	}
}
