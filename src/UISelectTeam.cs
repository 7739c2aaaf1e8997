/*
 * Team picker: a scrolling list of team logos sets choosedTeam, the team-name image and the
 * player's kit material each time it stops. Dragging horizontally spins the player model. Update
 * waits for fake loading to end, then either handles the welcome or change-team dialog or the
 * confirm and back buttons. A first selection is saved at once. Changing an existing team needs
 * confirmation and restarts the championship. After every fourth kit change, unused assets are
 * unloaded on a later frame.
 */
using UnityEngine;

public class UISelectTeam : MonoInstance<UISelectTeam>,UIListEventBase,UIBase {
	/// <summary>
	/// STOP waits for a press inside relativeInputRect; HAND_HOLD turns each horizontal move into
	/// rotation until release.
	/// </summary>
	public enum RotateState{
		STOP,
		HAND_HOLD
	}

	public RotateState rotateState;
	/// <summary>
	/// Degrees per full screen width of drag: 100 px on a 1000 px screen is 0.1 × 2000 = 200
	/// degrees.
	/// </summary>
	public float rotateSpeed = 2000f;
	public MyButton btConfirm;
	public MyButton btBack;
	
	public Transform player;
	/// <summary>
	/// Given in 0..1 screen fractions, as tested by isInInputRect.
	/// </summary>
	public Rect relativeInputRect;
	/// <summary>
	/// Pointer position from the previous frame while held, seeded when HAND_HOLD is entered.
	/// </summary>
	private Vector2 prePos;
	
	public UIAlignList alignList;
	public Vector3 itemStandardPos;
	public GameObject ojItemTemplate;
	public GUITexture imgTeamName;

	public SkinnedMeshRenderer skinRender;
	/// <summary>
	/// Indexed by team index and loaded from Resources in onListEndMove.
	/// </summary>
	public string[] skinMatNames;

	public TeamName choosedTeam;
	
	public GameObject ojDialog;
	public GameObject ojIsChangeTeam;
	public GameObject ojWelcome;
	public MyButton btOk_Welcome;
	public MyText txtDialogDescribe_Welcome;
	
	public MyButton btOK_ChangeTeam;
	public MyButton btCancle_ChangeTeam;
	public MyText txtDialogDescribe_ChangeTeam;
	
	/// <summary>
	/// While true, Update handles only the dialog buttons and returns before any other input.
	/// </summary>
	public bool isShowDialog;
	
	private string strDescribe_Welcome = "Welcome to Fanatical Football!\nPick a team to begin!";
	private string strDescribe_ChangeTeam = "Your current Championship \nprogress will be canceled. \nAre you sure to \nchange your team?";
	
	/// <summary>
	/// Lets both Start and show call addTeams while the items are built only once.
	/// </summary>
	private bool hasAddTeams = false;

	// Use this for initialization
	void Start () {
		addTeams();
	}

	private void addTeams(){
		if(hasAddTeams){
			return;
		}
		// Registering makes the list call onListStartMove and onListEndMove on this object.
		alignList.registerEventListener(this);
		// Must match the Random.Range in show. TeamName values 0 to 15 each need a logo and
		// a skin material.
		for(int i=0;i<ChampionshipsController.TEAM_COUNT;i++){
			GameObject toAdd = Instantiate(ojItemTemplate) as GameObject;
			toAdd.transform.position = itemStandardPos;
			toAdd.guiTexture.texture = MonoInstance<TeamLogo>.instance.getLogo((TeamName)i);
			toAdd.GetComponent<UIHideSwitcher>().renderCamera = alignList.renderCamera;
			alignList.addItem(toAdd.GetComponent<UIAlignListItem>());
		}
		// Called once after every item has been added.
		alignList.postAddItems();
		hasAddTeams = true;
	}

    /// <summary>
    /// Time.time when the unload was scheduled; used to defer it to a later frame.
    /// </summary>
    private float time = 0f;
    private int countSwitchCloth = 0;
    private bool willClear = false;

