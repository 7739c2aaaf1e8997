/*
 * Runs the stadium between downs. On enter it stops the clock, applies the scoring and possession
 * rules to how the offence's down ended, refreshes the header and saves a championship's progress,
 * then shows the end-of-down screen. execute waits according to phase: once the user continues,
 * afterEndDown chooses the next down, a quarter break, halftime or game over from the clock.
 * nextDown sends the user's offence to formation setup and other downs straight to the snap. At
 * game over it pays coins and fans, records the match and answers the restart, next-match and menu
 * buttons.
 */
using UnityEngine;

/// <summary>
/// The end of a down: the rules of Stadium applied to how the down ended, the header updated, the
/// progress of a championship saved, then UIEndDown until the user continues; after it the quarter
/// break, the halftime or the game over when the clock says so.
/// </summary>
public class StadiumEndDownState : State<Stadium>
{
	/// <summary>
	/// The state is one shared instance, so phase is reset on every enter; it selects which buttons
	/// execute listens to.
	/// </summary>
	private enum Phase { END_DOWN, QUARTER, HALFTIME, GAME_OVER }

	private static readonly StadiumEndDownState instance = new StadiumEndDownState();

	private Phase phase;

	public static StadiumEndDownState getInstance()
	{
		return instance;
	}

	/// <summary>
	/// The kicker is the offence of a kick-off, which ends with the ball turned over.
	/// </summary>
	public static void startKickOff( Stadium stadium , Team kicker )
	{
		stadium.currentCtrlTeam = kicker;
		kicker.isOffensive = true;
		kicker.opponent.isOffensive = false;
		// The kick-off is down 1, and the lines are reset only after the kicker has been made the
		// offence.
		stadium.gameStep = GameStep.KICK;
		stadium.downCount = 1;
		stadium.setCurrentStartScrimmageLine();
		stadium.setTargetLine();
	}

	/// <summary>
	/// The scores are written at once here; after a score the header's animation event does it.
	/// </summary>
	public static void updateHead( Stadium stadium , bool isScore )
	{
		UIHeadVS head = UIHeadVS.instance;
		if( isScore )
		{
			// Zero added points here, so each side's score is only redrawn.
			head.updateScore( true , 0 );
			head.updateScore( false , 0 );
		}
		head.updateTime( stadium.clock.getLeftTime() );
		head.updateQuarter( stadium.clock );
		head.updateAttack( stadium.currentCtrlTeam.isUserTeam );
		// Yards to go: the gap between target and scrimmage line in meters, rounded to whole
		// yards; a 9.144 m gap shows 10.
		head.updateDown( stadium.downCount , Mathf.RoundToInt( MathHelper.meter2yard( Mathf.Abs( stadium.targetLine - stadium.scrimmageLine ) ) ) );
	}

	public override void enter( Stadium stadium )
	{
		// The clock stays stopped for the whole break between downs.
		stadium.clock.isRunning = false;
		StadiumSnapState.hasOnceDone = false;
		MonoInstance<SceneFlag>.instance.hideLine();
		MonoInstance<CameraController>.instance.openEndCamera();
		// The rules run before the header and the save, so both see the new score, down and lines.
		applyRules( stadium );
		updateHead( stadium , false );
		saveChampionship( stadium );
		phase = Phase.END_DOWN;
		MonoInstance<UIController>.instance.changeUI( stadium.uiEndDown , UIChangeType.FADE );
	}

	private static void saveChampionship( Stadium stadium )
	{
		// A Quick Fire game writes no progress here; a championship saves after every down.
		if( GameController.gameMode != GameMode.QUICK_FIRE )
		{
			stadium.saveProgress( false );
			GameData.saveData();
		}
	}

