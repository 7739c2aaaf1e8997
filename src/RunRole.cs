using UnityEngine;

/// <summary>
/// The ball holder runs for the end zone his team attacks: the user's player steered by tilt,
/// with the juke, spin and speed-up buttons; the opponent's straight on.
/// </summary>
public class RunRole : BaseRole
{
	public const float JUKE_TIME = 0.4f;
	public const float SPEED_UP_TIME = 2.0f;
	public const float SPEED_UP_FACTOR = 1.3f;

	private float jukeTime;
	private float jukeSide;
	private float speedUpTime;

	public override void enter( Player owner )
	{
		base.enter( owner );
		jukeTime = 0.0f;
		speedUpTime = 0.0f;
		animationCtrl.blendRun();
		if( MonoInstance<SceneFlag>.instance != null )
		{
			MonoInstance<SceneFlag>.instance.showBallHolderFlag( player );
		}
	}

	public override void update( float deltaTime )
	{
		speed = player.getParameter().d_global_maxSpeedRun;
		if( player.isUserControlled() )
		{
			// He always runs on, so every down ends: tilting ahead runs faster, back slower, and
			// sideways steers.
			Vector2 tilt = player.getTilt();
			direction = player.toGround( new Vector2( tilt.x , 1.0f ).normalized );
			speed *= Mathf.Clamp( 0.6f + 0.4f * tilt.y , 0.3f , 1.0f );
			pollButtons();
		}
		else
		{
			direction = MathHelper.vector3To2( player.getAttackDirectionVector3() );
		}
		if( jukeTime > 0.0f )
		{
			// A juke steps two meters aside for each meter ahead; a spin keeps the way.
			jukeTime -= deltaTime;
			direction = ( direction + new Vector2( jukeSide * 2.0f , 0.0f ) ).normalized;
			speed = player.getParameter().d_global_maxSpeedRun;
		}
		if( speedUpTime > 0.0f )
		{
			speedUpTime -= deltaTime;
			speed *= SPEED_UP_FACTOR;
		}
		if( jukeTime <= 0.0f )
		{
			animationCtrl.blendRun();
		}
		smoothFaceCurrentDirection( deltaTime * 10.0f );
	}

	private void pollButtons()
	{
		UIPlaying ui = player.team.stadium.uiPlaying;
		Tutorial tutorial = Player.getTutorial();
		bool isLeft = Input.acceleration.x < 0.0f;
		if( ui != null )
		{
			if( Player.isClick( ui.btJuke ) )
			{
				juke( isLeft );
			}
			if( Player.isClick( ui.btSpin ) )
			{
				spin( isLeft );
			}
			if( Player.isClick( ui.btSpeedUp ) )
			{
				speedUp();
			}
		}
		if( tutorial != null )
		{
			if( Player.isClick( tutorial.btJukeLeft ) )
			{
				juke( true );
			}
			if( Player.isClick( tutorial.btJukeRight ) )
			{
				juke( false );
			}
			if( Player.isClick( tutorial.btSpinLeft ) )
			{
				spin( true );
			}
			if( Player.isClick( tutorial.btSpinRight ) )
			{
				spin( false );
			}
			if( Player.isClick( tutorial.btSpeedUp ) )
			{
				speedUp();
			}
		}
	}

	/// <summary>
	/// Left and right are the user's, seen from behind his team.
	/// </summary>
	private void juke( bool isLeft )
	{
		jukeTime = JUKE_TIME;
		jukeSide = ( isLeft ? -1.0f : 1.0f ) * player.getAttackSign();
		player.evade( SkillType.JUKE );
		animationCtrl.play( PlayerAnimationCtrl.JUKE );
		Tutorial tutorial = Player.getTutorial();
		if( tutorial != null )
		{
			tutorial.isJukeLeft |= isLeft;
			tutorial.isJukeRight |= !isLeft;
		}
		else
		{
			StatisticsSystem.onJuke( Player.isQuickGame() );
		}
	}

	/// <summary>
	/// A spin keeps the runner's way; like a juke it may beat the next tackle.
	/// </summary>
	private void spin( bool isLeft )
	{
		jukeTime = JUKE_TIME;
		jukeSide = 0.0f;
		player.evade( SkillType.SPIN );
		animationCtrl.play( PlayerAnimationCtrl.SPIN );
		Tutorial tutorial = Player.getTutorial();
		if( tutorial != null )
		{
			tutorial.isSpinLeft |= isLeft;
			tutorial.isSpinRight |= !isLeft;
		}
		else
		{
			StatisticsSystem.onSpin( Player.isQuickGame() );
		}
	}

	private void speedUp()
	{
		speedUpTime = SPEED_UP_TIME;
		Tutorial tutorial = Player.getTutorial();
		if( tutorial != null )
		{
			tutorial.isSpeedUp = true;
		}
	}
}
