/*
 * Game-over screen. On show it either opens a one-time rating panel or fills in the match result,
 * team stats and an upgrade badge, and it may open a leaving dialog that blocks its buttons.
 * Update then steps through a static state machine: it counts up the coins earned, waits, counts
 * up the fans earned, and finally updates the head's level, switching the counting sound at each
 * step. setState runs each state's entry action. hide forces the final values so the head is right
 * even if counting was cut short.
 */
using UnityEngine;

public class UIGameOver : MonoInstance<UIGameOver>,UIBase
{
    public UIRate5Star uiRating5Star;

    public enum GameOverInfoState
    {
        STOP,
        SHOW_FIVE_STAR,
        INFO_FRAME_COINS,
        INFO_WAIT,
        INFO_FRAME_FANS,
        HEAD_LEVEL
    }
    /// <summary>
    /// Static, so the counting stage survives the screen being hidden or recreated;
    /// setState(INFO_FRAME_COINS) starts the sequence.
    /// </summary>
    public static GameOverInfoState state;

    public MyButton btRestart, btMenu, btUpgrade, btNext;

    public GUITexture imgMatchResult;
    public Texture[] textureResultList;

    // Executive Summary
    public GUITexture imgLogo_user;
    public MyText txtScore_user, txtTotalYards_user, txtPassYards_user, txtRushYards_user, txt1stCount_user;
    public GUITexture imgLogo_opponent;
    public MyText txtScore_opponent, txtTotalYards_opponent, txtPassYards_opponent, txtRushYards_opponent, txt1stCount_opponent;

    public MyText txtInfo;

    //-------------
    //upgrade---
    //------------
    public GameObject ojUpgrade;
    public MyText txtUpgradeCount;

    //------------
    //show leave dialog
    //-------------
    public static bool isShowDialog = false;
    public GameObject ojDialog;
    public MyButton btOk;
    public MyText txtDialogDescribe;

    /// <summary>
    /// Indexed by indexDialogDescribe: 0 is the win text, and 1 to 4 are the exits at group stage,
    /// quarter final, semifinal and final.
    /// </summary>
    static string[] strDialogDescribe = {
	"Congratulations!\nYou are the winner \nof Fanatical Bowl!\nThe next season will \nbe more challenging.",
	"Sorry, your team has been\nkicked out from group stage.\nGood luck the next season!",
	"Sorry, your team has been\nkicked out from quarter final.\nGood luck the next season!",
	"Sorry, your team has been\nkicked out from semifinal.\nGood luck the next season!",
	"Sorry, your team has been\nkicked out from final.\nGood luck the next season!"};
    public static int indexDialogDescribe;

    /// <summary>
    /// Static and cleared after the first normal show, so later shows skip the full-screen call
    /// unless it is set true again.
    /// </summary>
    public static bool shouldShowAdss = true;

    private Regulator timeRegulator = new Regulator(1.0f);
    /// <summary>
    /// Amount shown during counting; reset to 0 when each counting state is entered.
    /// </summary>
    private float countedValue = 0; //用来计数
    private bool hasPlayedNumUpSound = false;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        // No input or counting is handled while UIController is running a transition.
        if (UIController.instance.isChangingUI)
        {
            return;
        }

        // While the dialog is open, only its OK button is handled; closing it gives input back to
        // this screen and to the head.
        if (isShowDialog)
        {
            if (btOk.isClick)
            {
                btOk.isClick = false;
                ojDialog.SetActiveRecursively(false);
                acceptInput();
                isShowDialog = false;
                UIHeadCoin.instance.acceptInput();
            }
            return;
        }

        if (btUpgrade.isClick)
        {
            btUpgrade.isClick = false;

            UIStoreSwiper.storeType = StoreType.UPGRADE;
            UIController.instance.changeUI(MonoInstance<UIStoreCreator>.instance, UIChangeType.FADE);
        }

