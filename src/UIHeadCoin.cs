/*
 * Header showing the coin count, a level bar, a store button and an ad button. Level is a
 * fractional value: the integer part is shown as "LV n+1" and the fraction as the width of
 * imgLevel. setLevle jumps to a level at once, while updateLevel animates from the previous target
 * to the new one. While the ad button is visible, its texture and state are refreshed once per
 * real second from ad readiness.
 */
using UnityEngine;

public class UIHeadCoin : UIHeadBase {
	
	public MyButton btMoreCoins;
	public GameObject[] ojTitles;
	
 	public HeadTitleType titleType;
 	public UIHeadType type = UIHeadType.COIN ;
	
	public MyText txtCoins;
	
	public GUITexture imgLevel;
	public MyText txtLevel;
	
	/// <summary>
	/// Levels per second that the animated bar advances.
	/// </summary>
	public float levelUpdateSpeed =0.3f;
	
	bool isUpdateLevel;
	float shownLevel;
	int currentLevelInt;
	float originLevelWidth;
	float originLevelHeight;
	float levelFrom;
	float levelTo;
	
	public GameObject ObjectButton;
	public MyButton btMovie;
	public GUITexture guiMovie;
	public Texture[] MovieTextures;
	
	private float TimeUpdate = 1.0f;
	private float LastUpdateTime = 0;
	
	
	public static UIHeadCoin instance;
	void Awake(){
		if(instance != null && GameController.isDebugLog){
			Debug.LogError("uiheadcoin should be singleton!");
		}
		instance = this;
	}
	
	void OnDestroy(){
		instance = null ;
	}
	
	bool isInit;
	/// <summary>
	/// Guarded, because show may run before Start and both call it.
	/// </summary>
	void init(){
		if(isInit){
			return ;
		}
		originLevelWidth = 113f*GlobalDefine.screenScale.x;
		originLevelHeight = 25f*GlobalDefine.screenScale.y;
		isInit = true;
	}
	void Start () {
		base.Start();
		init();
		setLevle(UserCenter.getLevel());
		updateCoins();
	}
	
	void Update () {
		if (ObjectButton.active)
		{
			// Uses real time, so the once-per-second check ignores the time scale.
			if (Time.realtimeSinceStartup - LastUpdateTime >= TimeUpdate)
			{
				LastUpdateTime = Time.realtimeSinceStartup;
				UpdateMovieState();
			}
		}
		base.Update();
		if(btMovie.isClick)
		{
			btMovie.isClick = false;
			GameController.PlayUnityAds();
		}
		
		if(btMoreCoins.isClick){
			btMoreCoins.isClick = false;
			// If the store is already open it swipes to its right position; otherwise the store is
			// opened on MORE_COINS with a fade.
			if(MonoInstance<UIStoreSwiper>.instance != null && MonoInstance<UIStoreSwiper>.instance.isShowing()){
				MonoInstance<UIStoreSwiper>.instance.moveTo(UIStoreSwiper.ShowPosType.RIGHT);
			}else{
				UIStoreSwiper.storeType = StoreType.MORE_COINS;
				MonoInstance<UIController>.instance.changeUI(MonoInstance<UIStoreCreator>.instance, UIChangeType.FADE);
			}
		}
		
		if(isUpdateLevel){
			// Going from 1.8 to 2.4 at 0.3 per second takes 2 s. The label changes to LV 3 when
			// shownLevel crosses 2, and the last step is clamped to levelTo.
			if(shownLevel  >= levelTo){
				shownLevel = levelTo;
				isUpdateLevel = false;
			}else{
				shownLevel += Time.deltaTime*levelUpdateSpeed;
			}
			if(currentLevelInt != (int)shownLevel){
				currentLevelInt = (int)shownLevel;
				txtLevel.setText("LV " + (currentLevelInt + 1));
			}
			
			// The bar shows the fractional part: at 2.4 it is 0.4 of originLevelWidth.
			imgLevel.pixelInset =new Rect(0, 0,originLevelWidth * (shownLevel -  currentLevelInt),originLevelHeight);
		}
	}
	public override void show() {
		base.show();
		init();
		// base.show has just activated all children; this keeps only the title whose index equals
		// titleType's enum value.
		for(int i=0;i<ojTitles.Length;i++){
			if(titleType != (HeadTitleType)i){
				ojTitles[i].active = false;
			}
		}
		// The ad button is hidden when ads are off, on the GAME_NAME title, and on SETTING before
		// a team is selected.
		if (GameController.CanShowAdsVersion())
		{
			switch(titleType)
			{
				case HeadTitleType.ACHIEVEMENTS:
				break;
				case HeadTitleType.CHAMPIONSHIPS:
				break;
				case HeadTitleType.GAME_NAME:
					ObjectButton.SetActiveRecursively(false);
				break;
				case HeadTitleType.QUICK_FIRE:
				break;
				case HeadTitleType.SETTING:
					GameData.readHasSelectTeam();
					if(!GameData.hasSelectTeam)
						ObjectButton.SetActiveRecursively(false);
				break;
				case HeadTitleType.STATS:
				break;
				case HeadTitleType.STORE:
				break;
			}
		}
		else
			ObjectButton.SetActiveRecursively(false);
	}
	
	
	void UpdateMovieState()
	{
		if (GameController.IsUnityAdsReady())
		{
			guiMovie.texture = MovieTextures[0];
			btMovie.setState(ButtonState.Normal);
		}
		else
		{
			guiMovie.texture = MovieTextures[1];
			btMovie.setState(ButtonState.Disable);
		}
	}
	
	public override void enableButtons(){
		btMoreCoins.setState(ButtonState.Normal);
		if (GameController.IsUnityAdsReady())
			btMovie.setState(ButtonState.Normal);
		else
			btMovie.setState(ButtonState.Disable);
	}
	public override void disableButtons(){
		btMoreCoins.setState(ButtonState.Disable);
		btMovie.setState(ButtonState.Disable);
	}
	
	public  void ignoreInput(){
		btMoreCoins.isIgnoreInput = true ;
	}
	
	public void acceptInput(){
		btMoreCoins.isIgnoreInput = false ;
	}
	
	public void updateCoins(){
		txtCoins.setText(GameData.coins.ToString());
	}
	
	/// <summary>
	/// Stops any animation and records levelTo, so the next updateLevel starts from this level.
	/// </summary>
	public void setLevle(float level){
		isUpdateLevel = false;
		currentLevelInt = (int)level;
		imgLevel.pixelInset =new Rect(0, 0,originLevelWidth * (level -  currentLevelInt),originLevelHeight);
		txtLevel.setText("LV " + (currentLevelInt + 1));
		levelTo = level;
	}
	
	/// <summary>
	/// After setLevle(1.8), updateLevel(2.4) animates from 1.8 to 2.4.
	/// </summary>
	public void updateLevel(float _levelTo){
		isUpdateLevel = true;
		levelFrom = levelTo;
		currentLevelInt = (int)levelFrom;
		shownLevel = levelFrom;
		levelTo = _levelTo;

	}
}
