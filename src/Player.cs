using UnityEngine;

/// <summary>
/// One of a team's six players. Its role sets direction (x, z) and speed each frame and the
/// player moves by them on the ground and faces where he goes. Also the user's input (tilt, taps,
/// buttons) and the juke or spin that beats a tackle.
/// </summary>
public class Player : MonoBehaviour
{
	// How long a juke or spin that won its roll beats tackles.
	public const float EVADE_TIME = 0.8f;

	public Team team;
	public int index;
	public BaseRole role;
	public RoleType roleType;
	public float maxSpeed;
	public PlayerAnimationCtrl animationCtrl;
	public Vector2 faceDirection;
	public float evadeUntil;

	public void init( Team team , int index )
	{
		this.team = team;
		this.index = index;
		animationCtrl = new PlayerAnimationCtrl( this );
		string[] materialNames = team.stadium.clothMateiralNames;
		if( renderer != null && materialNames != null && ( int )team.teamName < materialNames.Length )
		{
			renderer.material = Resources.Load( materialNames[ ( int )team.teamName ] ) as Material;
		}
	}

	private void Update()
	{
		float deltaTime = Time.deltaTime;
		if( role == null || deltaTime <= 0.0f )
		{
			return;
		}
		role.update( deltaTime );
		transform.position += new Vector3( role.direction.x , 0.0f , role.direction.y ) * ( role.speed * deltaTime );
	}

	/// <summary>
	/// Back at the line: base speed, no evade, facing the attack direction.
	/// </summary>
	public void reset()
	{
		maxSpeed = getParameter().d_global_maxSpeed;
		evadeUntil = 0.0f;
		faceTo( MathHelper.vector3To2( getAttackDirectionVector3() ) , 1.0f );
	}

	public void changeRole( RoleType type )
	{
		if( role != null )
		{
			role.exit();
			RoleFactory.releaseRole( role );
		}
		roleType = type;
		role = RoleFactory.getRole( type );
		role.start( this );
		role.enter( this );
	}

	public void faceTo( Vector2 dir , float t )
	{
		if( dir.magnitude < 0.01f )
		{
			return;
		}
		faceDirection = faceDirection + ( dir.normalized - faceDirection ) * Mathf.Clamp01( t );
		if( faceDirection.magnitude > 0.01f )
		{
			transform.rotation = Quaternion.LookRotation( new Vector3( faceDirection.x , 0.0f , faceDirection.y ) );
		}
	}

	public Player getBallHolder()
	{
		return team.getBallHolder();
	}

	public TeamParameter getParameter()
	{
		return team.parameter;
	}

	public Vector3 getAttackDirectionVector3()
	{
		return team.attackDirection == AttackDirection.FORWARD ? Vector3.forward : Vector3.back;
	}

	public float getAttackSign()
	{
		return team.attackDirection == AttackDirection.FORWARD ? 1.0f : -1.0f;
	}

	public bool isOffensive()
	{
		return team.isOffensive;
	}

	public bool isUserControlled()
	{
		return team.userPlayer == this;
	}

	public float getNearestOpponentDistance()
	{
		float nearest = float.MaxValue;
		foreach( Player other in team.opponent.players )
		{
			nearest = Mathf.Min( nearest , Vector3.Distance( other.transform.position , transform.position ) );
		}
		return nearest;
	}

	public Player getNearestOpponent()
	{
		Player nearest = null;
		foreach( Player other in team.opponent.players )
		{
			if( nearest == null || Vector3.Distance( other.transform.position , transform.position )
				< Vector3.Distance( nearest.transform.position , transform.position ) )
			{
				nearest = other;
			}
		}
		return nearest;
	}

	public bool isCovered()
	{
		return getNearestOpponentDistance() < getParameter().d_coverDistance;
	}

	/// <summary>
	/// A juke or spin rolls its chance once; a win beats every tackle for EVADE_TIME.
	/// </summary>
	public void evade( SkillType skill )
	{
		float chance = skill == SkillType.JUKE ? getParameter().d_jukeChance : getParameter().d_spinChance;
		if( Random.value < chance )
		{
			evadeUntil = Time.time + EVADE_TIME;
		}
	}

	/// <summary>
	/// Tackles the ball holder; false when his juke or spin beats it. A tackle ends the down.
	/// </summary>
	public bool tackle( Player holder )
	{
		if( Time.time < holder.evadeUntil )
		{
			return false;
		}
		// The tutorial's practice is neither a quick nor a career game.
		if( team.isUserTeam && getTutorial() == null )
		{
			StatisticsSystem.onTackle( isQuickGame() );
		}
		team.getPlayTeam().endDown( DownResultType.TACKLED , holder.transform.position.z );
		animationCtrl.play( PlayerAnimationCtrl.TACKLE );
		holder.animationCtrl.play( PlayerAnimationCtrl.FALL );
		return true;
	}

	/// <summary>
	/// The user's tilt (acceleration x to the side, y ahead), marking the tutorial's tilt steps.
	/// </summary>
	public Vector2 getTilt()
	{
		Vector3 acc = Input.acceleration;
		Tutorial tutorial = getTutorial();
		if( tutorial != null )
		{
			tutorial.isTiltForwad |= acc.y > 0.3f;
			tutorial.isTiltBack |= acc.y < -0.3f;
			tutorial.isTiltLeft |= acc.x < -0.3f;
			tutorial.isTiltRight |= acc.x > 0.3f;
		}
		return new Vector2( acc.x , acc.y );
	}

	/// <summary>
	/// A direction seen from behind the team (y ahead) on the ground (x, z).
	/// </summary>
	public Vector2 toGround( Vector2 v )
	{
		return v * getAttackSign();
	}

	public static Tutorial getTutorial()
	{
		return GameData.isInTutorial ? MonoInstance<Tutorial>.instance : null;
	}

	public static bool isQuickGame()
	{
		return GameController.gameMode == GameMode.QUICK_FIRE;
	}

	/// <summary>
	/// Takes a button's click, so each click acts once.
	/// </summary>
	public static bool isClick( MyButton button )
	{
		if( button != null && button.isClick )
		{
			button.isClick = false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// A touch or mouse press begun this frame, in pixels; none on the tutorial's skip button or on
	/// a shown button of the play's screen.
	/// </summary>
	public static bool getTap( out Vector2 pos )
	{
		pos = Vector2.zero;
		if( Input.touchCount > 0 && Input.GetTouch( 0 ).phase == TouchPhase.Began )
		{
			pos = Input.GetTouch( 0 ).position;
		}
		else if( Input.GetMouseButtonDown( 0 ) )
		{
			pos = Input.mousePosition;
		}
		else
		{
			return false;
		}
		return ( getTutorial() == null || getTutorial().isInInputRect() ) && !Stadium.getInstance().uiPlaying.isOnButton( pos );
	}
}
