/*
 * Runs a match scene. Outside demo mode, Awake initializes global game data, builds a state
 * machine with a global state, creates the clock, picks the first UI panel, and registers the
 * stadium for UI change events. Start then either resumes a saved match or enters the opening
 * state through initState. To resume, it creates the teams, restores them with readProgress, and
 * parks the machine in the pause state with the state to return to. Field positions run along z in
 * meters: boundry and the end zones are Rects whose y axis is world z, and scrimmageLine and
 * targetLine are z values. The remaining methods move those lines, count downs, switch possession,
 * tally yards, and save or restore progress.
 */
using UnityEngine;

public class Stadium : MonoInstance<Stadium>, UIChangeEvenBase
{

	#region MemberVariables

	public const float TOTAL_YARD_DOWN = 50.0f;

    public StateMachine<Stadium> stateMachine;
    public Team redTeam;
    public Team blueTeam;
    public GameObject playerPrefab;
    public Rigidbody ball;
    /// <summary>
    /// z position of the line of scrimmage; targetLine is the z the offense must reach, and both
    /// are in meters.
    /// </summary>
    public float scrimmageLine;
    public float targetLine;
    public bool isGuessOver = false;
    public bool guessResult = false;

    /// <summary>
    /// Rect y spans world z: the field runs from -45.7 to 45.7, the back end zone covers
    /// -45.7..-36.6 and the forward end zone covers 36.6..45.7.
    /// </summary>
    public Rect boundry = new Rect( -18.3f , -45.7f , 36.6f , 91.4f );
    public Rect endZoneBack = new Rect( -18.3f , -45.7f , 36.6f , 9.1f );
    public Rect endZoneForward = new Rect( -18.3f , 36.6f , 36.6f , 9.1f );
	public Clock clock;

	public Team currentCtrlTeam;
	/// <summary>
	/// Starts at 1; turnover, completeCurrentDown and an interception save all reset it to 1.
	/// </summary>
	public int downCount = 1;
	public OffensiveType offensiveType;

    public GameStep gameStep;

    public float currentOffenseMeter;
    public int addCoins;
    public int addFans;
	public bool isUserFirstOffensive = true;

	#endregion MemberVariables

	#region MemberPanelVariables

    public UISnap uiSnap;
	public UIPlaying uiPlaying;
	public UIPause uiPause;
	public UIQuarter uiQuarter;
	public UIHalftime uiHalftime;
	public UIEndDown uiEndDown;
	public UIGuessCoinCreator uiGuessCoinCreator;
	public UIPrepareCreator uiPrepareCreator;
	public UISetFormation uiSetFormation;

	public bool isButtonPause = false;
	public bool isButtonResume = false;
	public bool isButtonRestart = false;
	public bool isButtonMainMenu = false;
	public bool isButtonEndDown = false;
	public bool isButtonDefense = false;
	public bool isButtonOffense = false;
	public bool isButtonSecondHalf = false;
	public bool isButttonNextQuarter = false;
	public bool isButtonSetFormation = false;
	public bool isButtonKick = false;
	
	public GUIText currentStateText;

	#endregion MemberPanelVariables

	public bool isGamePause;

	public MatchReulstType matchResult;
	public bool isUserFirstScore = false;

	public string turorialResourceName;

	public int repeatCount;

	
	public string[] clothMateiralNames;
//================Method================

	#region Instantiate&Dispose

