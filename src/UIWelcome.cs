/*
 * Shows the title screen, which waits for the fake loading to end, tears it down once, and then
 * treats any mouse or touch release as the signal to fade to the main menu.
 */
using UnityEngine;

public class UIWelcome : MonoInstance<UIWelcome>,UIBase
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Nothing runs until the loading wait is over. The teardown comes before the UI-change
        // check so a transition cannot delay it. Clearing isShowingFakeLoading makes it run once,
        // and hasEnterShowFullScreenSmall limits showFullScreenSmall to a single call while that
        // flag stays set.
        if (!GameController.hasWaitFakeLoadingOver)
        {
            return;
        }
        if (GameController.isShowingFakeLoading)
        {
            GameController.isShowingFakeLoading = false;
            GameController.disableFakeLoading();
            GameController.disableFeatureScreen();
            MonoInstance<AudioController>.instance.playSound(AudioName.MENU);
            if(!GameController.hasEnterShowFullScreenSmall)
            {
                GameController.hasEnterShowFullScreenSmall = true;
                GameController.showFullScreenSmall();
            }
        }

        if (MonoInstance<UIController>.instance.isChangingUI)
        {
            return;
        }

        // Escape closes the small full-screen view only when it is showing.
        if (Input.GetKeyDown(KeyCode.Escape) && GameController.isFullScreenSmallShowing())
        {
            GameController.hideFullScreenSmall();
            return;
        }
        
        if (Input.GetMouseButtonUp(0))
        {
            // The welcome creator is flagged for destruction before switching to the main menu
            // taken from UIMenuUIGetter.
            MonoInstance<UIWelcomeCreator>.instance.creator.willDestroy = true;
            MonoInstance<UIController>.instance.changeUI(MonoInstance<UIMenuUIGetter>.instance.uiMainMenu, UIChangeType.FADE);
        }
        
	}

    public void show()
    {
        gameObject.SetActiveRecursively(true);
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
        return BackgroundType.NULL;
    }
    public UIHeadType getHeadType()
    {
        return UIHeadType.NULL;
    }
    public HeadTitleType getHeadTitleType()
    {
        return HeadTitleType.GAME_NAME;
    }
    public void enableButtons()
    { }
    public void disableButtons()
    { }
}
