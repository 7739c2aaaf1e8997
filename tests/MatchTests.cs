/*
 * Plays quick and championship matches through the match level with the host's clicks, taps and
 * waits, checking downs, scoring, the clock, breaks and saved progress. startMatch marks the team
 * chosen and the tutorial done in the prefs so the match level opens without first-launch screens,
 * and sets mode and length before the level loads. advance() makes the move the shown screen calls
 * for; toPlay repeats it until a down is live, and endDown ends that down with a chosen result and
 * line instead of playing it out.
 */
using System.Collections.Generic;
using GameHost;
using UnityEngine;
using Xunit;

public class MatchTests : Game
{
	private Stadium stadium;

	private void startMatch( GameMode mode , float minutes )
	{
		PlayerPrefs.SetInt( "hasSelectTeam" , 1 );
		PlayerPrefs.SetInt( "isInTutorial" , 0 );
		// Clearing isLoaded makes start read the prefs just written.
		GameData.isLoaded = false;
		start();
		// Mode and length are set after start and before the match level loads, so the match uses
		// them.
		GameController.gameMode = mode;
		GameController.totalMatchMinute = minutes;
		Engine.loadLevel( Levels.MATCH );
		run( "wait 2" );
		stadium = Stadium.getInstance();
	}

	private bool isIn( State<Stadium> state )
	{
		return stadium.stateMachine.isInState( state );
	}

	/// <summary>
	/// One player's move on the screen shown: the play called, the snap, the end of the down, the breaks.
	/// </summary>
	private void advance()
	{
		string screen = Host.currentScreen();
		// During a screen change the test only waits, so no button is pressed while screens are
		// swapping.
		if( MonoInstance<UIController>.instance.isChangingUI )
		{
			run( "wait 0.5" );
		}
		else if( screen == "UISetFormation" )
		{
			run( "click btRun" );
		}
		else if( screen == "UISnap" || screen == "UIEndDown" )
		{
			run( "tap 0.5 0.5" );
		}
		else if( screen == "UIQuarter" || screen == "UIHalftime" )
		{
			run( "click btResume" );
		}
		else
		{
			run( "wait 0.5" );
		}
	}

	private void toPlay()
	{
		// At most 40 moves, stopping once the stadium is in the snap state with the controlling
		// team playing; if that never happens the caller goes on anyway.
		for( int i = 0 ; i < 40 && !( isIn( StadiumSnapState.getInstance() ) && stadium.currentCtrlTeam.isPlaying ) ; i++ )
		{
			advance();
		}
	}

	private void endDown( DownResultType result , float line )
	{
		toPlay();
		// The down is ended directly on the controlling team, and the wait lets the stadium handle
		// the result and show its screens.
		stadium.currentCtrlTeam.endDown( result , line );
		run( "wait 2" );
	}

	/// <summary>
	/// The match level again after it was left, as the menu's Play loads it.
	/// </summary>
	private void reload()
	{
		GameData.isLoaded = false;
		Engine.loadLevel( Levels.MATCH );
		run( "wait 1" );
		stadium = Stadium.getInstance();
	}

	/// <summary>
	/// The next down played with the clock set to the time given, ended by a tackle after a second.
	/// </summary>
	private void playDownFrom( float time )
	{
		// The clock is set before the snap; with an 8 minute match a quarter lasts 120 s, so 119.5
		// plus the one second of play ends the first quarter.
		stadium.clock.setTime( time );
		toPlay();
		run( "wait 1" );
		stadium.currentCtrlTeam.endDown( DownResultType.TACKLED , stadium.scrimmageLine );
		// The tap closes the end-of-down screen.
		run( "wait 2\ntap 0.5 0.5\nwait 2" );
	}

	/// <summary>
	/// Quick game, kick-off returned to 10 m short of midfield: the user's 1st and 10 m.
	/// </summary>
	private void toUserFirstDown()
	{
		startMatch( GameMode.QUICK_FIRE , 8 );
		run( "click btPlay\nwait 2" );
		// Tackling the kick-off return at -10 gives the user a first down with the target line at
		// 0.
		endDown( DownResultType.TACKLED , -10 );
	}

