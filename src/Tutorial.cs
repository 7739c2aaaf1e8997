/*
 * Runs a tutorial screen as a singleton UI that steps a state machine each frame and also handles
 * a skip dialog and the Escape key. Awake builds the machine with a global state and a welcome
 * state, and registers the object as the start UI. Start subscribes to UI change events and
 * shrinks the info panel on short screens. Update handles input first and pauses the machine while
 * the skip dialog is showing. UI transition callbacks and outside messages reach the current state
 * as telegrams.
 */
using UnityEngine;
using System.Xml.Serialization;

public class Tutorial : MonoInstance<Tutorial>, UIBase, UIChangeEvenBase
{
    public MyButton btJukeLeft;
    public MyButton btJukeRight;
    public MyButton btSpinLeft;
    public MyButton btSpinRight;
    public MyButton btSpeedUp;
    public MyButton btTackle;

    public GameObject ojOperations;
    public Vector3 posRunJukeLeft;
    public Vector3 posRunJukeRight;
    public Vector3 posPassJukeLeft;
    public Vector3 posPassJukeRight;

    public MyText txtInfo;
    public GameObject ojFinger;
    public GameObject ojPhone;

    public Player playerUser;
    public Player playerReciver;
    public Player playerManMark;
    public Player playerQB;


    public bool isActionOver = false;
    public bool isTiltForwad = false;
    public bool isTiltBack = false;
    public bool isTiltLeft = false;
    public bool isTiltRight = false;
    public bool isSpinLeft = false;
    public bool isSpinRight = false;
    public bool isJukeLeft = false;
    public bool isJukeRight = false;
    public bool isTackle = false;
    public bool isShowOperation = false;
    public bool isTackleTutorial = false;
    public bool isSpeedUp = false;

    public MyButton btSkip;
    public GameObject ojSkipDialog;
    public MyButton btOK;
    public MyButton btCancel;
    public MyText txtSureSkip;

    public string strAnimSpin = "tutorial_spin_light";
    public string strAnimJuke = "tutorial_juke_light";
    public string strAnimSpeedUp = "tutorial_speedup_light";
    public string strAnimTackle = "tutorial_tackle_light";
    public string strAnimFlick = "tutorial_flick";
    public string strAnimTiltForwardBack = "tutorial_phone_forwad_back";
    public string strAnimTiltLeftRight = "tutorial_phone_left_right";
    private string strSureSkip = "Are you sure to \nskip the tutorial? \nYou can also find this \ntutorial on the mian menu.";

    public bool isShowDialog = false;

    public Rect skipButtonRect;

    public StateMachine<Tutorial> stateMachine;

    public GUITexture imgInfoBack;
    public Vector2 scale_320_imgInfoBack;
    public Vector2 scale_240_imgInfoBack;

    public string strInfoAnimIn = "tutorial_info_in";
    public string strInfoAnimOut = "tutorial_info_out";
    public Regulator timeRegulator = new Regulator(1);
    public string strInfo = string.Empty;

    void Awake()
    {
        base.Awake();
        stateMachine = new StateMachine<Tutorial>(this);
        UIController.startUI = this;
        // Putting the info in and out clips on animation layer 1 lets them play over layer 0 clips
        // without stopping those clips.
        animation[strInfoAnimIn].layer = 1;
        animation[strInfoAnimOut].layer = 1;

        // The global state is set before the first state so that it is already in place when the
        // welcome state begins.
        stateMachine.setGlobalState(GlobalTutorialState.getInstance());
        stateMachine.initState(TutorialWelcomeState.getInstance());
    }

    /// <summary>
    /// Scales both the position and the size of the inset, so Rect(10,20,200,100) with scale
    /// (0.5,0.5) becomes (5,10,100,50). The scaling compounds on each call, and Start calls this at
    /// most once.
    /// </summary>
    void scaleInfoBack(Vector2 scale)
    {
        Rect rect = imgInfoBack.pixelInset;
        imgInfoBack.pixelInset = new Rect(rect.x * scale.x, rect.y * scale.y, rect.width * scale.x, rect.height * scale.y);
    }

