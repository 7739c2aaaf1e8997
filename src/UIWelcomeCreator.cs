using UnityEngine;

public class UIWelcomeCreator : MonoInstance<UIWelcomeCreator>, UIBase
{
	public UICreator creator = new UICreator();

	public void show()
	{
		creator.willDestroy = false;
		// The screen is created from the named prefab only once, and later calls reuse it.
		if (MonoInstance<UIWelcome>.instance == null)
		{
			creator.createUI(transform, "UIWelcome");
		}
		MonoInstance<UIWelcome>.instance.show();
	}

	public void hide()
	{
		// When the back navigation marked the screen for destruction, it is destroyed rather than
		// hidden.
		if (creator.willDestroy)
		{
			creator.desdroyUI();
		}
		else
		{
			MonoInstance<UIWelcome>.instance.hide();
		}
	}

	public bool isShowing()
	{
		return MonoInstance<UIWelcome>.instance != null && MonoInstance<UIWelcome>.instance.isShowing();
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
	{
	}

	public void disableButtons()
	{
	}
}