	[Fact]
	public void quickGameIsPlayedToTheGameOver()
	{
		startMatch( GameMode.QUICK_FIRE , 0.2f );
		int coins = GameData.coins;
		// Tilting forward keeps the runner moving while advance() handles the screens.
		run( "click btPlay\nwait 2\ntilt 0 1" );
		List<string> screens = new List<string>();
		for( int i = 0 ; i < 400 && Host.currentScreen() != "UIGameOverCreator" ; i++ )
		{
			screens.Add( Host.currentScreen() );
			advance();
		}
		Assert.Equal( "UIGameOverCreator" , Host.currentScreen() );
		Assert.Contains( "UIQuarter" , screens );
		Assert.Contains( "UIHalftime" , screens );
		Assert.True( stadium.clock.isMatchOver() );
		// The coins grow by the match's addCoins, statistics[0] counts one match and the result is
		// stored as blue:red.
		Assert.Equal( coins + stadium.addCoins , GameData.coins );
		Assert.Equal( 1 , GameData.statistics[0] );
		Assert.Equal( stadium.blueTeam.score + ":" + stadium.redTeam.score , GameData.matchResultList[0] );
		// Eight seconds let the game-over information run to its STOP state.
		run( "wait 8" );
		Assert.Equal( UIGameOver.GameOverInfoState.STOP , UIGameOver.state );
		run( "click btBack\nclick btRestart\nwait 3" );
		Assert.Equal( Levels.MENU , Engine.loadedLevel );
	}

	[Fact]
	public void fourDownsShortTurnTheBallOver()
	{
		toUserFirstDown();
		Assert.Same( stadium.blueTeam , stadium.currentCtrlTeam );
		Assert.Equal( 0.0f , stadium.targetLine );
		for( int down = 1 ; down <= 3 ; down++ )
		{
			// Tackles at -9, -8 and -7 all fall short of the target at 0, so each adds a down.
			endDown( DownResultType.TACKLED , -10 + down );
			Assert.Equal( down + 1 , stadium.downCount );
		}
		// The fourth down is incomplete, so the ball goes to red at -7, the line of the last
		// tackle, and not at 5.
		endDown( DownResultType.INCOMPLETE , 5 );
		Assert.Same( stadium.redTeam , stadium.currentCtrlTeam );
		Assert.Equal( 1 , stadium.downCount );
		Assert.Equal( -7.0f , stadium.scrimmageLine );
		// At the line-up the user's flag moves from his runner to his defender.
		run( "tap 0.5 0.5\nwait 2" );
		Assert.Equal( "UISnap" , screen() );
		Vector3 flag = MonoInstance<SceneFlag>.instance.userFlag.position;
		Vector3 user = stadium.blueTeam.userPlayer.transform.position;
		// Only x and z are compared, as the flag and the player may stand at different heights.
		Assert.Equal( new Vector2( user.x , user.z ) , new Vector2( flag.x , flag.z ) );
	}

	[Fact]
	public void passingTheTargetLineIsAFirstDown()
	{
		toUserFirstDown();
		endDown( DownResultType.TACKLED , -4 );
		// From -4, going out of bounds at 2 passes the target at 0 and starts a new first down.
		endDown( DownResultType.OUT_OF_BOUNDS , 2 );
		Assert.Equal( 1 , stadium.downCount );
		Assert.Equal( 1 , stadium.blueTeam.firstDownCount );
		Assert.Equal( stadium.endZoneForward.yMin + 0.1f , stadium.targetLine );
		Assert.Same( stadium.blueTeam , stadium.currentCtrlTeam );
	}

	[Fact]
	public void anInterceptionTurnsTheBallOverWhereItWasCaught()
	{
		toUserFirstDown();
		toPlay();
		Player catcher = stadium.redTeam.players[0];
		// Red needs a ball holder for the turnover, so the catcher is given the ball before the
		// down ends.
		stadium.redTeam.ballHolder = catcher;
		stadium.currentCtrlTeam.endDown( DownResultType.INTERCEPTION , catcher.transform.position.z );
		run( "wait 2" );
		Assert.Same( stadium.redTeam , stadium.currentCtrlTeam );
		Assert.Equal( catcher.transform.position.z , stadium.scrimmageLine );
		Assert.Equal( 1 , stadium.downCount );
		// A quick game saves no progress.
		Assert.False( GameData.hasSavedProgress );
	}

	[Fact]
	public void touchdownScoresSixAndTheKickOne()
	{
		toUserFirstDown();
		// A touchdown gives 6 and leads to the extra point; choosing Kick makes it a field goal
		// try.
		endDown( DownResultType.TOUCHDOWN , 40 );
		Assert.Equal( 6 , stadium.blueTeam.score );
		Assert.Equal( GameStep.EXTRA_POINT , stadium.gameStep );
		run( "tap 0.5 0.5\nwait 2\nclick btKick\nwait 2" );
		Assert.Equal( OffensiveType.FIELD_GOAL , stadium.offensiveType );
		endDown( DownResultType.KICK_GOOD , stadium.scrimmageLine );
		// The good kick adds 1 for 7, and the scoring team then kicks off.
		Assert.Equal( 7 , stadium.blueTeam.score );
		Assert.Equal( GameStep.KICK , stadium.gameStep );
		Assert.Same( stadium.blueTeam , stadium.currentCtrlTeam );
	}

