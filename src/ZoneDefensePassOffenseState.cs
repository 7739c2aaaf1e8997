using UnityEngine;

/// <summary>
/// Against a pass the defenders drop toward the receivers: odd-numbered ones toward the
/// receivers' average position, the others just past the deepest receiver (getTargetPos),
/// each keeping a fifth of his own start spot. With no receivers (a kick) they hold.
/// </summary>
public class ZoneDefensePassOffenseState : State<ZoneDefenseRole>
{
	private static ZoneDefensePassOffenseState instance;

	public static ZoneDefensePassOffenseState getInstance()
	{
		if( instance == null )
		{
			instance = new ZoneDefensePassOffenseState();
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
		if( role.player.team.opponent.ballReceivers.Count > 0 && role.timeRegulator.isReady( deltaTime ) )
		{
			role.targetPos = Vector3.Lerp( role.startPos , role.getTargetPos( role.player.index % 2 == 1 ) , 0.8f );
		}
	}
}
