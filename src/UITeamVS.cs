/*
 * Drives the pre-match screen that pairs the user's team with an opponent. In quick-fire mode it
 * also lets the player pick the opponent from a scrolling logo list and choose a match length.
 * show() fills the logos and branches on GameController.gameMode. The list then reports back
 * through the UIListEventBase callbacks, which store the chosen team in
 * GameController.userOpponetTeam and move the power marker. Update polls the buttons each frame,
 * and Play copies the chosen minutes into GameController.totalMatchMinute before loading scene 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITeamVS : MonoBehaviour,UIListEventBase,UIBase
{
    public MyButton btBack;
    public MyButton btPlay;

    public UIAlignList alignList;
    public Vector3 itemStandardPos;
    public GameObject prefabItem;//代表UIAlignListItem的预设件
   
    public GUITexture imgUserTeamLogo;
    public GUITexture imgOpponetTeamLogo;
    public GameObject ojUpDown;
    public GUITexture[] imgUpDown;

    public GameObject ojTimer;
    public MyButton btAddTime;
    public MyButton btReduceTime;
    public GUITexture imgTime;
	public Texture[] textureTimeList;//显示的时间列表
	public float[] timeList;//实际对应的比赛时间列表
	public GUITexture imgTitle;

    public UIMainMenu uiMainMenu;

	/// <summary>
	/// Index into both timeList and textureTimeList, so the two arrays must be the same length; it
	/// is only reset in show() for championship mode, so a quick-fire choice carries over between
	/// visits.
	/// </summary>
	private int timeIndex;//当前的时间

    /// <summary>
    /// Entry i matches item i in alignList, so the list callbacks can map their index straight to a
    /// team.
    /// </summary>
    private List<TeamName> opponentList = new List<TeamName>();

    public GameObject ojPower;//显示球队战力信息
    public Transform transPowerIndex;
    /// <summary>
    /// Fifteen x positions, one per opponent list index, that onListEndMove uses to place the power
    /// marker; the values rise and then fall, so the marker follows a curve.
    /// </summary>
    private static float[] indexXposList = new float[] {88.875f/100,89.625f/100,90.25f/100,90.625f/100,91f/100,91.25f/100,91.5f/100,91.625f/100,91.625f/100,91.5f/100,91.25f/100,91f/100,90.625f/100,90.25f/100,89.625f/100};
    /// <summary>
    /// Bounds of the marker's y range; index 0 sits at indexYpos_max, and each later index steps
    /// down by a fifteenth of the span.
    /// </summary>
    private static float indexYpos_min = 0.335416675f;
    private static float indexYpos_max = 0.6479167f;
    public Vector2 targetIndexPos;
    
	
	void Start ()
    {
	
	}
	

	void Update ()
    {
        // All input is ignored while UIController is running a transition.
        if (MonoInstance<UIController>.instance.isChangingUI)
        {
            return;
        }

        // Escape and Back lead to the same screen: the main menu in quick-fire mode, otherwise the
        // championship creator.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameController.gameMode == GameMode.QUICK_FIRE)
            {
                MonoInstance<UIController>.instance.changeUI(uiMainMenu, UIChangeType.FADE);
            }
            else
            {
                MonoInstance<UIController>.instance.changeUI(MonoInstance<UIChampionshipsCreator>.instance, UIChangeType.FADE);
            }
            return;
        }

        if (btBack.isClick)
        {
            btBack.isClick = false;
            if (GameController.gameMode == GameMode.QUICK_FIRE)
            {
                MonoInstance<UIController>.instance.changeUI(uiMainMenu, UIChangeType.FADE);
            }
            else
            {
                MonoInstance<UIController>.instance.changeUI(MonoInstance<UIChampionshipsCreator>.instance, UIChangeType.FADE);
            }
            return;
        }
        if (btPlay.isClick)
        {
            btPlay.isClick = false;

            // Stores the minutes for the current choice, for example timeList[1] when timeIndex is
            // 1, then fades to scene 1.
            GameController.totalMatchMinute = timeList[timeIndex];
            MonoInstance<UIController>.instance.fadeToNextScene(1);
			Debug.Log ("GameController.totalMatchMinute:" + GameController.totalMatchMinute);
        }
        if (btAddTime.isClick)
        {
            btAddTime.isClick = false;

            // Clamped at the last entry, so extra clicks do nothing; the shown texture changes
            // only when the index moves.
            if (timeIndex < timeList.Length - 1)
            {
                timeIndex += 1;
                imgTime.texture = textureTimeList[timeIndex];
            }
        }

        if (btReduceTime.isClick)
        {
            btReduceTime.isClick = false;

            if (timeIndex > 0)
            {
                timeIndex -= 1;
                imgTime.texture = textureTimeList[timeIndex];
            }
        }
	}
    /// <summary>
    /// In quick-fire mode the opponent list is built once and reused, and it is rebuilt only when
    /// empty or when it holds the user's current team. Team values 15 down to 0 are added, skipping
    /// the user's own team, which gives 15 entries to match indexXposList. In championship mode the
    /// opponent is fixed, so the list and arrows are hidden and only that team's logo is shown.
    /// </summary>
    private void showOpponent(bool isQuickFire) {
        if (isQuickFire) {
            imgOpponetTeamLogo.gameObject.active = false;

            bool isNeedRefresh = false;
            for (int i = 0; i < opponentList.Count; i++)
            {
                if (opponentList[i] == UserCenter.getTeamName())
                {
                    isNeedRefresh = true;
                    break;
                }
            }
            
            if(isNeedRefresh || opponentList.Count == 0)
            {
                if(opponentList.Count != 0)
                {
                    // Old items are cleared together with opponentList so list indices stay
                    // aligned with teams.
                    alignList.clearItems();
                    opponentList.Clear();
                }
                
                for(int i = 15;i >= 0;i--)
                {
                    if(UserCenter.getTeamName() != (TeamName)i)
                    {
                        opponentList.Add((TeamName)i);
                    }
                }
                
                alignList.registerEventListener(this);

                for (int i = 0; i < opponentList.Count; i++)
                {
                    // Each item starts at itemStandardPos, shows its team logo and renders with
                    // the list's camera; postAddItems runs once after all adds.
                    GameObject item = Instantiate(prefabItem)as GameObject;
                    item.transform.position = itemStandardPos;
                    item.guiTexture.texture = MonoInstance<TeamLogo>.instance.getLogo(opponentList[i]);
                    item.GetComponent<UIHideSwitcher>().renderCamera = alignList.renderCamera ;
                    alignList.addItem(item.GetComponent<UIAlignListItem>());
                }
                alignList.postAddItems();
            }
            // A random opponent is centred on every show, even when the list is reused.
            alignList.setItemToCenter(Random.Range(0,opponentList.Count));
        }
        else {
            alignList.gameObject.SetActiveRecursively(false);
            ojUpDown.SetActiveRecursively(false);
            imgOpponetTeamLogo.texture = MonoInstance<TeamLogo>.instance.getLogo(GameController.userOpponetTeam);
        }
    }
    /// <summary>
    /// Logos are set first; in championship mode the power panel, timer and title are hidden and
    /// the time is reset so Play uses timeList[0].
    /// </summary>
    public void show()
    {
        gameObject.SetActiveRecursively(true);
        imgUserTeamLogo.texture = MonoInstance<TeamLogo>.instance.getLogo(UserCenter.getTeamName());

        showOpponent(GameController.gameMode == GameMode.QUICK_FIRE);
        
        if (GameController.gameMode != GameMode.QUICK_FIRE)
        {
			ojPower.SetActiveRecursively(false);
			ojTimer.SetActiveRecursively(false);
			imgTitle.gameObject.active = false;
            timeIndex = 0;
            imgTime.texture = textureTimeList[timeIndex];
        }

        GameController.showFeatureView(FeatureViewPosType.MIDDLE);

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
        if (GameController.gameMode == GameMode.QUICK_FIRE)
        {
            return HeadTitleType.QUICK_FIRE;
        }
        else
        {
            return HeadTitleType.CHAMPIONSHIPS;
        }
    }
    public void enableButtons()
    {
       
    }
    public void disableButtons()
    {
        
    }

    
    /// <summary>
    /// Called when scrolling stops on an item: stores that team as the opponent, restores the
    /// arrows to half alpha and moves the power marker. Example: index 0 gives x 0.88875 and y
    /// indexYpos_max; index 14 gives x 0.89625 and y about 0.356, the minimum plus one fifteenth of
    /// the span.
    /// </summary>
    public void onListEndMove(int index)
    {
        GameController.userOpponetTeam = opponentList[index];
        for (int i = 0; i < imgUpDown.Length; i += 1)
        {
            imgUpDown[i].color = MathHelper.setAlpha(imgUpDown[i].color, 0.5f);
        }
        targetIndexPos = new Vector2(indexXposList[index],(indexYpos_max - indexYpos_min)/15 * (14 - index + 1) + indexYpos_min);
        transPowerIndex.position = new Vector3(targetIndexPos.x,targetIndexPos.y,transPowerIndex.position.z);

        Debug.Log(index);
    }
    /// <summary>
    /// The arrows fade to alpha 0.1 while the list moves, and onListEndMove brings them back to
    /// 0.5.
    /// </summary>
    public void onListStartMove()
    {
        for (int i = 0; i < imgUpDown.Length; i += 1)
        {
            imgUpDown[i].color = MathHelper.setAlpha(imgUpDown[i].color, 0.1f);
        }
    }
    public void onListMoveChangeCenter(int preIndex, int curIndex)
    {
      
    }
}
