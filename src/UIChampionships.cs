/*
 * Drives the championship bracket screen. Each frame, Update polls button click flags: three
 * buttons slide the swiper between the A/B, Super Bowl and C/D views, and back, escape and next
 * mark the bracket creator for destruction and ask UIController to change screens. show starts a
 * new championship when none was started or the season is over, then calls updateState only while
 * isDataDirt is set. updateState copies the group, knockout and final pairings from
 * ChampionshipsController into the slot arrays. It then finds the slots of the user and the
 * current opponent, points the swiper at the user's side and pins the two flag textures onto those
 * slots.
 */
using UnityEngine;

public class UIChampionships : MonoInstance<UIChampionships>, UIBase {

	
	//------------------------ Designed Members 
	
	public UIChampionshipsTeam[] groupTeams;
	
	/// <summary>
	/// Filled in pairs: pair i of knockout8in4Pairs writes team1 to entry 2*i and team2 to entry
	/// 2*i+1.
	/// </summary>
	public UIChampionshipsTeam[] knockout8in4Teams;
	
	/// <summary>
	/// Same pairwise layout as knockout8in4Teams, fed from knockout4in2Pairs.
	/// </summary>
	public UIChampionshipsTeam[] knockout4in2Teams;

	/// <summary>
	/// Entry 0 holds the final's team1 and entry 1 its team2; updateState also indexes it by
	/// pairPositionType.
	/// </summary>
	public UIChampionshipsTeam[] superbowTeams;

	public MyButton btAB;
	
	public MyButton btSuperbowl;

	public MyButton btCD;

	public MyButton btBack;
	
	public MyButton btNext;

	public UIChampionshipsSwiper swiper;

	//Texture for the match result icon
	public Texture[] textureMatchResultList;
	
	/// <summary>
	/// setFlagToTeam moves this texture onto a slot and reparents it under that slot.
	/// </summary>
	public GUITexture imgUserTeamFlag;
	
	public GUITexture imgOpponentTeamFlag;
	//------------------------ Designed Members End
	
	
	
	//------------------------ Internal Members 
	[HideInInspector]
	public bool isDataDirt = true;
	//------------------------ Internal Members End
	
	void Update () {
	
		// Click flags are not cleared here, so a click made during a transition stays pending and
		// runs once the transition ends.
		if(MonoInstance<UIController>.instance.isChangingUI)
			return;
		
		if(Input.GetKeyDown(KeyCode.Escape)) {
		    			
			// Escape does the same as btBack.
			MonoInstance<UIChampionshipsCreator>.instance.creator.willDestroy = true;			
			MonoInstance<UIController>.instance.changeUI(MonoInstance<UIMenuUIGetter>.instance.uiMainMenu, UIChangeType.FADE);
			return;
				
		}
				
		// Each flag is cleared before acting, so one click triggers one move.
		if(btAB.isClick) {
			btAB.isClick = false;
			swiper.moveTo(UIChampionshipsSwiper.ShowPosType.LEFT);
		}
		
		if(btCD.isClick) {
			btCD.isClick = false;
			swiper.moveTo(UIChampionshipsSwiper.ShowPosType.RIGHT);
		}
		
		if(btSuperbowl.isClick) {
			btSuperbowl.isClick = false;
			swiper.moveTo(UIChampionshipsSwiper.ShowPosType.MIDDLE);
		}
		
		if(btBack.isClick) {
			btBack.isClick = false;
			
			MonoInstance<UIChampionshipsCreator>.instance.creator.willDestroy = true;			
			MonoInstance<UIController>.instance.changeUI(MonoInstance<UIMenuUIGetter>.instance.uiMainMenu, UIChangeType.FADE);			
			return;
		}
		
		
		if(btNext.isClick) {
			btNext.isClick = false;
			//if group over will startt knockout , else will continue group match			
			if(ChampionshipsController.schedule.isGroupOver()) {				
				GameController.gameMode = GameMode.CHAMPIONSHIPS_KNOCK_OUT;
			} else {
				GameController.gameMode = GameMode.CHAMPIONSHIPS_GROUP;
			}
			
			ChampionshipsTeamData opponet = ChampionshipsController.getCurrentUserOpponent();
			
			// A null opponent means the user has no current match, so a random opponent is picked
			// instead.
			if(opponet == null) {
				GameController.setRandomOpponet();
			} else {
				GameController.userOpponetTeam = opponet.name;
			}		
						
			MonoInstance<UIChampionshipsCreator>.instance.creator.willDestroy = true;
			// Returns right after the screen change, so later buttons are not handled in the same
			// frame.
			MonoInstance<UIController>.instance.changeUI(MonoInstance<UIMenuUIGetter>.instance.uiTeamVS, UIChangeType.FADE);
			return;
		}      
	
	}
	
