using UnityEngine;

/// <summary>
/// Against a run each defender keeps his zone's depth and moves across with the ball holder,
/// every half second, until he is near enough to pursue.
/// </summary>
public class ZoneDefenseRunOffenseState : State<ZoneDefenseRole>
{
	private static ZoneDefenseRunOffenseState instance;

	public static ZoneDefenseRunOffenseState getInstance()
	{
		if( instance == null )
		{
			instance = new ZoneDefenseRunOffenseState();
		}
		return instance;
	}

	public override void enter( ZoneDefenseRole role )
	{
		role.startPos = role.transform.position;
		role.targetPos = role.startPos;
		role.timeRegulator.forceReady();
	}

	public override void execute( ZoneDefenseRole role , float deltaTime )
	{
		Player holder = role.player.getBallHolder();
		if( holder != null && role.timeRegulator.isReady( deltaTime ) )
		{
			role.targetPos = new Vector3( holder.transform.position.x , 0.0f , role.startPos.z );
		}
	}
}
