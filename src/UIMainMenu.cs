/*
 * Runs the main menu: a scrolling item list whose centered entry is chosen from the current game
 * mode, and buttons that open other screens or start modes. Each frame it polls the buttons and
 * hands screen changes to UIController.instance, skipping frames while a change is in progress.
 * The list reports its movement back through the UIListEventBase callbacks, which raise or lower
 * the alpha of the flag and arrow images.
 */
using UnityEngine;

public class UIMainMenu : MonoBehaviour,UIListEventBase,UIBase{

	public UIChampionships uiChampionsships;
	public UITeamVS uiTeamVS;
	public UISetting uiSetting;
	public UIStore     uiStore;
	public UIStoreSwiper uiStoreSwiper;
	public UIStatistics  uiStatistics;
	public UIUpgrade     uiUpgrade;
	public UIAchievements uiAchievements;

	public MyButton btQuickFire;
	public MyButton btSetting;
	public MyButton btStore;
	public MyButton btStatistics;
	public MyButton btAchievements;
	public MyButton btChampionships;
	public MyButton btTurtorial;
	public MyButton btMoreGames;

	public GUITexture[] imgFlags;
	public GUITexture[] imgLefRight;
	public UIAlignList alignList;

    public GameObject oj;

	void Awake () {
		// Registering in Awake means the listener is set before Start centers the list.
		alignList.registerEventListener(this);
	}

	void Start () {

		// Both championship modes center item 3, tutorial centers item 2, and every other mode
		// centers item 4.
		if(GameController.gameMode == GameMode.CHAMPIONSHIPS_GROUP || GameController.gameMode == GameMode.CHAMPIONSHIPS_KNOCK_OUT){
			alignList.setItemToCenter(3);
		}else if(GameController.gameMode == GameMode.TUTORIAL){
			alignList.setItemToCenter(2);
		}else {
			alignList.setItemToCenter(4);
		}
		if(GameController.isDebugLog)
			Debug.Log("ui main menu start");

        oj = (GameObject)Resources.Load("UIMainMenu");

	}

	
	void Update () {
		// Input is ignored while a transition runs, so a click cannot start a second screen change
		// on top of it.
		if(UIController.instance.isChangingUI)
			return;
		
		if(Input.GetKeyDown(KeyCode.Escape)){

			Debug.LogWarning("BillingManager.instance.closeBilling();");
            // Billing is closed and data saved before Application.Quit.
            BillingManager.instance.closeBilling();

            GameController.quitGame();

	        GameData.saveAllData();
	        Application.Quit();
	        return;
        }
		
		if(btQuickFire.isClick){
			// Each click flag is cleared before acting on it, so one click triggers its action
			// only once.
			btQuickFire.isClick = false;
            // The mode is set before changing UI so the team screen sees QUICK_FIRE.
            GameController.gameMode = GameMode.QUICK_FIRE;
            UIController.instance.changeUI(uiTeamVS, UIChangeType.FADE);
		}
		if(btSetting.isClick){
			btSetting.isClick = false;
			UIController.instance.changeUI(UISettingCreator.instance, UIChangeType.FADE);
		}
		if(btStore.isClick){
			btStore.isClick = false;
			// The static store type is set before the store screen is created, so it opens on the
			// upgrade section.
			UIStoreSwiper.storeType = StoreType.UPGRADE;
			UIController.instance.changeUI(UIStoreCreator.instance, UIChangeType.FADE);
		}
		if(btStatistics.isClick){
			btStatistics.isClick = false;
			UIController.instance.changeUI(UIStatisticsCreator.instance, UIChangeType.FADE);

		}
		if(btChampionships.isClick){
			btChampionships.isClick = false;
			UIController.instance.changeUI(UIChampionshipsCreator.instance, UIChangeType.FADE);
		}
		if(btAchievements.isClick){
			btAchievements.isClick = false;
			UIController.instance.changeUI(UIAchievementsCreator.instance, UIChangeType.FADE);
		}
		if(btTurtorial.isClick){
			btTurtorial.isClick = false;
			// Both the tutorial flag and the game mode are set before fading to scene index 1.
			GameData.isInTutorial = true;
			GameController.gameMode = GameMode.TUTORIAL;
			UIController.instance.fadeToNextScene(1);
		}
		if(btMoreGames.isClick){
			btMoreGames.isClick = false;
			GameController.showMoreGames();
		}


	}

	public void show(){
		gameObject.SetActiveRecursively(true);
		GameController.hideFeatureView();
	}
	public void hide(){
		gameObject.SetActiveRecursively(false);
	}
	public bool isShowing(){
		return gameObject.active;
	}
	public BackgroundType getBackgroundType(){
		return BackgroundType.STADIUM;
	}
	public UIHeadType getHeadType(){
		return UIHeadType.COIN;
	}
	public HeadTitleType getHeadTitleType(){
		return HeadTitleType.GAME_NAME;
	}
	public void enableButtons(){
		
	}
	public void disableButtons(){
		
	}

	/// <summary>
	/// The centered flag gets alpha 0.5 and all others 0.25, and the arrow images return to 0.5
	/// from the 0.1 set when the move began.
	/// </summary>
	public void onListEndMove(int index){
		for(int i = 0; i < imgFlags.Length; i++){
			if(i == index){
				imgFlags[i].color = MathHelper.setAlpha(imgFlags[i].color, 0.5f);
			}else{
				imgFlags[i].color = MathHelper.setAlpha(imgFlags[i].color, 0.25f);
			}
		}
		for(int i = 0; i < imgLefRight.Length; i++){
				imgLefRight[i].color = MathHelper.setAlpha(imgLefRight[i].color, 0.5f);
		}
	}
	public void onListStartMove(){
		for(int i = 0; i < imgLefRight.Length; i++){
				imgLefRight[i].color = MathHelper.setAlpha(imgLefRight[i].color, 0.1f);
		}
	}
	public void onListMoveChangeCenter(int preIndex, int curIndex){
		// Only the old and new center flags are updated, so both indexes must be valid positions
		// in imgFlags.
		imgFlags[preIndex].color = MathHelper.setAlpha(imgFlags[preIndex].color, 0.25f);
		imgFlags[curIndex].color = MathHelper.setAlpha(imgFlags[curIndex].color, 0.5f);
	}
}