	//when the swiper changed to show which match type, this method called
	public void onChangeSwiperPos(UIChampionshipsSwiper.ShowPosType posType) {
		// Disables the button for the view now shown and enables the other two; any other value
		// leaves all three unchanged.
		switch (posType) {
			
		case UIChampionshipsSwiper.ShowPosType.LEFT:
			btAB.setState(ButtonState.Disable);
			btSuperbowl.setState(ButtonState.Normal);
			btCD.setState(ButtonState.Normal);
			break;
		
		case UIChampionshipsSwiper.ShowPosType.MIDDLE:
			btAB.setState(ButtonState.Normal);
			btSuperbowl.setState(ButtonState.Disable);
			btCD.setState(ButtonState.Normal);
			break;
			
		case UIChampionshipsSwiper.ShowPosType.RIGHT:
			btAB.setState(ButtonState.Normal);
			btSuperbowl.setState(ButtonState.Normal);
			btCD.setState(ButtonState.Disable);
			break;
		}
		
		return;
	}
	
	//update the state of the championships to display the lastest status
	public void updateState() {		
		//update group
		for(int i = 0;i < 4; i++) {			
			for(int j = 0; j < 4; j++) {			
				// Group i, position j lands at i*4+j, e.g. i=2, j=3 gives entry 11, so groupTeams
				// needs at least 16 entries.
				groupTeams[i * 4 + j].setTeam(ChampionshipsController.groups[i].teamsData[j], ScheduleType.Group);				
			}	
		}
		
		//update knockout 8 in 4
		for(int i = 0;i < ChampionshipsController.knockout8in4Pairs.Length; i++) {
			knockout8in4Teams[2 * i].setTeam(ChampionshipsController.knockout8in4Pairs[i].team1, ScheduleType.Knockout_8_in_4);
			knockout8in4Teams[2 * i + 1].setTeam(ChampionshipsController.knockout8in4Pairs[i].team2, ScheduleType.Knockout_8_in_4);
		}
		
		//update knockout 4 in 2
		for(int i = 0;i < ChampionshipsController.knockout4in2Pairs.Length; i++) {
			knockout4in2Teams[2 * i].setTeam(ChampionshipsController.knockout4in2Pairs[i].team1, ScheduleType.Knockout_4_in_2);
			knockout4in2Teams[2 * i + 1].setTeam(ChampionshipsController.knockout4in2Pairs[i].team2, ScheduleType.Knockout_4_in_2);
		}
		
		//update superbowl
		superbowTeams[0].setTeam(ChampionshipsController.superbowlPair.team1, ScheduleType.SuperBowl);				
		superbowTeams[1].setTeam(ChampionshipsController.superbowlPair.team2, ScheduleType.SuperBowl);
		
		ChampionshipsTeamData userTeam = ChampionshipsController.allTeamsData[(int)UserCenter.getTeamName()];		
		// Enum values are cast to array indices, so team enums must match the order of
		// allTeamsData.
		ChampionshipsTeamData opponetTeam = ChampionshipsController.allTeamsData[(int)userTeam.getMatch(userTeam.getCurrentMatchIndex()).opponent];
		
		UIChampionshipsTeam userTeamRank = null;
		UIChampionshipsTeam opponetTeamRank = null;
		
				
		MatchData userMatch = userTeam.getMatch(userTeam.getCurrentMatchIndex());
		// Reads the opponent's match at the user's current match index, which assumes both teams
		// are at the same index.
		MatchData opponetMatch = opponetTeam.getMatch(userTeam.getCurrentMatchIndex());		
		
		switch(userTeam.getCurrentSchedule()) {
			//if current group stage	
			case ScheduleType.Group:
				// Group rank is 1-based, hence the -1: a group whose enum value is 1 with rank 2
				// gives 1*4+2-1 = 5.
				userTeamRank = groupTeams[(int)userTeam.getGroupType() * 4 + userTeam.getGroupRank() - 1];
				opponetTeamRank = groupTeams[(int)opponetTeam.getGroupType() * 4 + opponetTeam.getGroupRank() - 1];
				
				// Groups A and B sit on the left page and the rest on the right; the knockout
				// cases below follow the same split.
				if(userTeam.getGroupType() == GroupType.A || userTeam.getGroupType() == GroupType.B) {
					swiper.setTo(UIChampionshipsSwiper.ShowPosType.LEFT);
				} else {
					swiper.setTo(UIChampionshipsSwiper.ShowPosType.RIGHT);
				}
			
				break;
			
			case ScheduleType.Knockout_8_in_4:
				// For example, horizontal 1, vertical 0 and pair position 1 give 1*4+0*2+1 = 5.
				userTeamRank = knockout8in4Teams[(int)userMatch.horizontalType * 4 + 
					(int)userMatch.verticalType * 2 + (int)userMatch.pairPositionType];
				
				opponetTeamRank = knockout8in4Teams[(int)opponetMatch.horizontalType * 4 + 
					(int)opponetMatch.verticalType * 2 + (int)opponetMatch.pairPositionType];
				
				
				if(userTeam.getGroupType() == GroupType.A || userTeam.getGroupType() == GroupType.B) {
					swiper.setTo(UIChampionshipsSwiper.ShowPosType.LEFT);
				} else {
					swiper.setTo(UIChampionshipsSwiper.ShowPosType.RIGHT);
				}
				break;		
			
			case ScheduleType.Knockout_4_in_2:
				// For example, horizontal 1 and pair position 0 give 1*2+0 = 2.
				userTeamRank = knockout4in2Teams[(int)userMatch.horizontalType * 2 + (int)userMatch.pairPositionType];				
				opponetTeamRank = knockout4in2Teams[(int)opponetMatch.horizontalType * 2 + (int)opponetMatch.pairPositionType];
				
				if(userTeam.getGroupType() == GroupType.A || userTeam.getGroupType() == GroupType.B) {
					swiper.setTo(UIChampionshipsSwiper.ShowPosType.LEFT);
				} else {
					swiper.setTo(UIChampionshipsSwiper.ShowPosType.RIGHT);
				}
				break;
			
			case ScheduleType.SuperBowl:
				// The final has a single pair, so only the pair position picks the slot.
				userTeamRank = superbowTeams[(int)userMatch.pairPositionType];
				
				opponetTeamRank = superbowTeams[(int)opponetMatch.pairPositionType];
				
				swiper.setTo(UIChampionshipsSwiper.ShowPosType.MIDDLE);
				break;
		} 
		
		//set user team flag		
		setFlagToTeam(imgUserTeamFlag, userTeamRank);


		// The opponent flag is placed first and may then be hidden just below.
		setFlagToTeam(imgOpponentTeamFlag, opponetTeamRank);
			
		//if user has finish the match
		if(ChampionshipsController.getCurrentUserOpponent() == null) {
			// No current opponent means the user's matches are done, so only the user's flag stays
			// visible.
			imgOpponentTeamFlag.enabled = false;		
		}
		
	}
	