	[Fact]
	public void pauseFreezesTheDownAndResumeGoesOn()
	{
		toUserFirstDown();
		toPlay();
		run( "click btPause\nwait 0.1" );
		Assert.Equal( "UIPause" , Host.currentScreen() );
		// Pausing stops time, which is why only 0.1 s is waited on each side.
		Assert.Equal( 0.0f , Time.timeScale );
		run( "click btResume\nwait 0.1" );
		Assert.Equal( "UIPlaying" , Host.currentScreen() );
		Assert.Equal( 1.0f , Time.timeScale );
		Assert.True( isIn( StadiumSnapState.getInstance() ) && stadium.currentCtrlTeam.isPlaying );
	}

	[Fact]
	public void aChampionshipMatchResumesWhereItWasLeft()
	{
		// A season is started first, so the group match has championship data behind it.
		ChampionshipsController.startNewChampionships();
		startMatch( GameMode.CHAMPIONSHIPS_GROUP , 8 );
		Assert.Equal( "UIGuessCoinCreator" , Host.currentScreen() );
		stadium.guessResult = true;
		// Setting the coin toss as guessed and over skips the toss.
		stadium.isGuessOver = true;
		run( "wait 2\nclick btPlay\nwait 2" );
		endDown( DownResultType.TACKLED , -10 );
		endDown( DownResultType.TACKLED , -6 );
		// After two downs in a championship the progress is saved.
		Assert.True( GameData.hasSavedProgress );
		// The user lines up, then Escape opens the pause and the main menu is chosen, leaving the
		// match.
		run( "tap 0.5 0.5\nwait 2\nclick btRun\nwait 2\nkey escape\nclick btMainMenu\nwait 3" );
		Assert.Equal( Levels.MENU , Engine.loadedLevel );

		reload();
		// The match reopens paused on the saved state: second down at -6 with blue on offence.
		Assert.Equal( "UIPause" , Host.currentScreen() );
		Assert.Equal( 2 , stadium.downCount );
		Assert.Equal( -6.0f , stadium.scrimmageLine );
		Assert.Same( stadium.blueTeam , stadium.currentCtrlTeam );
		run( "click btResume\nwait 2" );
		Assert.Equal( "UISetFormation" , Host.currentScreen() );
	}

	[Fact]
	public void aChampionshipLeftAtABreakResumesInTheNextQuarter()
	{
		ChampionshipsController.startNewChampionships();
		startMatch( GameMode.CHAMPIONSHIPS_GROUP , 8 );
		stadium.isGuessOver = true;
		run( "wait 2\nclick btPlay\nwait 2" );
		endDown( DownResultType.TACKLED , -10 );
		// 119.5 plus a second of play ends the first quarter; 239.5 below ends the second, the
		// halftime.
		playDownFrom( 119.5f );
		Assert.Equal( "UIQuarter" , screen() );
		run( "click btMainMenu\nwait 3" );
		reload();
		// Left at the quarter break, the match comes back at the start of quarter 2 with the full
		// 2:00.
		Assert.Equal( 2 , stadium.clock.currenQuarter );
		Assert.Equal( "2:00" , stadium.clock.getLeftTime() );
		run( "click btResume\nwait 2" );
		playDownFrom( 239.5f );
		Assert.Equal( "UIHalftime" , screen() );
		run( "click btResume\nwait 2\nkey escape\nclick btMainMenu\nwait 3" );
		reload();
		Assert.Equal( 3 , stadium.clock.currenQuarter );
		Assert.Equal( GameStep.KICK , stadium.gameStep );
		run( "click btResume\nwait 2\ntap 0.5 0.5\nwait 1" );
		// Coming back after halftime, the clock only starts once the kick is tapped: one second
		// later it shows 1:59.
		Assert.Equal( "1:59" , stadium.clock.getLeftTime() );
	}

	[Fact]
	public void aMatchLeftFromThePauseLeavesTheNextOneToLineUp()
	{
		toUserFirstDown();
		toPlay();
		// The match is left while a down is live.
		run( "key escape\nclick btMainMenu\nwait 3" );
		reload();
		run( "click btPlay\nwait 2" );
		// Coming back, Play leads to the line-up for the next down, and a tap starts it.
		Assert.Equal( "UISnap" , screen() );
		run( "tap 0.5 0.5" );
		Assert.True( stadium.currentCtrlTeam.isPlaying );
	}