	// Use this for initialization
	private void Awake() 
	{
		base.Awake();
		GameController.hasWaitFakeLoadingOver = true;
		// In demo mode all setup here is skipped, which leaves stateMachine and clock null; Update
		// and handleMessage check isDemo before touching the state machine.
		if( GameController.isDemo )
		{
		}
		else
		{
			GameController.init();
			GameData.init();
			TeamParameterFactory.init();

			stateMachine = new StateMachine<Stadium>( this );
			stateMachine.setGlobalState( GlobalStadiumState.getInstance() );
			clock = new Clock( GameController.totalMatchMinute );
			// A match left mid-down must not leave the next one's snap lined up already.
			StadiumSnapState.hasOnceDone = false;
			// QUICK_FIRE opens the prepare screen. A saved match that was not quit during the coin
			// toss opens no start panel, because Start resumes it into the pause panel. Every
			// other case opens the coin toss.
			if( GameController.gameMode == GameMode.QUICK_FIRE )
			{
				UIController.startUI = uiPrepareCreator;
			}
			else
			{
				if( GameData.hasSavedProgress && !GameData.isGuessCoinQuit )
				{
					UIController.startUI = null;
				}
				else
				{
					UIController.startUI = uiGuessCoinCreator;
					UIGuessCoin.reset();
				}
			}
			// The tutorial prefab is instantiated only when no Tutorial instance exists yet, which
			// avoids a duplicate.
			if( GameData.isInTutorial && MonoInstance<Tutorial>.instance == null )
			{
				GameObject.Instantiate( Resources.Load( turorialResourceName ) );
			}
			
			MonoInstance<UIController>.instance.registerEventListener( this );
            if( GameController.debug_isOnlyOneMode )
            {
                UserCenter.setTeamName( TeamName.Team09 );
            }
		}
	}

	/// <summary>
	/// Clears static factory and formation data so the next stadium load starts without this
	/// match's leftovers.
	/// </summary>
	private void OnDestroy()
	{
		base.OnDestroy();
		PlayerFactory.clear();
		RoleFactory.clear();

		FormationController.setStaticToNull();
	}

	#endregion Instantiate&Dispose

	#region Instance

    public static Stadium getInstance()
    {
		// A missing instance is only logged when debug logging is on; either way the possibly null
		// instance is returned.
		if( MonoInstance<Stadium>.instance == null && GameController.isDebugLog )
		{
			Debug.LogError( "forget instance Stadium" );
		}
        return MonoInstance<Stadium>.instance;
    }

	#endregion Instance

    // Use this for initialization
    private void Start()
    {
		if( GameController.isDemo )
		{
		}
		else
		{
			// The teams are built here only when resuming; every non-tutorial path still sets
			// isCreatePlayers.
			if( redTeam == null || blueTeam == null )
			{
				if( !GameData.isInTutorial )
				{
					// Resuming requires a mode other than QUICK_FIRE, saved progress, and a save
					// that did not come from quitting the coin toss.
					if( GameController.gameMode != GameMode.QUICK_FIRE && GameData.hasSavedProgress && !GameData.isGuessCoinQuit )
					{
						createTeams();
						readProgress();
						
						if( redTeam.isOffensive )
						{
							currentCtrlTeam = redTeam;
						}
						else
						{
							currentCtrlTeam = blueTeam;
						}
						// Only an AI offense chooses its play type here; a user offense is sent
						// back to the formation screen below.
						if( redTeam.isOffensive )
						{
							offensiveType = redTeam.decisionOffensiveType();
						}
						UIHeadVS.instance.updateTime( clock.getLeftTime() );
						UIHeadVS.instance.updateQuarter( clock );
						UIHeadVS.instance.updateAttack( currentCtrlTeam.isUserTeam );
						// A zero addition writes the scores readProgress restored to the panels.
						UIHeadVS.instance.updateScore( true , 0 );
						UIHeadVS.instance.updateScore( false , 0 );
						// Down display: the gap between the target and scrimmage lines, converted
						// from meters to yards and rounded.
						UIHeadVS.instance.updateDown( downCount , Mathf.RoundToInt( MathHelper.meter2yard( Mathf.Abs( targetLine - scrimmageLine ) ) ) );
						// The resumed match opens paused; setPreState names the state that leaving
						// the pause returns to, and lastUI names the matching panel.
						stateMachine.initState( StadiumPauseState.getInstance() );
						MonoInstance<AudioController>.instance.pauseSounds();
						StadiumSnapState.hasOnceDone = false;

						MonoInstance<UIController>.instance.initUI( uiPause , UIChangeType.NULL );
						MonoInstance<UIController>.instance.uiChangeType = UIChangeType.FADE;
						MonoInstance<UIController>.instance.curtain.texture = MonoInstance<UIController>.instance.originCurtainTexture;
						// A kick resumes into the snap state, a blue offense resumes into
						// formation setup, and a blue defence resumes into the snap state.
						if( gameStep == GameStep.KICK )
						{
							MonoInstance<UIController>.instance.lastUI = uiPlaying;
							stateMachine.setPreState( StadiumSnapState.getInstance() );
						}
						else
						{
							if( blueTeam.isOffensive )
							{
								MonoInstance<UIController>.instance.lastUI = uiSetFormation;
								stateMachine.setPreState( StadiumSetFormationState.getInstance() );
							}
							else
							{
								MonoInstance<UIController>.instance.lastUI = uiPlaying;
								stateMachine.setPreState( StadiumSnapState.getInstance() );
							}
						}
					}
					else
					{
						initState();
					}
				}
				GameController.isCreatePlayers = true;
			}
		}
    }