	private void applyRules( Stadium stadium )
	{
		// The offence, its result and its end line are read once here, and the branches below keep
		// using these copies.
		Team offence = stadium.currentCtrlTeam;
		DownResultType result = offence.downResult;
		float endLine = offence.downEndLine;
		if( stadium.gameStep == GameStep.KICK )
		{
			// A kick-off always changes possession and normal downs follow; a return into the end
			// zone is scored by touchdown() after the turnover.
			stadium.turnover();
			stadium.gameStep = GameStep.PLAY;
			if( result == DownResultType.TOUCHDOWN )
			{
				touchdown( stadium );
			}
			else
			{
				// Otherwise the return's end becomes the new line of scrimmage and a new set of
				// downs starts there.
				stadium.scrimmageLine = endLine;
				stadium.checkScrimmageLine();
				stadium.completeCurrentDown( stadium.scrimmageLine );
			}
		}
		else if( stadium.gameStep == GameStep.EXTRA_POINT )
		{
			// The try scores 1 for a good kick or 2 for a touchdown, nothing otherwise; either way
			// the team that tried kicks off next.
			if( stadium.offensiveType == OffensiveType.FIELD_GOAL && result == DownResultType.KICK_GOOD )
			{
				score( stadium , 1 );
			}
			else if( stadium.offensiveType != OffensiveType.FIELD_GOAL && result == DownResultType.TOUCHDOWN )
			{
				score( stadium , 2 );
			}
			startKickOff( stadium , offence );
		}
		else if( result == DownResultType.TOUCHDOWN )
		{
			// The down's yardage is counted from its end line before the six points.
			stadium.calculateYard( endLine );
			touchdown( stadium );
		}
		else if( result == DownResultType.KICK_GOOD )
		{
			// A field goal is worth 3, and the scoring team then kicks off.
			score( stadium , 3 );
			startKickOff( stadium , offence );
		}
		else if( result == DownResultType.INTERCEPTION )
		{
			// INTERCEPTION is set only around saveProgress(true), so the save sees it; play then
			// goes on as a normal down for the new offence.
			stadium.turnover();
			stadium.gameStep = GameStep.INTERCEPTION;
			stadium.saveProgress( true );
			stadium.gameStep = GameStep.PLAY;
			stadium.checkScrimmageLine();
			stadium.setTargetLine();
			// A quick game throws away the progress it just saved.
			if( GameController.gameMode == GameMode.QUICK_FIRE )
			{
				stadium.deleteProgress();
			}
		}
		else if( result == DownResultType.KICK_MISSED )
		{
			// The ball goes over at the line of scrimmage.
			stadium.turnover();
			stadium.completeCurrentDown( stadium.scrimmageLine );
		}
		else
		{
			// Tackled, out of bounds or an incomplete pass, which is dead where it was thrown.
			if( result == DownResultType.INCOMPLETE )
			{
				// With the scrimmage line at 30 m an incomplete pass ends at 30 m, a gain of 0.
				endLine = stadium.scrimmageLine;
			}
			stadium.calculateYard( endLine );
			// Tested before scrimmageLine moves to the end line.
			bool isFirstDown = stadium.isBeyongTargetLine( endLine );
			stadium.scrimmageLine = endLine;
			stadium.checkScrimmageLine();
			// A first down starts a new series; failing on fourth down gives the ball over where
			// the down ended; otherwise the down count rises, for example from 2 to 3.
			if( isFirstDown )
			{
				offence.firstDownCount++;
				stadium.completeCurrentDown( stadium.scrimmageLine );
			}
			else if( stadium.downCount == 4 )
			{
				stadium.turnover();
				stadium.completeCurrentDown( stadium.scrimmageLine );
			}
			else
			{
				stadium.downCount++;
			}
		}
	}

	/// <summary>
	/// Six points, then the try for the extra point from two yards out.
	/// </summary>
	private void touchdown( Stadium stadium )
	{
		score( stadium , 6 );
		stadium.gameStep = GameStep.EXTRA_POINT;
		// Down 1 with a new target line makes the try a single fresh down.
		stadium.downCount = 1;
		if( stadium.currentCtrlTeam.attackDirection == AttackDirection.FORWARD )
		{
			// The try starts two yards (1.8288 m) short of the end zone: the forward zone's near
			// edge minus 2 yards, or the back zone's far edge plus 2 yards.
			stadium.scrimmageLine = stadium.endZoneForward.yMin - MathHelper.yard2meter( 2 );
		}
		else
		{
			stadium.scrimmageLine = stadium.endZoneBack.yMax + MathHelper.yard2meter( 2 );
		}
		stadium.setTargetLine();
	}

