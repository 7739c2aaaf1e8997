/*
 * Defender role that chases the ball holder sideways at tackle speed and hands over to the tackle
 * role once the holder is within 3 meters. It aims at the holder's x while keeping its own z,
 * re-aiming each time its regulator is ready; a ball-holder change message retargets it at once.
 */
using UnityEngine;

public class ZoneDefensePursueRole : BaseRole
{
	public Vector3 startPos;
	public Regulator timeRegulator = new Regulator( 1.0f );

	public ZoneDefensePursueRole()
	{
	}

    public override void start(Player owner)
    {
        base.start(owner);
    }

    public override void enter(Player owner)
    {
        base.enter(owner);
		player.maxSpeed = player.getParameter().d_global_maxSpeedTackle;
		animationCtrl.blendRun();
		// Each pursuer draws its own re-aim period between 0.1 and 0.3.
		timeRegulator.setTimePeriod( Random.Range( 0.1f, 0.3f) );
		timeRegulator.forceReady();
		target = player.getBallHolder();
    }

    public override void onMessage (Telegram telegram)
    {
		base.onMessage( telegram );
		switch( telegram.message )
		{
			case MessageType.MSG_CHANGE_BALL_HOLDER :
				target = telegram.sender;
				break;
		}
    }

    public override void update (float deltaTime)
    {
		if( timeRegulator.isReady( deltaTime ) )
		{	
			speed = player.maxSpeed;
			// The aim point shares this player's z, so the computed direction is purely sideways;
			// vector3To2 flattens it before normalizing.
			Vector3 targetDis = new Vector3( target.transform.position.x, 0.0f , transform.position.z ) - transform.position;
			direction = MathHelper.vector3To2( targetDis ).normalized;
		}
		smoothFaceCurrentDirection( deltaTime * 10.0f );
		// if the ball holder is within 3 meters, then ZoneDefensePursue role transit to Tackle role
		if( Vector3.Distance( target.transform.position , transform.position ) < 3.0f )
		{
			player.changeRole( RoleType.TACKLE );
		}
    }
}
