using UnityEngine;

/// <summary>
/// Runs straight at the ball holder. Within REACH the tackle ends the down unless a juke or spin
/// used just before beats it; then the tackler falls and gets up after FALL_TIME.
/// </summary>
public class TackleRole : BaseRole
{
	public const float REACH = 3.0f;
	public const float FALL_TIME = 1.5f;

	protected float fallTime;

	public override void enter( Player owner )
	{
		base.enter( owner );
		fallTime = 0.0f;
		animationCtrl.blendRun();
	}

	public override void update( float deltaTime )
	{
		if( isFallen( deltaTime ) )
		{
			return;
		}
		target = player.getBallHolder();
		if( target == null || target.team == player.team )
		{
			speed = 0.0f;
			return;
		}
		direction = getDirectionTo( target.transform.position );
		speed = player.getParameter().d_global_maxSpeedTackle;
		smoothFaceCurrentDirection( deltaTime * 10.0f );
		if( Vector3.Distance( target.transform.position , transform.position ) < REACH )
		{
			tryTackle( target );
		}
	}

	protected bool isFallen( float deltaTime )
	{
		if( fallTime <= 0.0f )
		{
			return false;
		}
		fallTime -= deltaTime;
		speed = 0.0f;
		if( fallTime <= 0.0f )
		{
			animationCtrl.blendRun();
		}
		return true;
	}

	/// <summary>
	/// A tackle out of reach or beaten by a juke or spin leaves the tackler on the ground.
	/// </summary>
	protected void tryTackle( Player holder )
	{
		if( holder != null && holder.team != player.team
			&& Vector3.Distance( holder.transform.position , transform.position ) < REACH && player.tackle( holder ) )
		{
			return;
		}
		fallTime = FALL_TIME;
		speed = 0.0f;
		animationCtrl.play( PlayerAnimationCtrl.FALL );
	}
}