	// Update is called once per frame
	void Update () {

		// Nothing on this screen runs until the fake loading period is over.
		if(!GameController.hasWaitFakeLoadingOver)
		{
            return;
        }

        // One-time teardown on the first frame after loading; clearing the flag keeps it from
        // repeating.
        if (GameController.isShowingFakeLoading)
		{
            GameController.isShowingFakeLoading = false;
            GameController.disableFakeLoading();
			GameController.disableFeatureScreen();
            MonoInstance<AudioController>.instance.playSound(AudioName.MENU);

            if (!GameController.hasEnterShowFullScreenSmall)
            {
                GameController.hasEnterShowFullScreenSmall = true;
                GameController.showFullScreenSmall();
            }
         }

		if(MonoInstance<UIController>.instance.isChangingUI){
			return;
		}

        // Escape first closes the small full-screen view and uses up that frame.
        if (Input.GetKeyDown(KeyCode.Escape) && GameController.isFullScreenSmallShowing())
        {
            GameController.hideFullScreenSmall();
            return;
        }

        if (isShowDialog)
		{
            if (btOk_Welcome.isClick)
            {
                btOk_Welcome.isClick = false;
                hideDialog();
            }

            // Commits the change: save the team and data, drop saved progress, start a new
            // championship, mark an existing championship UI as dirty, then go back.
            if (btOK_ChangeTeam.isClick)
            {
                btOK_ChangeTeam.isClick = false;
                hideDialog();
                UserCenter.setTeamName(choosedTeam);
                GameData.saveUserTeam();
                GameData.saveData();
                GameData.hasSavedProgress = false;
                ChampionshipsController.startNewChampionships();
                if (MonoInstance<UIChampionships>.instance != null)
                {
                    MonoInstance<UIChampionships>.instance.isDataDirt = true;
                }
                MonoInstance<UIController>.instance.backToPreUI();
            }

            if (btCancle_ChangeTeam.isClick)
            {
                btCancle_ChangeTeam.isClick = false;
                hideDialog();
            }

            return;
        }

        // Escape leaves only for a player who already has a team, so the first selection cannot be
        // skipped this way.
        if (GameData.hasSelectTeam)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                MonoInstance<UISelectTeamCreator>.instance.creator.willDestroy = true;
                MonoInstance<UIController>.instance.changeUI(MonoInstance<UISettingCreator>.instance,UIChangeType.FADE);
                return;
            }
        }

        // A first confirm commits and goes to the main menu; later confirms open the change-team
        // dialog only for a different team, and confirming the current team does nothing.
        if (btConfirm.isClick){
			btConfirm.isClick = false;
			if(!GameData.hasSelectTeam){
				GameData.hasSelectTeam = true;
				UserCenter.setTeamName(choosedTeam);
				MonoInstance<UISelectTeamCreator>.instance.creator.willDestroy = true;
				MonoInstance<UIController>.instance.changeUI(MonoInstance<UIMenuUIGetter>.instance.uiMainMenu,UIChangeType.FADE);
				GameData.saveUserTeam();
				GameData.saveHasSelectTeam();
				GameData.saveData();
			}else{
			    if(choosedTeam!=UserCenter.getTeamName()){
                    showDialog(false);
				}
			}
		}
		// Back is hidden during the first selection, so this only fires for returning players.
		if(btBack.isClick){
			btBack.isClick = false;
			MonoInstance<UISelectTeamCreator>.instance.creator.willDestroy = true;
			MonoInstance<UIController>.instance.changeUI(MonoInstance<UISettingCreator>.instance,UIChangeType.FADE);
		}
		switch(rotateState){
			case RotateState.STOP:
				// Android reads touch 0 and other platforms read mouse button 0.
				if(Application.platform == RuntimePlatform.Android){
					if(Input.touchCount>0){
						if(Input.GetTouch(0).phase == TouchPhase.Began){
							Vector2 touchPos = Input.GetTouch(0).position;
							if(isInInputRect(touchPos)){
								setState(RotateState.HAND_HOLD);
							}
						}
					}
				}else{
					if(Input.GetMouseButtonDown(0)){
						Vector2 touchPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
						if(isInInputRect(touchPos)){
							setState(RotateState.HAND_HOLD);
						}
					}
				}				
				break;
			case RotateState.HAND_HOLD:
				if(Application.platform == RuntimePlatform.Android){
					if(Input.touchCount>0){
						if(Input.GetTouch(0).phase == TouchPhase.Moved){
							Vector2 curPos = Input.GetTouch(0).position;
							// prePos is updated before rotating, so each frame applies only the
							// movement since the previous frame.
							Vector2 deltaPos = curPos-prePos;
							prePos = curPos;
							rotatePlayer(deltaPos.x/Screen.width);
						}else if(Input.GetTouch(0).phase == TouchPhase.Canceled||Input.GetTouch(0).phase == TouchPhase.Ended){
							setState(RotateState.STOP);
						}
					}
				}else{
					if(Input.GetMouseButton(0)){
						Vector2 curPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
						Vector2 deltaPos = curPos-prePos;
						prePos = curPos;
						rotatePlayer(deltaPos.x/Screen.width);
					}else if(Input.GetMouseButtonUp(0)){
						setState(RotateState.STOP);
					}
				}				
				break;
		}

        // Time.time does not change within a frame, so this waits until at least the frame after
        // onListEndMove scheduled the unload.
        if (willClear && Mathf.Abs(time - Time.time) > 0.001f)
        {
            willClear = false;
            Resources.UnloadUnusedAssets();
		}
	}
	
	private void setState(RotateState newState){
		// Re-entering the same state is ignored, so prePos is not reseeded mid-drag.
		if(rotateState == newState){
			return;
		}
		rotateState = newState;
		onStateEnter(newState);
	}

	private void onStateEnter(RotateState newState){
		switch(newState){
			case RotateState.STOP:
				break;
			case RotateState.HAND_HOLD:
				if(Application.platform == RuntimePlatform.Android){
					if(Input.touchCount>0){						
						// Seeding with the current pointer stops the first move from jumping by
						// the distance from an old position.
						prePos = Input.GetTouch(0).position;
					}
				}else{
					prePos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
				}				
				break;
		}
	}
	
	private void rotatePlayer(float deltaPos){
		// Only yaw changes: dragging right (positive delta) lowers the y angle, and x and z are
		// reset to 0.
		player.eulerAngles = new Vector3(0,player.eulerAngles.y-deltaPos*rotateSpeed,0);
	}

	public void show ()
	{
		GameController.hideFeatureView();
		gameObject.SetActiveRecursively(true);
		player.eulerAngles = new Vector3(0,180,0);
        addTeams();
		if(!GameData.hasSelectTeam){
			btBack.gameObject.active = false;
			// Random.Range with ints excludes the maximum, giving indices 0 to TEAM_COUNT-1.
			alignList.setItemToCenter(Random.Range(0,ChampionshipsController.TEAM_COUNT));
            showDialog(true);
        }else{
			// A returning player sees the list centered on the saved team.
			alignList.setItemToCenter((int)UserCenter.getTeamName());
            hideDialog();
            
        }
	}

    public void showDialog(bool isWelcome)
    {
        ojDialog.SetActiveRecursively(true);
        if (isWelcome)
        {
            // Activating ojDialog recursively turns on both panels, so only the panel not in use
            // is switched off here.
            ojIsChangeTeam.SetActiveRecursively(false);
            txtDialogDescribe_Welcome.setText(strDescribe_Welcome);
        }
        else
        {
            ojWelcome.SetActiveRecursively(false);
            txtDialogDescribe_ChangeTeam.setText(strDescribe_ChangeTeam);
        }
        isShowDialog = true;
        alignList.isIgnoreInput = true;
        // Input is blocked on the list, this screen's buttons and the coin header while the dialog
        // is open; hideDialog undoes each step.
        ignoreInput();
        UIHeadCoin.instance.ignoreInput();
    }

    public void hideDialog()
    {
        ojDialog.SetActiveRecursively(false);
        isShowDialog = false;
        alignList.isIgnoreInput = false;
        accepetInput();
        UIHeadCoin.instance.acceptInput();
    }
	
	public void hide ()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public bool isShowing ()
	{
		return gameObject.active;
	}
	
	public BackgroundType getBackgroundType ()
	{
		return BackgroundType.STADIUM;
	}
	
	public UIHeadType getHeadType ()
	{
		return UIHeadType.COIN;
	}
	
	public HeadTitleType getHeadTitleType ()
	{
		return HeadTitleType.SETTING;
	}
	
	public void enableButtons ()
	{
	}
	
	public void disableButtons ()
	{
	}

	public void ignoreInput(){
		btConfirm.isIgnoreInput = true;
		btBack.isIgnoreInput = true;
	}
	
	public void accepetInput(){
		btConfirm.isIgnoreInput = false;
		btBack.isIgnoreInput = false;
	}

	private bool isInInputRect(Vector2 touchPos){
		Vector2 touchPos0 = new Vector2(touchPos.x/Screen.width,touchPos.y/Screen.height);
		return MathHelper.isInRect(relativeInputRect,touchPos0);
	}

	public void onListEndMove (int index)
	{
		imgTeamName.texture = MonoInstance<TeamLogo>.instance.getName((TeamName)index);
		choosedTeam = (TeamName)index;
		// The name image shows at half alpha once the list stops; onListStartMove dims it to 0.1
		// while it moves.
		imgTeamName.color = new Color(imgTeamName.color.r,imgTeamName.color.g,imgTeamName.color.b,0.5f);

        // Each stop loads the kit material by name, which is why loads are counted for cleanup.
        skinRender.material = Resources.Load(skinMatNames[index]) as Material;

        countSwitchCloth++;

        // The counter starts at 0, so the fourth stop passes this test, resets it and schedules an
        // unload.
        if (countSwitchCloth > 3)
        {
            countSwitchCloth = 0;
            willClear = true;
            time = Time.time;
        }
	}
	
	public void onListStartMove ()
	{
		imgTeamName.color = new Color(imgTeamName.color.r,imgTeamName.color.g,imgTeamName.color.b,0.1f);
	}

	public void onListMoveChangeCenter (int preIndex, int curIndex)
	{
		
	}
}