    // Use this for initialization
    void Start()
    {
        UIController.instance.registerEventListener(this);
        CameraController.instance.setCameraAtFormationView();

        txtSureSkip.setText(strSureSkip);
        // A height under 300 uses the 240 scale, a height from 300 to 399 uses the 320 scale, and
        // 400 or more keeps the authored size.
        if (Screen.height < 300)
        {
            scaleInfoBack(scale_240_imgInfoBack);
        }
        else if (Screen.height < 400)
        {
            scaleInfoBack(scale_320_imgInfoBack);
        }
    }

    /// <summary>
    /// Returns true when the pointer is outside skipButtonRect, which is given in 0..1 screen
    /// fractions. On a 480x320 screen a touch at (240,160) maps to (0.5,0.5). On Android with no
    /// active touch it returns false.
    /// </summary>
    public bool isInInputRect()
    {
        Vector2 mousePosPhysicalCoord;
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
            {
                mousePosPhysicalCoord = Input.GetTouch(0).position;
            }
            else
            {
                return false;
            }
        }
        else
        {
            mousePosPhysicalCoord = Input.mousePosition;
        }

        Vector2 mousePosScreenCoord0_1 = new Vector2(mousePosPhysicalCoord.x / Screen.width, mousePosPhysicalCoord.y / Screen.height);
        return !MathHelper.isInRect(skipButtonRect, mousePosScreenCoord0_1);
    }

    /// <summary>
    /// Walks the hierarchy depth first so that every descendant gets the same layer as the root.
    /// </summary>
    void setLayerRecursively(Transform root, int layer)
    {
        root.gameObject.layer = layer;
        for (int i = 0; i < root.childCount; i++)
        {
            setLayerRecursively(root.GetChild(i), layer);
        }
    }

    /// <summary>
    /// Moves the dialog to the "Phone" layer while the phone is shown, and back to "Default"
    /// otherwise. Only the root's layer is checked, so children are relabelled only when the root
    /// differs.
    /// </summary>
    void setDilogLayer(bool isUpPhone)
    {
        if (isUpPhone)
        {
            int layer = LayerMask.NameToLayer("Phone");
            if (ojSkipDialog.layer != layer)
            {
                setLayerRecursively(ojSkipDialog.transform, layer);
            }
        }
        else
        {
            int layer = LayerMask.NameToLayer("Default");
            if (ojSkipDialog.layer != layer)
            {
                setLayerRecursively(ojSkipDialog.transform, layer);
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        // In TUTORIAL mode, Escape saves the cleared in-tutorial flag if play has started, then
        // loads scene 2 with the main menu as its start type. The return skips the rest of this
        // frame.
        if (Input.GetKeyDown(KeyCode.Escape) && GameController.gameMode == GameMode.TUTORIAL)
        {
            if (GameData.hasStartPlay)
            {
                GameData.isInTutorial = false;
                GameData.saveInTutorial();
                GameData.saveData();
            }
            StartUIConfig.startType = StartUIType.MAIN_MENU;
            GameController.nextLevel = 0;
            Application.LoadLevel(2);
            return;
        }


        // No button or state processing happens during a UI transition, so clicks stay latched
        // until it ends.
        if (UIController.instance.isChangingUI)
        {
            return;
        }

        if (btSkip.isClick)
        {
            btSkip.isClick = false;
            ojSkipDialog.SetActiveRecursively(true);
            isShowDialog = true;
            // Setting timeScale to 0 freezes time-driven gameplay and makes Time.deltaTime 0.
            Time.timeScale = 0;
            setDilogLayer(ojPhone.active);
            disableButtons();

        }

        // isShowDialog stays true here, so the state machine is never updated again while the UI
        // fades and the destroy state takes over.
        if (btOK.isClick)
        {
            btOK.isClick = false;
            ojSkipDialog.SetActiveRecursively(false);
            Time.timeScale = 1;
            if (GameController.gameMode == GameMode.QUICK_FIRE)
            {
                UIController.instance.changeUI(UIPrepareCreator.instance, UIChangeType.FADE);
            }
            else
            {
                UIController.instance.changeUI(UIGuessCoinCreator.instance, UIChangeType.FADE);
            }
            stateMachine.changeState(TutorialDestoryState.getInstance());
        }

        if (btCancel.isClick)
        {
            btCancel.isClick = false;
            ojSkipDialog.SetActiveRecursively(false);
            isShowDialog = false;
            Time.timeScale = 1;
            enableButtons();
        }

        // The state machine only advances while no dialog is open.
        if (!isShowDialog)
        {
            stateMachine.update(Time.deltaTime);
        }
    }

    #region UIBase

    /// <summary>
    /// Resets the visible parts each time the screen is shown. Skip is hidden in TUTORIAL mode, the
    /// operations panel follows isShowOperation, and the info text comes from strInfo.
    /// </summary>
    public void show()
    {
        gameObject.SetActiveRecursively(true);
        ojSkipDialog.SetActiveRecursively(false);
        if (GameController.gameMode == GameMode.TUTORIAL)
        {
            btSkip.gameObject.active = false;
        }
        ojOperations.SetActiveRecursively(isShowOperation);
        txtInfo.setText(strInfo);
        ojFinger.active = false;
        ojPhone.SetActiveRecursively(false);
    }
    public void hide()
    {
        gameObject.SetActiveRecursively(false);
    }
    public bool isShowing() { return gameObject.active; }

    public BackgroundType getBackgroundType() { return BackgroundType.NULL; }
    public UIHeadType getHeadType() { return UIHeadType.VS_SCORE; }
    /// <summary>
    /// The header shows QUICK_FIRE only in quick fire mode, and CHAMPIONSHIPS in every other mode.
    /// </summary>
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
        btSkip.isIgnoreInput = false;
        btJukeLeft.isIgnoreInput = false;
        btJukeRight.isIgnoreInput = false;
        btSpinLeft.isIgnoreInput = false;
        btSpinRight.isIgnoreInput = false;
        btSpeedUp.isIgnoreInput = false;
        btTackle.isIgnoreInput = false;
    }

    /// <summary>
    /// btOK and btCancel are left out, so the skip dialog still responds while the other buttons
    /// ignore input.
    /// </summary>
    public void disableButtons()
    {
        btSkip.isIgnoreInput = true;
        btJukeLeft.isIgnoreInput = true;
        btJukeRight.isIgnoreInput = true;
        btSpinLeft.isIgnoreInput = true;
        btSpinRight.isIgnoreInput = true;
        btSpeedUp.isIgnoreInput = true;
        btTackle.isIgnoreInput = true;
    }
    #endregion // UIBase
    #region UIChangeEvenBase

    /// <summary>
    /// Each transition callback becomes a telegram with no sender or receiver and the current time,
    /// so the active state can react to that phase.
    /// </summary>
    public void onChangeEnter()
    {
        stateMachine.handleMessage(new Telegram(null, null, MessageType.MSG_UI_CHANGE_ENTER, Time.time));
    }

    public void onChangeHalf()
    {
        stateMachine.handleMessage(new Telegram(null, null, MessageType.MSG_UI_CHANGE_HALF, Time.time));
    }

    public void onChangeExit()
    {
        stateMachine.handleMessage(new Telegram(null, null, MessageType.MSG_UI_CHANGE_EXIT, Time.time));
    }
    /// <summary>
    /// Always reports that no pass is in progress.
    /// </summary>
    public bool isInPass()
    {
        return false;
    }
    #endregion
    /// <summary>
    /// Forwards outside messages to the state machine, even while the dialog is open.
    /// </summary>
    public void handleMessage(Telegram telegram)
    {
        stateMachine.handleMessage(telegram);
    }

}
