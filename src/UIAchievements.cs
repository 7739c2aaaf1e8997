/// <summary>
/// Drives the achievements screen: each frame, unless a UI change is already running, Escape or the
/// back button marks the achievements creator for destruction and fades to the main menu. The
/// swiper reports list movement here, and when a move ends the matching page flag is highlighted.
/// </summary>
public class UIAchievements : MonoInstance<UIAchievements>, UIListEventBase, UIBase
{
	public MyButton btBack;
	
	public UIAchievementsSwiper swiper;
	public UnityEngine.GUITexture[] imgFlags;
	public UIAchievementsItem[] items;

	void Awake()
	{
		base.Awake();
		
		// Registering makes the swiper call onListEndMove and the other list callbacks on this
		// instance.
		swiper.registerEventListener(this);
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Ignoring input during a transition keeps a second changeUI from starting mid-fade.
		if(MonoInstance<UIController>.instance.isChangingUI)
			return;
			
		if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape) == true)
		{
			MonoInstance<UIAchievementsCreator>.instance.creator.willDestroy = true;
			MonoInstance<UIController>.instance.changeUI(MonoInstance<UIMenuUIGetter>.instance.uiMainMenu, UIChangeType.FADE);
			return;
		}
		
		if(btBack.isClick == true)
		{
			// Clearing the flag consumes the click so the next frame does not handle it again.
			btBack.isClick = false;
			
			MonoInstance<UIAchievementsCreator>.instance.creator.willDestroy = true;
			MonoInstance<UIController>.instance.changeUI(MonoInstance<UIMenuUIGetter>.instance.uiMainMenu, UIChangeType.FADE);
		}
	}
	
	
	
	public void show()
	{
		GameController.showFeatureView(FeatureViewPosType.RIGHT);
		
		gameObject.SetActiveRecursively(true);
		
		for(int i=0; i<items.Length; i++)
		{
			// Each item receives its own array index.
			items[i].setFace(i);
		}
	}
	
	public void hide()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public bool isShowing()
	{
		return gameObject.active;
	}
	
	public BackgroundType getBackgroundType()
	{
		return BackgroundType.STADIUM;
	}
	
	public UIHeadType getHeadType()
	{
		return UIHeadType.COIN;
	}
	
	public HeadTitleType getHeadTitleType()
	{
		return HeadTitleType.ACHIEVEMENTS;
	}
	
	public void enableButtons()
	{
	}
	
	public void disableButtons()
	{
	}
	
	
	
	public void onListEndMove(int index)
	{
		for(int i=0; i<imgFlags.Length; i++)
		{
			if(i == index)
			{
				// Only alpha changes and RGB is kept: with four flags and index 2, flag 2 gets 0.5
				// and the other three get 0.25.
				imgFlags[i].color = new UnityEngine.Color(imgFlags[i].color.r, imgFlags[i].color.g, imgFlags[i].color.b, 0.5f);
			}
			else
			{
				imgFlags[i].color = new UnityEngine.Color(imgFlags[i].color.r, imgFlags[i].color.g, imgFlags[i].color.b, 0.25f);
			}
		}
	}
	
	public void onListStartMove()
	{
	}
	
	public void onListMoveChangeCenter(int preIndex, int curIndex)
	{
	}
}