    public void deleteProgress()
    {
        GameData.hasSavedProgress = false;
    }

    /// <summary>
    /// On an interception, the current ball holder's z becomes the new scrimmage line, the target
    /// is recomputed from it, and the down is reset before saving. Lines are stored rounded to
    /// whole meters and yard totals are rounded to whole yards.
    /// </summary>
    public void saveProgress( bool isInterception )
    {
		if( isInterception )
        {
            scrimmageLine = currentCtrlTeam.ballHolder.transform.position.z;
            setTargetLine();
            downCount = 1;
		}
        GameData.hasSavedProgress = true;
		GameData.isGuessCoinQuit = false;

        GameData.currentTime = clock.getCurrentTime();
        GameData.userScore = blueTeam.score;
        GameData.opponentScore = redTeam.score;
        GameData.isUserOffensive = blueTeam.isOffensive;
        GameData.downCount = downCount;
        // Rounding can pull the lines together: for example, 12.6 and 13.2 both store as 13, which
        // readProgress then separates again.
        GameData.scrimmageLine = Mathf.RoundToInt( scrimmageLine );
        GameData.targetLine = Mathf.RoundToInt( targetLine );
        // An interception step is saved as PLAY, so a resumed match never restarts
        // mid-interception.
        if( gameStep == GameStep.INTERCEPTION )
        {
            GameData.currentGameStep = ( int )GameStep.PLAY;
        }
        else
        {
            GameData.currentGameStep = ( int )gameStep;
        }
        GameData.userRunYards = Mathf.RoundToInt( MathHelper.meter2yard( blueTeam.runMeters ) );
        GameData.userPassYards = Mathf.RoundToInt( MathHelper.meter2yard( blueTeam.passMeters ) );
        GameData.user1stCount = blueTeam.firstDownCount;
        GameData.userPerfectCount = blueTeam.perfectCount;
        GameData.opponentRunYards = Mathf.RoundToInt( MathHelper.meter2yard( redTeam.runMeters ) );
        GameData.opponentPassYards = Mathf.RoundToInt( MathHelper.meter2yard( redTeam.passMeters ) );
        GameData.opponent1stCount = redTeam.firstDownCount;
        GameData.opponentPerfectCount = redTeam.perfectCount;
		Debug.Log( "saveProgress" );
    }