        switch (state)
        {
            case GameOverInfoState.STOP:
                break;
            case GameOverInfoState.INFO_FRAME_COINS:
                if (!hasPlayedNumUpSound)
                {
                    hasPlayedNumUpSound = true;
                    AudioController.instance.playSound(AudioName.NUM_UP);
                }
                // Adds half the total per second, so counting takes about two seconds whatever the
                // amount. For example, 300 coins at 60 fps add 300 × 0.0167 × 0.5 ≈ 2.5 per frame.
                // A total of 0 or less moves straight to INFO_WAIT.
                if (countedValue < Stadium.getInstance().addCoins)
                {

                    countedValue += Stadium.getInstance().addCoins * Time.deltaTime * 0.5f;
                    txtInfo.setText("Your team get " + (int)countedValue + " coins");

                }
                else
                {
                    setState(GameOverInfoState.INFO_WAIT);

                    // The head's coin display is refreshed only when counting has finished.
                    UIHeadCoin.instance.updateCoins();

                    txtInfo.setText("Your team get " + Stadium.getInstance().addCoins + " coins");
                }
                break;
            case GameOverInfoState.INFO_WAIT:
                // Stays in this state until timeRegulator, reset on entry, reports ready.
                if (timeRegulator.isReady(Time.deltaTime))
                {
                    setState(GameOverInfoState.INFO_FRAME_FANS);
                }
                break;
            case GameOverInfoState.INFO_FRAME_FANS:
                if (countedValue < Stadium.getInstance().addFans)
                {

                    countedValue += Stadium.getInstance().addFans * Time.deltaTime * 0.5f;
                    txtInfo.setText("Your team get " + (int)countedValue + " fans");

                }
                else
                {
                    // The fans count takes the same two seconds. At the end the head shows the new
                    // level and the counting sound gives way to the skill-up sound.
                    UIHeadCoin.instance.updateLevel(UserCenter.getLevel());

                    setState(GameOverInfoState.STOP);
                    txtInfo.setText("Your team get " + Stadium.getInstance().addFans + " fans");
                    AudioController.instance.stopSound(AudioName.NUM_UP);
                    AudioController.instance.playSound(AudioName.SKILL_UP);

                }
                break;
            case GameOverInfoState.HEAD_LEVEL:
                break;
        }
    }

    /// <summary>
    /// Entering either counting state resets countedValue. INFO_WAIT also restarts the timer and
    /// stops the counting sound begun for coins, and INFO_FRAME_FANS starts that sound again.
    /// </summary>
    public void setState(GameOverInfoState newState)
    {
        state = newState;
        switch (state)
        {
            case GameOverInfoState.STOP:
                break;
            case GameOverInfoState.INFO_FRAME_COINS:
                countedValue = 0;
                break;
            case GameOverInfoState.INFO_WAIT:
                timeRegulator.reset();
                AudioController.instance.stopSound(AudioName.NUM_UP);
                break;
            case GameOverInfoState.INFO_FRAME_FANS:
                countedValue = 0;
                AudioController.instance.playSound(AudioName.NUM_UP);

                break;
            case GameOverInfoState.HEAD_LEVEL:
                break;
        }

    }

    public void ShowUI5Star()
    {
        // Deactivating the whole tree and then only the root keeps this component's Update running
        // while every child except the rating panel stays hidden.
        gameObject.SetActiveRecursively(false);
        gameObject.active = true;//仅将自己激活

        uiRating5Star.gameObject.SetActiveRecursively(true);
    }

    public void ShowNormal()
    {
        gameObject.SetActiveRecursively(true);
        uiRating5Star.gameObject.SetActiveRecursively(false);

        // MatchResult values index textureResultList directly.
        imgMatchResult.texture = textureResultList[(int)Stadium.getInstance().matchResult];

        // Quick fire hides the Next button; other modes hide Restart.
        if (GameController.gameMode == GameMode.QUICK_FIRE)
        {

            btNext.gameObject.active = false;
        }
        else
        {
            btRestart.gameObject.active = false;
        }

        updateDatas();
        updateUpgradeCount();


        imgLogo_user.texture = MonoInstance<TeamLogo>.instance.getLogo(UserCenter.getTeamName());
        imgLogo_opponent.texture = MonoInstance<TeamLogo>.instance.getLogo(GameController.userOpponetTeam);




        if (isShowDialog)
        {
            txtDialogDescribe.setText(strDialogDescribe[indexDialogDescribe]);

            disableButtons();
            ignoreInput();
            UIHeadCoin.instance.ignoreInput();
        }
        else
        {
            ojDialog.SetActiveRecursively(false);
        }

        // Lets the coin count play its start sound again on this show. If counting is already
        // over, the final fans line is shown instead.
        hasPlayedNumUpSound = false;
        if (state == GameOverInfoState.STOP)
        {
            txtInfo.setText("Your team get " + Stadium.getInstance().addFans + " fans");
        }

    }

    public void show()
    {
        // The rating flag is saved as false before the panel opens, so the panel replaces the
        // normal screen only once.
        if (GameData.ReadShouldShowRating())
        {
            GameData.SaveShouldShowRating(false);
            ShowUI5Star();
        }
        else
        {
            ShowNormal();
            if (shouldShowAdss)
            {
                GameController.showFullScreenSmall();
                shouldShowAdss = false;
            }
        }

        GameController.hideFeatureView();
    }

    public void hide()
    {
        gameObject.SetActiveRecursively(false);

        // Hiding jumps to the end of the sequence: counting stops, the final fans text is set, and
        // the head gets the current level and coins.
        setState(GameOverInfoState.STOP);
        txtInfo.setText("Your team get " + Stadium.getInstance().addFans + " fans");
        UIHeadCoin.instance.setLevle(UserCenter.getLevel());
        UIHeadCoin.instance.updateCoins();

        AudioController.instance.stopSound(AudioName.NUM_UP);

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

    /// <summary>
    /// Empty, so UIController's calls have no effect here; this screen blocks its buttons through
    /// ignoreInput instead.
    /// </summary>
    public void enableButtons()
    {
    }

    public void disableButtons()
    {
    }


    //--------------------
    //input----------
    //-----------------
    public void ignoreInput()
    {
        btRestart.isIgnoreInput = true;
        btMenu.isIgnoreInput = true;
        btUpgrade.isIgnoreInput = true;
        btNext.isIgnoreInput = true;
    }
    public void acceptInput()
    {
        btRestart.isIgnoreInput = false;
        btMenu.isIgnoreInput = false;
        btUpgrade.isIgnoreInput = false;
        btNext.isIgnoreInput = false;
    }

    //直接按字面意思刷新就可以啦
    private void updateDatas()
    {
        Team user = Stadium.getInstance().blueTeam;
        txtScore_user.setText(user.score.ToString());
        // Meters are converted to yards and rounded. The total is rounded from the unrounded sum,
        // so it can differ by one from the two parts shown: 10.4 + 10.4 yards show as 10 and 10
        // but a total of 21.
        txtPassYards_user.setText(Mathf.RoundToInt(MathHelper.meter2yard(user.passMeters)).ToString());
        txtRushYards_user.setText(Mathf.RoundToInt(MathHelper.meter2yard(user.runMeters)).ToString());
        txtTotalYards_user.setText(Mathf.RoundToInt(MathHelper.meter2yard(user.runMeters + user.passMeters)).ToString());
        txt1stCount_user.setText(user.firstDownCount.ToString());

        Team opponent = Stadium.getInstance().redTeam;
        txtScore_opponent.setText(opponent.score.ToString());
        txtPassYards_opponent.setText(Mathf.RoundToInt(MathHelper.meter2yard(opponent.passMeters)).ToString());
        txtRushYards_opponent.setText(Mathf.RoundToInt(MathHelper.meter2yard(opponent.runMeters)).ToString());
        txtTotalYards_opponent.setText(Mathf.RoundToInt(MathHelper.meter2yard(opponent.runMeters + opponent.passMeters)).ToString());
        txt1stCount_opponent.setText(opponent.firstDownCount.ToString());

    }

    //看看这次现有的coin可以升级多少技能
    private void updateUpgradeCount()
    {
        int count = 0;

        // Counts skills that the current coins can pay for and that are not fully upgraded; zero
        // hides the badge, otherwise the count is shown.
        for (int i = 0; i < UserCenter.SKILL_TYPE_COUNT; i++)
        {
            if (GameData.coins >= UserCenter.getSkillUpgradeCoins((SkillType)i)
                && !UserCenter.isSkillFullUpgrade((SkillType)i))
            {
                count++;
            }
        }

        if (count == 0)
        {
            ojUpgrade.SetActiveRecursively(false);
        }
        else
        {
            txtUpgradeCount.setText(count.ToString());
        }
    }

}