	private void score( Stadium stadium , int points )
	{
		Team team = stadium.currentCtrlTeam;
		// onScore is called before the points are added.
		stadium.onScore();
		team.score += points;
		UIHeadVS.instance.updateScore( team.isUserTeam , points );
		// A score of 3 or more, a field goal or a touchdown, counts one goal for the user; a try
		// for 1 or 2 does not.
		if( team.isUserTeam && points >= 3 )
		{
			StatisticsSystem.onGoal( GameController.gameMode == GameMode.QUICK_FIRE , 1 );
		}
	}

	public override void execute( Stadium stadium , float deltaTime )
	{
		switch( phase )
		{
		case Phase.END_DOWN:
			Vector2 pos;
			bool isDown;
			bool isUp;
			// Besides the button flag, any release of touch or mouse continues once the screen's
			// button is shown.
			MyButton.getPointer( out pos , out isDown , out isUp );
			if( stadium.isButtonEndDown || ( isUp && stadium.uiEndDown.isButtonShow ) )
			{
				stadium.isButtonEndDown = false;
				afterEndDown( stadium );
			}
			break;
		case Phase.QUARTER:
			// Both flags are cleared so neither carries into the next break.
			if( stadium.isButttonNextQuarter || stadium.isButtonResume )
			{
				stadium.isButttonNextQuarter = false;
				stadium.isButtonResume = false;
				// The clock moves on before nextDown so the header shows the new quarter.
				stadium.clock.nextQuarter();
				nextDown( stadium );
			}
			break;
		case Phase.HALFTIME:
			if( stadium.isButtonSecondHalf )
			{
				stadium.isButtonSecondHalf = false;
				stadium.clock.nextQuarter();
				nextDown( stadium );
			}
			break;
		case Phase.GAME_OVER:
			UIGameOver uiGameOver = MonoInstance<UIGameOver>.instance;
			// Until the game-over screen exists no button is checked.
			if( uiGameOver == null )
			{
				break;
			}
			// Each click is cleared before acting so it is not taken again next frame.
			if( uiGameOver.btRestart.isClick )
			{
				uiGameOver.btRestart.isClick = false;
				stadium.restart();
			}
			else if( uiGameOver.btNext.isClick )
			{
				uiGameOver.btNext.isClick = false;
				toNextMatch( stadium );
			}
			else if( uiGameOver.btMenu.isClick )
			{
				uiGameOver.btMenu.isClick = false;
				StartUIConfig.startType = StartUIType.MAIN_MENU;
				stadium.stateMachine.changeState( StadiumToMainMenuState.getInstance() );
			}
			break;
		}
	}

	private void afterEndDown( Stadium stadium )
	{
		UIController uiController = MonoInstance<UIController>.instance;
		// The try after a touchdown is played even when the time is up.
		if( stadium.gameStep == GameStep.EXTRA_POINT || !stadium.clock.isQuarterOver() )
		{
			nextDown( stadium );
		}
		else if( stadium.clock.isMatchOver() )
		{
			// Order matters: match over is tested before halftime, and halftime before a plain
			// quarter break.
			phase = Phase.GAME_OVER;
			gameOver( stadium );
			// gameOver runs first so the screen shows the coins it has just computed.
			uiController.changeUI( MonoInstance<UIGameOverCreator>.instance , UIChangeType.FADE );
		}
		else if( stadium.clock.isHalfOver() )
		{
			phase = Phase.HALFTIME;
			// The side that received the opening kick-off kicks the second half; saved with the
			// break, so a match left here resumes with that kick-off.
			startKickOff( stadium , stadium.isUserFirstOffensive ? stadium.blueTeam : stadium.redTeam );
			saveChampionship( stadium );
			uiController.changeUI( stadium.uiHalftime , UIChangeType.FADE );
		}
		else
		{
			phase = Phase.QUARTER;
			uiController.changeUI( stadium.uiQuarter , UIChangeType.FADE );
		}
	}

