using GameHost;
using UnityEngine;
using Xunit;

public class TutorialTests : Game
{
	private void startTutorial( GameMode mode )
	{
		PlayerPrefs.SetInt( "hasSelectTeam" , 1 );
		start();
		GameController.gameMode = mode;
		GameController.totalMatchMinute = 8;
		Engine.loadLevel( Levels.MATCH );
		run( "wait 2" );
	}

	private string info()
	{
		return MonoInstance<Tutorial>.instance.strInfo;
	}

	[Fact]
	public void theStepsAreWalkedToTheMatch()
	{
		startTutorial( GameMode.QUICK_FIRE );
		Assert.Equal( "Tutorial" , screen() );
		run( "wait 3\ntilt 0 1\ntilt 0 -1\ntilt -1 0\ntilt 1 0\ntilt 0 0" );
		Assert.Contains( "Juke Left" , info() );
		run( "click btJukeLeft\nclick btJukeRight\nclick btSpinLeft\nclick btSpinRight\nclick btSpeedUp\nwait 0.5" );
		Assert.Contains( "Tackle" , info() );
		// Capped at 20 tries so a stuck step fails at the next assert instead of looping forever.
		for( int i = 0 ; i < 20 && info().Contains( "Tackle" ) ; i++ )
		{
			run( "click btTackle\nwait 0.3" );
		}
		Assert.Contains( "pass" , info() );
		// Waiting alone must not pass this step; only the tap does.
		run( "wait 10" );
		Assert.Contains( "pass" , info() );
		run( "tap 0.5 0.5\nwait 5" );
		Assert.Equal( "UIPrepareCreator" , screen() );
		// The tutorial play must leave every statistic at zero.
		Assert.Equal( new int[ GameData.statistics.Length ] , GameData.statistics );
		Assert.False( GameData.isInTutorial );
		Assert.Null( MonoInstance<Tutorial>.instance );
		run( "click btPlay\nwait 2" );
		Assert.Equal( "UISnap" , screen() );
		Assert.Equal( 6 , Stadium.getInstance().blueTeam.players.Length );
	}

	[Fact]
	public void skipThenCancelOrOkRestoresTime()
	{
		startTutorial( GameMode.CHAMPIONSHIPS_GROUP );
		run( "wait 1\nclick btSkip" );
		// The skip dialog pauses the game, and both Cancel and OK must restore normal speed.
		Assert.Equal( 0.0f , Time.timeScale );
		run( "click btCancel" );
		Assert.Equal( 1.0f , Time.timeScale );
		Assert.Equal( "Tutorial" , screen() );
		run( "click btSkip\nclick btOK\nwait 3" );
		Assert.Equal( 1.0f , Time.timeScale );
		Assert.Equal( "UIGuessCoinCreator" , screen() );
		Assert.True( Stadium.getInstance().stateMachine.isInState( StadiumGuessCoinState.getInstance() ) );
	}

	[Fact]
	public void escapeLeavesOnlyInTutorialMode()
	{
		startTutorial( GameMode.QUICK_FIRE );
		// Escape only leaves when the mode is TUTORIAL.
		run( "key escape\nwait 1" );
		Assert.Equal( "Tutorial" , screen() );
		startTutorial( GameMode.TUTORIAL );
		run( "key escape\nwait 3" );
		Assert.Equal( Levels.MENU , Engine.loadedLevel );
	}
}
