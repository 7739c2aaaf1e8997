/*
 * Tests play inside a quick match: zone defence, tackles, the field's edges, interceptions, kick
 * range and pass range. startMatch sets the skill upgrade levels in GameData before the match
 * level loads, and snap() skips the kick-off by setting the step, play type, line and controlling
 * team on the stadium and lining both teams up before the tap that snaps. Most tests then place
 * players by hand and step the engine frame by frame.
 */
using GameHost;
using UnityEngine;
using Xunit;

public class PlayTests : Game
{
	private Stadium stadium;
	private Team blue;
	private Team red;

	private void startMatch( int shootLevel , int passDistanceLevel = 0 )
	{
		PlayerPrefs.SetInt( "hasSelectTeam" , 1 );
		PlayerPrefs.SetInt( "isInTutorial" , 0 );
		start();
		GameController.gameMode = GameMode.QUICK_FIRE;
		GameController.totalMatchMinute = 8;
		// Upgrade levels are written before the level loads, so the match uses them.
		GameData.upgradeLevels[ ( int )SkillType.SHOOT ] = shootLevel;
		GameData.upgradeLevels[ ( int )SkillType.PASS_DISTANCE ] = passDistanceLevel;
		Engine.loadLevel( Levels.MATCH );
		run( "wait 1\nclick btPlay\nwait 1" );
		stadium = Stadium.getInstance();
		blue = stadium.blueTeam;
		red = stadium.redTeam;
	}

	/// <summary>
	/// Instead of the opening kick-off, the user's team lines up for a play and snaps.
	/// </summary>
	private void snap( OffensiveType type , float line )
	{
		stadium.gameStep = GameStep.PLAY;
		stadium.offensiveType = type;
		stadium.scrimmageLine = line;
		stadium.currentCtrlTeam = blue;
		blue.isOffensive = true;
		red.isOffensive = false;
		// Both teams line up at the same line before the tap snaps the ball.
		blue.lineUp( line );
		red.lineUp( line );
		run( "tap 0.5 0.5" );
	}

	[Fact]
	public void aRunIsTackledByTheZoneDefence()
	{
		startMatch( 0 );
		// The script gets through the kick-off and its end-of-down screen, chooses Run and runs
		// forward.
		run( "tap 0.5 0.5\nwait 7\ntap 0.5 0.5\nwait 1\nclick btRun\nwait 1\ntap 0.5 0.5\ntilt 0 1\nwait 0.5" );
		Assert.Equal( RoleType.ZONE_DEFENSE_PURSUE , red.players[ 0 ].roleType );
		run( "wait 3" );
		Assert.Equal( DownResultType.TACKLED , blue.downResult );
		Assert.True( blue.downEndLine > blue.downStartMeterLine );
		Assert.Equal( "UIEndDown" , screen() );
	}

	[Fact]
	public void zoneTargetsFollowTheReceivers()
	{
		startMatch( 0 );
		snap( OffensiveType.PASS , 0 );
		// The receiver farthest from the line, one meter on in the attack direction.
		ZoneDefenseRole role = ( ZoneDefenseRole )red.players[ 0 ].role;
		Vector3 sum = Vector3.zero;
		Player farthest = blue.ballReceivers[ 0 ];
		foreach( Player receiver in blue.ballReceivers )
		{
			sum += receiver.transform.position;
			if( Mathf.Abs( receiver.transform.position.z ) > Mathf.Abs( farthest.transform.position.z ) )
			{
				farthest = receiver;
			}
		}
		Vector3 average = sum / blue.ballReceivers.Count;
		Assert.Equal( 3 , blue.ballReceivers.Count );
		// The near target is the receivers' average position; the far one keeps its x but sits one
		// meter past the farthest receiver's z.
		Assert.Equal( average , role.getTargetPos( true ) );
		Assert.Equal( new Vector3( average.x , 0 , farthest.transform.position.z + 1 ) , role.getTargetPos( false ) );
	}

