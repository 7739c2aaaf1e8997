using UnityEngine;

/// <summary>
/// A player's behaviour for a part of the down. Each frame update sets direction (on the ground:
/// x, z) and speed, and the Player moves by them. Roles are plain objects that RoleFactory reuses,
/// so enter must set everything a role reads.
/// </summary>
public class BaseRole
{
	public RoleType type;
	public Player player;
	public Player target;
	public PlayerAnimationCtrl animationCtrl;
	public float speed;
	public Vector2 direction;

	public BaseRole()
	{
	}

	public Transform transform
	{
		get { return player.transform; }
	}

	public virtual void start( Player owner )
	{
		player = owner;
		animationCtrl = owner.animationCtrl;
	}

	public virtual void enter( Player owner )
	{
		player = owner;
		animationCtrl = owner.animationCtrl;
		target = null;
		speed = 0.0f;
		direction = Vector2.zero;
	}

	public virtual void exit()
	{
	}

	public virtual void onMessage( Telegram telegram )
	{
	}

	public virtual void update( float deltaTime )
	{
	}

	public void smoothFaceCurrentDirection( float t )
	{
		player.faceTo( direction , t );
	}

	public Vector2 getDirectionTo( Vector3 pos )
	{
		return MathHelper.vector3To2( pos - transform.position ).normalized;
	}
}