	private void nextDown( Stadium stadium )
	{
		updateHead( stadium , false );
		// The user's offence picks a formation first; for the opponent's offence the computer
		// picks the play, and a kick-off goes straight to the snap.
		if( stadium.gameStep != GameStep.KICK && stadium.blueTeam.isOffensive )
		{
			stadium.stateMachine.changeState( StadiumSetFormationState.getInstance() );
			return;
		}
		if( stadium.gameStep != GameStep.KICK )
		{
			stadium.offensiveType = stadium.redTeam.decisionOffensiveType();
		}
		stadium.stateMachine.changeState( StadiumSnapState.getInstance() );
	}

	private void gameOver( Stadium stadium )
	{
		bool isQuickGame = GameController.gameMode == GameMode.QUICK_FIRE;
		Team user = stadium.blueTeam;
		Team opponent = stadium.redTeam;
		stadium.calculateMatchResult();
		// Example: a 21:14 win pays 21*5+200 = 305 coins and 21+50 = 71 fans; a Planish adds 100
		// and 30 instead, a loss 50 and 10.
		stadium.addCoins = user.score * 5;
		stadium.addFans = user.score;
		if( stadium.matchResult == MatchReulstType.Win )
		{
			stadium.addCoins += 200;
			stadium.addFans += 50;
			StatisticsSystem.onWinGame( isQuickGame );
		}
		else if( stadium.matchResult == MatchReulstType.Planish )
		{
			stadium.addCoins += 100;
			stadium.addFans += 30;
		}
		else
		{
			stadium.addCoins += 50;
			stadium.addFans += 10;
		}
		GameData.coins += stadium.addCoins;
		GameData.fans += stadium.addFans;
		StatisticsSystem.onGameOver( isQuickGame );
		StatisticsSystem.onGetCoins( stadium.addCoins );
		StatisticsSystem.onRunYardUpdate( isQuickGame , Mathf.RoundToInt( MathHelper.meter2yard( user.runMeters ) ) );
		StatisticsSystem.onPassYardUpdate( isQuickGame , Mathf.RoundToInt( MathHelper.meter2yard( user.passMeters ) ) );

		// The four lists grow together, one entry per finished match, so the same index describes
		// one game; the result is text such as "21:14".
		GameData.matchOpponentList.Add( ( int )GameController.userOpponetTeam );
		GameData.matchUserTeamList.Add( ( int )UserCenter.getTeamName() );
		GameData.matchSeasonList.Add( ChampionshipsController.season );
		GameData.matchResultList.Add( user.score + ":" + opponent.score );
		if( !isQuickGame )
		{
			ChampionshipsController.recordUserMatch( user.score , opponent.score );
			// A non-negative index means a season-end dialog to show; index 0 also records a
			// championship.
			int dialogIndex = ChampionshipsController.getSeasonEndDialogIndex();
			if( dialogIndex >= 0 )
			{
				UIGameOver.isShowDialog = true;
				UIGameOver.indexDialogDescribe = dialogIndex;
				if( dialogIndex == 0 )
				{
					StatisticsSystem.onGetChampion();
				}
			}
		}
		// A finished match leaves no progress to resume.
		stadium.deleteProgress();
		GameData.saveData();
		UIGameOver.state = UIGameOver.GameOverInfoState.INFO_FRAME_COINS;
	}

	/// <summary>
	/// Next in a championship: the versus screen of the user's next match, or the main menu when
	/// the user's season is over.
	/// </summary>
	private void toNextMatch( Stadium stadium )
	{
		ChampionshipsTeamData opponent = ChampionshipsController.getCurrentUserOpponent();
		// The main menu is the default; it becomes the versus screen only while the user still has
		// an opponent.
		StartUIConfig.startType = StartUIType.MAIN_MENU;
		if( opponent != null )
		{
			// Knockout mode once the group stage is over, group mode before.
			GameController.gameMode = ChampionshipsController.schedule.isGroupOver() ? GameMode.CHAMPIONSHIPS_KNOCK_OUT : GameMode.CHAMPIONSHIPS_GROUP;
			GameController.userOpponetTeam = opponent.name;
			StartUIConfig.startType = StartUIType.TEAM_VS;
		}
		stadium.stateMachine.changeState( StadiumToMainMenuState.getInstance() );
	}
}
