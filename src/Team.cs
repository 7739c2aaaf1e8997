using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Six players and their down: lines them up in a formation, gives each its role at the snap and
/// carries the ball in flight. The team offensive at the snap (the kicker at a kick-off) plays the
/// down: it ends it (out of bounds, touchdown, or by a tackle, pass or kick) with downResult and
/// downEndLine set, and tells the stadium MSG_DOWN_OVER.
/// </summary>
public class Team : MonoBehaviour
{
	public const int PLAYER_COUNT = 6;
	// The kick-off spot: 20 yards out of the kicking team's own end zone.
	public const float KICK_OFF_DISTANCE = 18.3f;
	public const float KICK_OFF_FLIGHT_TIME = 2.5f;
	public const float FIELD_GOAL_FLIGHT_TIME = 1.2f;

	public TeamName teamName;
	public Stadium stadium;
	public Team opponent;
	public AttackDirection attackDirection;
	public bool isUserTeam;
	public bool isOffensive;
	public GameObject playerPrefab;
	public TeamParameter parameter;

	public int score;
	public float runMeters;
	public float passMeters;
	public int firstDownCount;
	public int perfectCount;

	public Player[] players;
	public Formation formation;
	public List<Player> ballReceivers = new List<Player>();
	public Player ballHolder;
	// The player the user steers: formation.userIndex, then whoever catches the ball.
	public Player userPlayer;
	public float downStartMeterLine;
	public DownResultType downResult;
	public float downEndLine;
	// True from the snap to the end of the down, on the team offensive at the snap.
	public bool isPlaying;
	public OffensiveType lastOffensiveType;

	// The ball in flight, toward ballTarget or, for a field goal, the goal posts.
	public bool isBallFlying;
	public Vector3 ballPos;
	public Player ballTarget;
	private float ballSpeed;
	private bool isKickGood;

	public void init()
	{
		parameter = TeamParameterFactory.getParameter( isUserTeam );
		players = new Player[ PLAYER_COUNT ];
		for( int i = 0; i < PLAYER_COUNT; i++ )
		{
			players[ i ] = PlayerFactory.createPlayer( this , i );
		}
		lineUp( stadium.scrimmageLine );
	}

	private void Update()
	{
		if( !isPlaying || Time.deltaTime <= 0.0f )
		{
			return;
		}
		if( isBallFlying )
		{
			updateBall( Time.deltaTime );
		}
		Player holder = getBallHolder();
		if( stadium.ball != null )
		{
			stadium.ball.transform.position = isBallFlying || holder == null ? ballPos : holder.transform.position + Vector3.up;
		}
		if( !isPlaying || holder == null || holder.roleType != RoleType.RUN )
		{
			return;
		}
		Vector3 pos = holder.transform.position;
		if( !stadium.isInStadium( pos ) )
		{
			endDown( DownResultType.OUT_OF_BOUNDS , pos.z );
		}
		else if( stadium.isInEndZone( holder.team.attackDirection == AttackDirection.FORWARD ? stadium.endZoneForward : stadium.endZoneBack , pos ) )
		{
			endDown( DownResultType.TOUCHDOWN , pos.z );
		}
	}

	/// <summary>
	/// The formation for the stadium's step and play at the line, everyone waiting.
	/// </summary>
	public void lineUp( float scrimmageLine )
	{
		formation = FormationController.getFormation( stadium.gameStep == GameStep.KICK , stadium.offensiveType , isOffensive );
		isPlaying = false;
		isBallFlying = false;
		downResult = DownResultType.NULL;
		downStartMeterLine = scrimmageLine;
		ballHolder = isOffensive ? players[ formation.userIndex ] : null;
		userPlayer = isUserTeam ? players[ formation.userIndex ] : null;
		ballReceivers.Clear();
		float sign = attackDirection == AttackDirection.FORWARD ? 1.0f : -1.0f;
		for( int i = 0; i < players.Length; i++ )
		{
			Vector3 offset = formation.offsets[ i ];
			players[ i ].transform.position = new Vector3( offset.x * sign , 0.0f , scrimmageLine + offset.z * sign );
			players[ i ].reset();
			players[ i ].changeRole( RoleType.WAIT );
			if( formation.roles[ i ] == RoleType.RECEIVER )
			{
				ballReceivers.Add( players[ i ] );
			}
			if( MonoInstance<SceneFlag>.instance != null )
			{
				MonoInstance<SceneFlag>.instance.showShadow( isUserTeam , i );
			}
		}
		ballPos = players[ formation.userIndex ].transform.position;
		if( isUserTeam && MonoInstance<SceneFlag>.instance != null )
		{
			MonoInstance<SceneFlag>.instance.showUserFlag();
		}
	}

