using UnityEngine;

public class UIChampionshipsCreator : MonoInstance<UIChampionshipsCreator>, UIBase
{
	public UICreator creator = new UICreator();

	public void show()
	{
		creator.willDestroy = false;
		// The screen is created from the named prefab only once, and later calls reuse it.
		if (MonoInstance<UIChampionships>.instance == null)
		{
			creator.createUI(transform, "UIChampionships");
		}
		MonoInstance<UIChampionships>.instance.show();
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
			MonoInstance<UIChampionships>.instance.hide();
		}
	}

	public bool isShowing()
	{
		return MonoInstance<UIChampionships>.instance != null && MonoInstance<UIChampionships>.instance.isShowing();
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
		return HeadTitleType.CHAMPIONSHIPS;
	}

	public void enableButtons()
	{
	}

	public void disableButtons()
	{
	}
}