    /// <summary>
    /// Inverse of saveProgress; it writes into the clock and both teams, so createTeams must run
    /// first. Yard totals come back as whole yards converted to meters.
    /// </summary>
    public void readProgress()
    {
        clock.setTime( GameData.currentTime );
        blueTeam.score = GameData.userScore;
        redTeam.score = GameData.opponentScore;
        blueTeam.isOffensive = GameData.isUserOffensive;
        redTeam.isOffensive = !GameData.isUserOffensive;
        downCount = GameData.downCount;
        scrimmageLine = GameData.scrimmageLine;
        targetLine = GameData.targetLine;
        // If rounding brought the lines within a yard, the scrimmage line is
        // moved back one yard behind the target for the saved offensive side.
        if( Mathf.Abs( targetLine - scrimmageLine ) < MathHelper.METERS_PER_YARD )
        {
            // Blue, the user team, always attacks FORWARD (toward +z), so "behind the target"
            // means a smaller z for the user and a larger z for the opponent.
            if( GameData.isUserOffensive )
            {
                scrimmageLine = targetLine - MathHelper.METERS_PER_YARD;
            }
            else
            {
                scrimmageLine = targetLine + MathHelper.METERS_PER_YARD;
            }
        }
        gameStep = ( GameStep )GameData.currentGameStep;
        blueTeam.runMeters = MathHelper.yard2meter( GameData.userRunYards );
        blueTeam.passMeters = MathHelper.yard2meter( GameData.userPassYards );
        blueTeam.firstDownCount = GameData.user1stCount;
        blueTeam.perfectCount = GameData.userPerfectCount;
        redTeam.runMeters = MathHelper.yard2meter( GameData.opponentRunYards );
        redTeam.passMeters = MathHelper.yard2meter( GameData.opponentPassYards );
        redTeam.firstDownCount = GameData.opponent1stCount;
        redTeam.perfectCount = GameData.opponentPerfectCount;
    }

    public void initState()
    {
        // QUICK_FIRE skips the coin toss and starts in the prepare state.
        if( GameController.gameMode == GameMode.QUICK_FIRE )
        {
            stateMachine.initState( StadiumPrepareState.getInstance() );// Setup begeni state machine
        }
        else
        {
            stateMachine.initState( StadiumGuessCoinState.getInstance() );
        }
    }

	// Update is called once per frame
	private void Update()
	{
		if( GameController.isDemo )
		{
		}
		else
		{
			// While a UI transition runs, the state machine is frozen, but GameItem.update and the
			// repeatCount copy still run every frame.
			if( !MonoInstance<UIController>.instance.isChangingUI )
			{
				stateMachine.update( Time.deltaTime );
			}
		}
        GameItem.update();
        repeatCount = FormationController.repeatCount;
	}

    public void pause()
    {
        // A timeScale of 0 stops all Time.deltaTime-driven motion; exitPause sets it back to 1.0,
        // not to any earlier value.
        Time.timeScale = 0.0f;
        redTeam.pause();
        blueTeam.pause();
        isGamePause = true;
	}

	public void exitPause()
	{
        Time.timeScale = 1.0f;
        redTeam.exitPause();
        blueTeam.exitPause();
        isGamePause = false;
	}

	public void restart()
	{
        // The start UI type is set before the state change, so the main menu state can see it.
        StartUIConfig.startType = StartUIType.TEAM_VS;
        stateMachine.changeState( StadiumToMainMenuState.getInstance() );
    }

    /// <summary>
    /// Reuses existing team objects and creates only the missing ones. Blue is always the user team
    /// attacking FORWARD, and red attacks BACK. isUserFirstOffensive chooses the first offense.
    /// SceneFlag.init runs last because it reads both teams' players.
    /// </summary>
    public void createTeams()
    {
        bool isUserTeamBlue = true;
        if( blueTeam == null )
        {
            blueTeam = createTeam( "BlueTeam" );
        }
        if( redTeam == null )
        {
            redTeam = createTeam( "RedTeam" );
        }

        blueTeam.teamName = UserCenter.getTeamName();
        blueTeam.stadium = this;
        blueTeam.opponent = redTeam;
        blueTeam.attackDirection = AttackDirection.FORWARD;
        blueTeam.isUserTeam = isUserTeamBlue;
        blueTeam.isOffensive = isUserFirstOffensive;
        blueTeam.playerPrefab = playerPrefab;


        redTeam.teamName = GameController.userOpponetTeam;
        redTeam.stadium = this;
        redTeam.opponent = blueTeam;
        redTeam.attackDirection = AttackDirection.BACK;
        redTeam.isUserTeam = !isUserTeamBlue;
        redTeam.isOffensive = !isUserFirstOffensive;
        redTeam.playerPrefab = playerPrefab;

        blueTeam.init();
        redTeam.init();
		MonoInstance<SceneFlag>.instance.init();
    }