	/// <summary>
	/// At the snap each player takes his formation's role; the user's defender steers himself.
	/// </summary>
	public void startPlay()
	{
		isPlaying = isOffensive;
		if( isUserTeam && stadium.uiPlaying != null )
		{
			// Clicks made before the snap are dropped.
			Player.isClick( stadium.uiPlaying.btJuke );
			Player.isClick( stadium.uiPlaying.btSpin );
			Player.isClick( stadium.uiPlaying.btSpeedUp );
			Player.isClick( stadium.uiPlaying.btTackle );
		}
		for( int i = 0; i < players.Length; i++ )
		{
			RoleType type = formation.roles[ i ];
			if( type == RoleType.ZONE_DEFENSE && players[ i ] == userPlayer )
			{
				type = RoleType.USER_DEFENSE;
			}
			players[ i ].changeRole( type );
		}
		SceneFlag sceneFlag = MonoInstance<SceneFlag>.instance;
		if( sceneFlag != null )
		{
			if( isUserTeam )
			{
				sceneFlag.showUserFlag( userPlayer );
			}
			if( ballHolder != null )
			{
				sceneFlag.showBallHolderFlag( ballHolder );
			}
		}
	}

	public Player getBallHolder()
	{
		return ballHolder != null ? ballHolder : opponent.ballHolder;
	}

	/// <summary>
	/// The team playing the down (offensive at the snap).
	/// </summary>
	public Team getPlayTeam()
	{
		return isPlaying ? this : opponent;
	}

	public void throwBall( Player quarterback , Player receiver )
	{
		launchBall( quarterback , receiver , parameter.d_passSpeed );
		Tutorial tutorial = Player.getTutorial();
		if( tutorial != null )
		{
			tutorial.isActionOver = true;
		}
		else if( isUserTeam )
		{
			StatisticsSystem.onPass();
		}
	}

	/// <summary>
	/// A kick-off flies to the returner; a field goal to the posts on the end line, good when the
	/// kick spot is within the kicker's range.
	/// </summary>
	public void kickBall( Player kicker )
	{
		if( stadium.gameStep == GameStep.KICK )
		{
			Player returner = opponent.players[ opponent.formation.userIndex ];
			launchBall( kicker , returner , Vector3.Distance( returner.transform.position , kicker.transform.position ) / KICK_OFF_FLIGHT_TIME );
		}
		else
		{
			float kickDistance = Mathf.Abs( getGoalLine() - kicker.transform.position.z );
			isKickGood = kickDistance <= parameter.d_kickRange;
			launchBall( kicker , null , kickDistance / FIELD_GOAL_FLIGHT_TIME );
		}
	}

	public float getGoalLine()
	{
		return attackDirection == AttackDirection.FORWARD ? stadium.boundry.yMax : stadium.boundry.yMin;
	}

	private void launchBall( Player from , Player to , float speed )
	{
		ballHolder = null;
		isBallFlying = true;
		ballPos = from.transform.position;
		ballTarget = to;
		ballSpeed = speed;
		if( MonoInstance<SceneFlag>.instance != null )
		{
			MonoInstance<SceneFlag>.instance.hideBallHolderFlag();
		}
	}

