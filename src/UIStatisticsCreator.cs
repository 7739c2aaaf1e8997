/*
 * Builds the UIStatistics panel under this object the first time it is shown and forwards show,
 * hide and showing queries to it. Calling show clears willDestroy, so a later hide only hides the
 * panel unless willDestroy has been set in between.
 */
using UnityEngine;

public class UIStatisticsCreator : MonoInstance<UIStatisticsCreator>, UIBase
{
	public UICreator creator = new UICreator();

	public UIStatisticsCreator()
	{
	}

	public void show()
	{
		creator.willDestroy = false;
		if (MonoInstance<UIStatistics>.instance == null)
		{
			creator.createUI(transform, "UIStatistics");
		}
		MonoInstance<UIStatistics>.instance.show();
	}

	public void hide()
	{
		// When willDestroy is set, the panel is destroyed without being hidden first.
		if (creator.willDestroy)
		{
			creator.desdroyUI();
		}
		else
		{
			MonoInstance<UIStatistics>.instance.hide();
		}
	}

	public bool isShowing()
	{
		return MonoInstance<UIStatistics>.instance != null && MonoInstance<UIStatistics>.instance.isShowing();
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
		return HeadTitleType.STATS;
	}

	public void enableButtons()
	{
	}

	public void disableButtons()
	{
	}
}