    private Team createTeam( string name )
    {
        return new GameObject( name ).AddComponent<Team>();
    }

	public bool isInStadium( Vector3 pos )
	{
		return MathHelper.isInRect( boundry , pos );
	}

	public bool isInEndZone( Rect endZone , Vector3 pos )
	{
		return MathHelper.isInRect( endZone , pos );
	}

	/// <summary>
	/// A telegram goes to the state machine outside demo mode, and to the Tutorial as well while a
	/// tutorial runs; the Tutorial instance is assumed to exist then.
	/// </summary>
	public void handleMessage ( Telegram telegram)
	{
		if( GameController.isDemo )
		{
		}
		else
		{
        	stateMachine.handleMessage( telegram );
		}

		if( GameData.isInTutorial )
		{
			MonoInstance<Tutorial>.instance.handleMessage( telegram );
		}
	}

	/// <summary>
	/// Sets the next target after a first down, judged from the given line rather than the
	/// scrimmageLine field, and resets the down to 1. A forward offense past midfield (z &gt; 0)
	/// aims just inside the forward end zone at 36.7; otherwise it aims at midfield, z = 0. A BACK
	/// offense is mirrored and aims at -36.7 once it is past midfield on the negative side.
	/// </summary>
	public void completeCurrentDown( float currentScrimmageLine )
	{
		if( currentCtrlTeam.attackDirection == AttackDirection.FORWARD )
		{
			if( currentScrimmageLine > 0 )
			{
				targetLine = endZoneForward.yMin + 0.1f;
			}
			else
			{
				targetLine = 0;
			}
		}
		else
		{
			if( currentScrimmageLine > 0 )
			{
				targetLine = 0;
			}
			else
			{
				targetLine = endZoneBack.yMax - 0.1f;
			}
		}

        downCount = 1;
	}

    public void setCurrentStartScrimmageLine()
    {
        scrimmageLine = currentCtrlTeam.getStartScrimmageLine();
    }

	/// <summary>
	/// Same rule as completeCurrentDown, applied to scrimmageLine without touching downCount; for
	/// example, a forward offense at z = -10 gets target 0, and at z = 5 it gets 36.7.
	/// </summary>
	public void setTargetLine()
	{
		if( currentCtrlTeam.attackDirection == AttackDirection.FORWARD )
		{
			if( scrimmageLine > 0 )
			{
				targetLine = endZoneForward.yMin + 0.1f;
			}
			else
			{
				targetLine = 0;
			}
		}
		else
		{
			if( scrimmageLine > 0 )
			{
				targetLine = 0;
			}
			else
			{
				targetLine = endZoneBack.yMax - 0.1f;
			}
		}
	}
	
	public void calculateMatchResult()
	{
		if( blueTeam.score > redTeam.score )
		{
			matchResult = MatchReulstType.Win;
		}
		else if( blueTeam.score < redTeam.score )
		{
			matchResult = MatchReulstType.Lose;
		}
		else
		{
			// In a knockout championship a tie counts as a user win; elsewhere it is Planish.
			if( GameController.gameMode == GameMode.CHAMPIONSHIPS_KNOCK_OUT ) // finals
			{
				matchResult = MatchReulstType.Win;
			}
			else
			{
				matchResult = MatchReulstType.Planish;
			}
		}
	}