	private void setFlagToTeam(GUITexture flag, UIChampionshipsTeam team) {
		// Re-enabled here because updateState may have hidden the opponent flag on an earlier
		// refresh.
		flag.enabled = true;		
		Vector3 flagPos = team.imgBack.GetComponent<GUITextureScaler>().getCenterPos();
		flag.transform.position = new Vector3(flagPos.x, flagPos.y, 5.0f);		
		flag.pixelInset = getFlagPixelInset(team.imgBack);			
		// Parenting the flag to the slot keeps it with the slot as the swiper moves the bracket.
		flag.transform.parent = team.transform;
	}
	
	private Rect getFlagPixelInset(GUITexture backImg) {
		
		// The flag copies the slot background's size, centred on its position: width 100 and
		// height 40 give a Rect at (-50, -20, 100, 40).
		float w = backImg.pixelInset.width;
		float h = backImg.pixelInset.height;
		
		float x = -w * 0.5f;
		float y = -h * 0.5f;
		
		return new Rect(x, y, w, h);		
	}
	
	
	//--------------------------- UIBase
    public void show() {
    	// Activates the screen and all its children before any slot is refreshed.
    	gameObject.SetActiveRecursively(true);
    	
		if(!GameData.hasStartChampionships) {
			GameData.hasStartChampionships = true;			
			ChampionshipsController.startNewChampionships();			
			isDataDirt = true;			
		} else if(ChampionshipsController.isSesonOver()) {			
			ChampionshipsController.startNewChampionships();			
			isDataDirt = true;			
		}
    		
		if(isDataDirt) {		
			updateState();				
			isDataDirt = false;			
		}	
		
		GameController.showFeatureView(FeatureViewPosType.MIDDLE);
	}
    
    public void hide() {
    	gameObject.SetActiveRecursively(false);
	}
    
    public bool isShowing() {
    	// Shows whether the screen is active; hide and show toggle this state.
    	return gameObject.active;
    }
    
    public BackgroundType getBackgroundType() {
    	return BackgroundType.STADIUM;
    }
    
    public UIHeadType getHeadType() {
    	return UIHeadType.COIN;
    }
    
    public HeadTitleType getHeadTitleType() {
    	return HeadTitleType.CHAMPIONSHIPS;
    }
    
    /// <summary>
    /// Both button hooks are empty, so the screen's buttons are never toggled through UIBase.
    /// </summary>
    public void enableButtons() {
    }
    
    public void disableButtons() {
    }
    //--------------------------- UIBase End
    
    void OnGUI() {
    }
}