	private void updateBall( float deltaTime )
	{
		Vector3 to = ballTarget != null ? ballTarget.transform.position : new Vector3( 0.0f , 0.0f , getGoalLine() );
		ballPos = Vector3.MoveTowards( ballPos , to , ballSpeed * deltaTime );
		if( Vector3.Distance( ballPos , to ) > 0.1f )
		{
			return;
		}
		isBallFlying = false;
		if( ballTarget == null )
		{
			endDown( isKickGood ? DownResultType.KICK_GOOD : DownResultType.KICK_MISSED , downStartMeterLine );
		}
		else if( stadium.gameStep == GameStep.KICK )
		{
			ballTarget.team.catchBall( ballTarget );
		}
		else if( !stadium.isInStadium( to ) || Mathf.Abs( to.z - downStartMeterLine ) > parameter.d_passRange )
		{
			endDown( DownResultType.INCOMPLETE , downStartMeterLine );
		}
		else if( ballTarget.isCovered() )
		{
			opponent.ballHolder = ballTarget.getNearestOpponent();
			endDown( DownResultType.INTERCEPTION , opponent.ballHolder.transform.position.z );
		}
		else
		{
			catchBall( ballTarget );
		}
	}

	/// <summary>
	/// The catcher runs with the ball and the other team goes for him.
	/// </summary>
	public void catchBall( Player catcher )
	{
		ballHolder = catcher;
		if( isUserTeam )
		{
			userPlayer = catcher;
			if( MonoInstance<SceneFlag>.instance != null )
			{
				MonoInstance<SceneFlag>.instance.showUserFlag( catcher );
			}
		}
		catcher.changeRole( RoleType.RUN );
		MessageDispatcher.broadcastMessage( catcher , MessageSendTarget.ALL_PLAYERS , MessageType.MSG_CHANGE_BALL_HOLDER );
		MessageDispatcher.broadcastMessage( catcher , opponent == stadium.blueTeam ? MessageSendTarget.BLUE_TEAM : MessageSendTarget.RED_TEAM ,
			MessageType.MSG_TEAM_GO_TACKLE );
	}

	/// <summary>
	/// Ends the down once: result and line set, every player waiting, the stadium told.
	/// </summary>
	public void endDown( DownResultType result , float line )
	{
		if( !isPlaying )
		{
			return;
		}
		isPlaying = false;
		isBallFlying = false;
		downResult = result;
		downEndLine = line;
		Player holder = getBallHolder();
		for( int i = 0; i < players.Length; i++ )
		{
			players[ i ].changeRole( RoleType.WAIT );
			opponent.players[ i ].changeRole( RoleType.WAIT );
		}
		if( MonoInstance<SceneFlag>.instance != null )
		{
			MonoInstance<SceneFlag>.instance.hideBallHolderFlag();
		}
		MessageDispatcher.broadcastMessage( holder , MessageSendTarget.STADIUM , MessageType.MSG_DOWN_OVER );
	}

	public void pause()
	{
		for( int i = 0; i < players.Length; i++ )
		{
			players[ i ].animationCtrl.pause();
		}
	}

	public void exitPause()
	{
		for( int i = 0; i < players.Length; i++ )
		{
			players[ i ].animationCtrl.resume();
		}
	}

	/// <summary>
	/// The opponent's call: a kick at the extra point or on a 4th down in range, else run or pass
	/// at random, not the same more than three times in a row.
	/// </summary>
	public OffensiveType decisionOffensiveType()
	{
		OffensiveType type;
		float kickSpot = stadium.scrimmageLine - 7.0f * ( attackDirection == AttackDirection.FORWARD ? 1.0f : -1.0f );
		if( stadium.gameStep == GameStep.EXTRA_POINT || ( stadium.downCount >= 4 && Mathf.Abs( getGoalLine() - kickSpot ) <= parameter.d_kickRange ) )
		{
			type = OffensiveType.FIELD_GOAL;
		}
		else
		{
			type = Random.value < 0.5f ? OffensiveType.RUN : OffensiveType.PASS;
			if( type == lastOffensiveType && FormationController.repeatCount >= 2 )
			{
				type = type == OffensiveType.RUN ? OffensiveType.PASS : OffensiveType.RUN;
			}
		}
		FormationController.repeatCount = type == lastOffensiveType ? FormationController.repeatCount + 1 : 0;
		lastOffensiveType = type;
		return type;
	}

	/// <summary>
	/// Where this team kicks off from.
	/// </summary>
	public float getStartScrimmageLine()
	{
		if( attackDirection == AttackDirection.FORWARD )
		{
			return stadium.endZoneBack.yMax + KICK_OFF_DISTANCE;
		}
		return stadium.endZoneForward.yMin - KICK_OFF_DISTANCE;
	}
}