    /// <summary>
    /// Swaps offense flags and control to the opponent and resets the down; the scrimmage and
    /// target lines are left for the caller to set.
    /// </summary>
    public void turnover()
    {
        currentCtrlTeam.isOffensive = false;
        currentCtrlTeam.opponent.isOffensive = true;

        currentCtrlTeam = currentCtrlTeam.opponent;
        downCount = 1;
		UIHeadVS.instance.updateAttack( currentCtrlTeam.isUserTeam );
	}

	/// <summary>
	/// The check only holds while both scores are still 0, so this must run before the first
	/// scoring team's score is raised, or the first score is never recorded.
	/// </summary>
	public void onScore()
	{
		// the first score is user's team
		if( currentCtrlTeam.score == 0 && currentCtrlTeam.opponent.score == 0 )
		{
			if( currentCtrlTeam.isUserTeam )
			{
				isUserFirstScore = true;
			}
			else
			{
				isUserFirstScore = false;
			}
		}
	}

	/// <summary>
	/// Gain is measured from the team's downStartMeterLine and negated for a BACK offense; for
	/// example, a BACK team starting the down at z = 10 and stopped at 4 gains 6 meters. Only
	/// positive gains are added, to pass or run meters by offensiveType; losses are not subtracted.
	/// </summary>
	public void calculateYard( float currentMeterLine )
	{
		if( currentCtrlTeam.attackDirection == AttackDirection.FORWARD )
		{
			currentOffenseMeter = currentMeterLine - currentCtrlTeam.downStartMeterLine;
		}
		else
		{
			currentOffenseMeter = -( currentMeterLine - currentCtrlTeam.downStartMeterLine );
		}
		if( currentOffenseMeter > 0 )
		{
            if( offensiveType == OffensiveType.PASS )
			{
				currentCtrlTeam.passMeters += currentOffenseMeter;
			}
			else
			{
                currentCtrlTeam.runMeters += currentOffenseMeter;
			}
		}
	}
	
	/// <summary>
	/// Inclusive comparison: reaching targetLine exactly counts as beyond it in either direction.
	/// </summary>
	public bool isBeyongTargetLine( float currentMeterLine )
	{
		if( currentCtrlTeam.attackDirection == AttackDirection.FORWARD )
		{
			if( currentMeterLine >= targetLine )
			{
				return true;
			}
		}
		else
		{
			if( currentMeterLine <= targetLine )
			{
				return true;
			}
		}
		return false;
	}


	#region UIChangeEvenBase implementation

	/// <summary>
	/// Each UI transition phase is rebroadcast to the stadium as a message, which reaches the state
	/// machine through handleMessage.
	/// </summary>
	public void onChangeEnter()
	{
		MessageDispatcher.broadcastMessage( null , MessageSendTarget.STADIUM , MessageType.MSG_UI_CHANGE_ENTER );
	}

	public void onChangeHalf ()
	{
		MessageDispatcher.broadcastMessage( null , MessageSendTarget.STADIUM , MessageType.MSG_UI_CHANGE_HALF );
	}

	public void onChangeExit ()
	{
		MessageDispatcher.broadcastMessage( null , MessageSendTarget.STADIUM , MessageType.MSG_UI_CHANGE_EXIT );
	}

	#endregion

	public bool isEndDown()
	{
		if( stateMachine.isInState( StadiumEndDownState.getInstance() ) )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Keeps the scrimmage line at least one yard outside each end zone: at most 36.6 m minus a
	/// yard, and at least -36.6 m plus a yard.
	/// </summary>
	public void checkScrimmageLine()
	{
		if( scrimmageLine > endZoneForward.yMin - MathHelper.METERS_PER_YARD )
		{
			scrimmageLine = endZoneForward.yMin - MathHelper.METERS_PER_YARD;
		}
		else if( scrimmageLine < endZoneBack.yMax + MathHelper.METERS_PER_YARD )
		{
			scrimmageLine = endZoneBack.yMax + MathHelper.METERS_PER_YARD;
		}
	}
}
