/*
 * Zone defender whose behaviour is driven by its own state machine. enter picks the starting state
 * from the game step and offense type: kick-off, run defence or pass defence. No starting state is
 * set during a tutorial. onMessage applies ball-holder changes and role switches, then passes the
 * telegram on to the state machine. getTargetPos derives a spot to cover from the opposing
 * receivers' positions.
 */
using UnityEngine;

public class ZoneDefenseRole : BaseRole
{
    public StateMachine<ZoneDefenseRole> stateMachine;
	public bool isIdle;
	public Vector3 targetPos;
	public Vector3 startPos;
	public Regulator timeRegulator = new Regulator( 0.5f );

    public ZoneDefenseRole()
    { }

    public override void start(Player owner)
    {
        base.start(owner);
        // The state machine is built in start, so start must run before enter calls initState on
        // it.
        stateMachine = new StateMachine<ZoneDefenseRole>( this );
        stateMachine.setGlobalState( GlobalZoneDefenseState.getInstance() );
    }

    public override void enter(Player owner)
    {
        base.enter(owner);
		target = player.getBallHolder();
		if( !GameData.isInTutorial )
		{
			if( Stadium.getInstance().gameStep == GameStep.KICK )
			{
				stateMachine.initState( ZoneDefenseKickOffState.getInstance() );
			}
			else
			{
				if( Stadium.getInstance().offensiveType == OffensiveType.RUN )
				{
					stateMachine.initState( ZoneDefenseRunOffenseState.getInstance() );
				}
				else
				{
					stateMachine.initState( ZoneDefensePassOffenseState.getInstance() );
				}
			}
		}
    }

    public override void onMessage (Telegram telegram)
    {
		base.onMessage( telegram );
		switch( telegram.message )
		{
			// Retargets to the new holder without re-entering the role, so the current state keeps
			// running.
			case MessageType.MSG_CHANGE_BALL_HOLDER :
				target = telegram.sender;
				break;
			case MessageType.MSG_TEAM_GO_RESIST :
				player.changeRole( RoleType.WAIT );
				break;
			case MessageType.MSG_TEAM_GO_TACKLE :
			case MessageType.MSG_GO_TACKLE :
				player.changeRole( RoleType.TACKLE );
				break;
		}

    	// The telegram still reaches the state machine after a role change above.
    	stateMachine.handleMessage( telegram );
    }

    public override void update (float deltaTime)
    {
		stateMachine.update( deltaTime );
	}

	/// <summary>
	/// With isAverage false, aims at the receivers' average x and one meter past the receiver
	/// farthest from the scrimmage line; otherwise aims at the plain average of all receiver
	/// positions.
	/// </summary>
	public Vector3 getTargetPos( bool isAverage )
	{
		// Example: with the scrimmage line at 0, a FORWARD attack and receivers at z 5 and 12, the
		// farthest receiver is at 12, so tempZ becomes 13 and x is the receivers' average x.
		if( !isAverage )
		{
			float xSum = 0.0f;
			float tempX = 0.0f;
			float tempZ = 0.0f;
			Player extroPlayer = null;
			float line = Stadium.getInstance().scrimmageLine;
			foreach( Player ballReceiver in player.team.opponent.ballReceivers )
			{
				xSum += ballReceiver.transform.position.x;
				if( Mathf.Abs( line - ballReceiver.transform.position.z ) > tempZ )
				{
					extroPlayer = ballReceiver;
					tempZ = Mathf.Abs( line - ballReceiver.transform.position.z );
				}
			}
			tempX = xSum / player.team.opponent.ballReceivers.Count;
			if( player.team.opponent.attackDirection == AttackDirection.FORWARD )
			{
				tempZ = extroPlayer.transform.position.z + 1.0f;
			}
			else
			{
				tempZ = extroPlayer.transform.position.z - 1.0f;
			}
			
			// Clamped to ±40 so the spot stays short of the field ends at ±45.7.
			tempZ = Mathf.Clamp( tempZ , -40.0f , 40.0f );
			return new Vector3( tempX , 0.0f , tempZ );
		}
		else
		{
			Vector3 posSum = Vector3.zero;
			foreach( Player ballReceiver in player.team.opponent.ballReceivers )
			{
				posSum += ballReceiver.transform.position;
			}
			// The average includes y, unlike the branch above, which returns y = 0.
			return ( posSum / player.team.opponent.ballReceivers.Count );
		}
	}
}
