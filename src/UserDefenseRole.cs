using UnityEngine;

/// <summary>
/// The user's defender: steered by tilt, tackling with the tackle button.
/// </summary>
public class UserDefenseRole : TackleRole
{
	public const float TILT_DEAD_ZONE = 0.15f;

	public override void update( float deltaTime )
	{
		if( isFallen( deltaTime ) )
		{
			return;
		}
		Vector2 tilt = player.getTilt();
		direction = player.toGround( tilt.normalized );
		// Speed is all or nothing: any tilt above 0.15 gives maxSpeed, and anything less leaves
		// the player standing.
		speed = tilt.magnitude > TILT_DEAD_ZONE ? player.maxSpeed : 0.0f;
		if( speed > 0.0f )
		{
			animationCtrl.blendRun();
		}
		else
		{
			animationCtrl.blendIdle();
		}
		smoothFaceCurrentDirection( deltaTime * 10.0f );
		UIPlaying ui = player.team.stadium.uiPlaying;
		Tutorial tutorial = Player.getTutorial();
		bool isTackle = ui != null && Player.isClick( ui.btTackle );
		// The tutorial's tackle button also tackles, and any tackle during the tutorial sets its
		// isTackle.
		if( tutorial != null && Player.isClick( tutorial.btTackle ) )
		{
			isTackle = true;
		}
		if( isTackle )
		{
			if( tutorial != null )
			{
				tutorial.isTackle = true;
			}
			tryTackle( player.getBallHolder() );
		}
	}
}
