/// <summary>
/// Kicks a moment after the snap: the kick-off to the returner, or at the goal posts. After a
/// kick-off he defends the return.
/// </summary>
public class KickerRole : BaseRole
{
	public const float KICK_TIME = 0.8f;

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
		if( time < KICK_TIME )
		{
			return;
		}
		player.team.kickBall( player );
		if( player.team.stadium.gameStep != GameStep.KICK )
		{
			player.changeRole( RoleType.WAIT );
		}
		else if( player.isUserControlled() )
		{
			player.changeRole( RoleType.USER_DEFENSE );
		}
		else
		{
			player.changeRole( RoleType.ZONE_DEFENSE );
		}
		animationCtrl.play( PlayerAnimationCtrl.KICK );
	}
}
