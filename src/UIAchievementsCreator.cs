using UnityEngine;

public class UIAchievementsCreator : MonoInstance<UIAchievementsCreator>, UIBase
{
	public UICreator creator = new UICreator();

	public void show()
	{
		creator.willDestroy = false;
		// The screen is created from the named prefab only once, and later calls reuse it.
		if (MonoInstance<UIAchievements>.instance == null)
		{
			creator.createUI(transform, "UIAchievements");
		}
		MonoInstance<UIAchievements>.instance.show();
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
			MonoInstance<UIAchievements>.instance.hide();
		}
	}

	public bool isShowing()
	{
		return MonoInstance<UIAchievements>.instance != null && MonoInstance<UIAchievements>.instance.isShowing();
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
}