	[Fact]
	public void aPursuerTacklesWithinThreeMeters()
	{
		startMatch( 0 );
		snap( OffensiveType.RUN , 0 );
		Player runner = blue.ballHolder;
		Player pursuer = red.players[ 0 ];
		// An offset of 3.5 and 3 is about 4.6 m, too far for a tackle; 2.5 m straight ahead is
		// close enough.
		pursuer.transform.position = runner.transform.position + new Vector3( 3.5f , 0 , 3 );
		pursuer.changeRole( RoleType.ZONE_DEFENSE_PURSUE );
		Engine.step();
		Assert.Equal( DownResultType.NULL , blue.downResult );
		pursuer.transform.position = runner.transform.position + new Vector3( 0 , 0 , 2.5f );
		Engine.step();
		// Two steps are run before the tackle is checked.
		Engine.step();
		Assert.Equal( DownResultType.TACKLED , blue.downResult );
		Assert.Equal( runner.transform.position.z , blue.downEndLine );
	}

	[Theory]
	[InlineData( 19 , 0 , DownResultType.OUT_OF_BOUNDS )]
	[InlineData( 0 , 37 , DownResultType.TOUCHDOWN )]
	public void theRunnerLeavesTheFieldOrScores( float x , float z , DownResultType result )
	{
		startMatch( 0 );
		snap( OffensiveType.RUN , 0 );
		// At x 19 the runner is out of bounds; at z 37 he is in the end zone.
		blue.ballHolder.transform.position = new Vector3( x , 0 , z );
		Engine.step();
		Assert.Equal( result , blue.downResult );
	}

	[Fact]
	public void aPassToACoveredReceiverIsIntercepted()
	{
		startMatch( 0 );
		snap( OffensiveType.PASS , 0 );
		Player receiver = blue.ballReceivers[ 0 ];
		Player defender = red.players[ 5 ];
		defender.changeRole( RoleType.WAIT );
		// The tap maps field x from -18.3 to 18.3 onto 0 to 1: x 0 gives 0.5, x -9.15 gives 0.25.
		// InvariantCulture keeps a decimal point in the text.
		run( "tap " + ( ( receiver.transform.position.x + 18.3f ) / 36.6f ).ToString( System.Globalization.CultureInfo.InvariantCulture ) + " 0.5" );
		Assert.Same( receiver , blue.ballTarget );
		for( int i = 0; i < 90 && blue.isPlaying; i++ )
		{
			// The defender is kept one meter beside the receiver every frame, for up to 90 frames,
			// until the down ends.
			defender.transform.position = receiver.transform.position + new Vector3( 1 , 0 , 0 );
			Engine.step();
		}
		Assert.Equal( DownResultType.INTERCEPTION , blue.downResult );
		Assert.Same( defender , red.ballHolder );
	}

	[Fact]
	public void thePauseButtonDoesNotThrow()
	{
		startMatch( 0 );
		snap( OffensiveType.PASS , 0 );
		// The pause is pressed during a pass play, with the ball still in the holder's hands.
		run( "click btPause\nwait 0.1" );
		Assert.Equal( "UIPause" , screen() );
		Assert.NotNull( blue.ballHolder );
	}

	[Theory]
	[InlineData( 14 , DownResultType.KICK_GOOD )]
	[InlineData( 12.5f , DownResultType.KICK_MISSED )]
	public void oneShootUpgradeAddsThreeYardsOfKickRange( float line , DownResultType result )
	{
		startMatch( 1 );
		// The kicker stands 7 m behind the line. From 14, 38.7 m from the posts: out of 40 yards,
		// within 43. From 12.5, 40.2 m: out of 43 yards, within 45.
		snap( OffensiveType.FIELD_GOAL , line );
		run( "wait 3" );
		Assert.Equal( result , blue.downResult );
	}

	[Theory]
	[InlineData( 0 , true )]
	[InlineData( 1 , false )]
	public void aPassBeyondItsRangeFalls( int passDistanceLevel , bool isIncomplete )
	{
		startMatch( 0 , passDistanceLevel );
		snap( OffensiveType.PASS , 0 );
		// 30 m downfield: out of 30 yards, within the 35 of one upgrade.
		Player receiver = blue.ballReceivers[ 0 ];
		receiver.changeRole( RoleType.WAIT );
		receiver.transform.position = new Vector3( receiver.transform.position.x , 0 , 30 );
		run( "tap " + ( ( receiver.transform.position.x + 18.3f ) / 36.6f ).ToString( System.Globalization.CultureInfo.InvariantCulture ) + " 0.5" );
		// Up to 300 steps are run while the ball is in the air.
		for( int i = 0; i < 300 && blue.isBallFlying; i++ )
		{
			Engine.step();
		}
		Assert.Equal( isIncomplete , blue.downResult == DownResultType.INCOMPLETE );
	}
}