	[Fact]
	public void aTwoPointRunScoresTwo()
	{
		toUserFirstDown();
		endDown( DownResultType.TOUCHDOWN , 40 );
		// After the touchdown the user chooses Run for the try and runs forward, which scores 2
		// for 8.
		run( "tap 0.5 0.5\nwait 2\nclick btRun\nwait 2\ntap 0.5 0.5\ntilt 0 1\nwait 3" );
		Assert.Equal( 8 , stadium.blueTeam.score );
		Assert.Equal( GameStep.KICK , stadium.gameStep );
	}

	[Fact]
	public void aFieldGoalScoresThreeAndTheKickerCoversTheKickOff()
	{
		toUserFirstDown();
		// A tackle at 25 leaves the user in field goal range, and the kick is good for 3.
		endDown( DownResultType.TACKLED , 25 );
		run( "tap 0.5 0.5\nwait 2\nclick btKick\nwait 2\ntap 0.5 0.5\nwait 3" );
		Assert.Equal( DownResultType.KICK_GOOD , stadium.blueTeam.downResult );
		Assert.Equal( 3 , stadium.blueTeam.score );
		run( "tap 0.5 0.5\nwait 2\ntap 0.5 0.5" );
		Assert.Equal( GameStep.KICK , stadium.gameStep );
		// On the kick-off after the field goal the user covers the kick, so the tackle button
		// shows and juke does not.
		Assert.NotNull( Host.findButton( "btTackle" ) );
		Assert.Null( Host.findButton( "btJuke" ) );
	}

	[Fact]
	public void theChangeButtonsSwapTheRunAndPassFormations()
	{
		toUserFirstDown();
		// btChangeLeft switches the run formation to the pass one with three receivers;
		// btChangeRight switches back.
		run( "tap 0.5 0.5\nwait 2\nclick btRun\nwait 2\nclick btChangeLeft" );
		Assert.Equal( OffensiveType.PASS , stadium.offensiveType );
		Assert.Equal( 3 , stadium.blueTeam.ballReceivers.Count );
		run( "click btChangeRight" );
		Assert.Equal( OffensiveType.RUN , stadium.offensiveType );
		Assert.Equal( "UISnap" , screen() );
	}

	[Fact]
	public void theClockEndsTheQuarterThenTheGame()
	{
		toUserFirstDown();
		// One second before the quarter ends, a run carries the clock to the quarter break.
		stadium.clock.setTime( 119 );
		run( "tap 0.5 0.5\nwait 2\nclick btRun\nwait 2\ntap 0.5 0.5\ntilt 0 1\nwait 3\ntap 0.5 0.5\nwait 2" );
		Assert.Equal( "UIQuarter" , screen() );
		run( "click btResume\nwait 2" );
		Assert.Equal( 2 , stadium.clock.currenQuarter );
		Assert.Equal( "2:00" , stadium.clock.getLeftTime() );
		// 479 is one second short of the 480 s of an 8 minute match, so the next down ends the
		// game.
		stadium.clock.setTime( 479 );
		toPlay();
		run( "wait 3\ntap 0.5 0.5\nwait 2" );
		Assert.Equal( "UIGameOverCreator" , screen() );
	}

	[Fact]
	public void theSeasonEndDialogFollowsTheFinal()
	{
		ChampionshipsController.startNewChampionships();
		// Winning every round but the last leaves the final as the next match.
		for( int i = 0 ; i < ChampionshipsController.ROUND_COUNT - 1 ; i++ )
		{
			ChampionshipsController.recordUserMatch( 21 , 0 );
		}
		GameController.userOpponetTeam = ChampionshipsController.getCurrentUserOpponent().name;
		startMatch( GameMode.CHAMPIONSHIPS_KNOCK_OUT , 0.2f );
		stadium.isGuessOver = true;
		run( "wait 2\nclick btPlay\nwait 2" );
		for( int i = 0 ; i < 400 && screen() != "UIGameOverCreator" ; i++ )
		{
			advance();
		}
		run( "wait 2" );
		Assert.True( UIGameOver.isShowDialog );
		// A win or a tie in the final gives dialog index 0, a loss 4.
		Assert.Equal( stadium.blueTeam.score >= stadium.redTeam.score ? 0 : 4 , UIGameOver.indexDialogDescribe );
		run( "click btBack\nclick btOk\nclick btNext\nwait 3" );
		Assert.Equal( Levels.MENU , Engine.loadedLevel );
	}
}
