using UnityEngine;

/// <summary>
/// Holds the ball at the snap and throws: the user's quarterback to the receiver his tap picks,
/// the opponent's to the most open receiver after a short wait. A ball not thrown within
/// PASS_TIME falls (INCOMPLETE).
/// </summary>
public class QuarterbackRole : BaseRole
{
	public const float PASS_TIME = 5.0f;

	private float time;

	public override void enter( Player owner )
	{
		base.enter( owner );
		time = 0.0f;
		animationCtrl.blendIdle();
	}

	public override void update( float deltaTime )
	{
		time += deltaTime;
		Team team = player.team;
		Player receiver = null;
		Vector2 tap;
		if( player.isUserControlled() )
		{
			// The snap is taken on release, so any press now is a new tap.
			if( Player.getTap( out tap ) )
			{
				receiver = pickReceiver( tap.x / Screen.width );
			}
		}
		else if( time > player.getParameter().d_throwWait )
		{
			receiver = getOpenReceiver();
		}
		if( receiver != null )
		{
			team.throwBall( player , receiver );
			player.changeRole( RoleType.WAIT );
			animationCtrl.play( PlayerAnimationCtrl.THROW );
		}
		else if( time > PASS_TIME )
		{
			team.getPlayTeam().endDown( DownResultType.INCOMPLETE , team.downStartMeterLine );
		}
	}

	/// <summary>
	/// The camera looks down the field from behind the team, so the tap's screen x (0..1) maps onto
	/// the field's width; the receiver nearest that x is picked.
	/// </summary>
	public Player pickReceiver( float screenX )
	{
		Rect field = player.team.stadium.boundry;
		float x = ( field.x + screenX * field.width ) * player.getAttackSign();
		Player picked = null;
		foreach( Player receiver in player.team.ballReceivers )
		{
			if( picked == null || Mathf.Abs( receiver.transform.position.x - x ) < Mathf.Abs( picked.transform.position.x - x ) )
			{
				picked = receiver;
			}
		}
		return picked;
	}

	private Player getOpenReceiver()
	{
		Player picked = null;
		float pickedSpace = -1.0f;
		foreach( Player receiver in player.team.ballReceivers )
		{
			float space = receiver.getNearestOpponentDistance();
			if( space > pickedSpace )
			{
				picked = receiver;
				pickedSpace = space;
			}
		}
		return picked;
	}
}
