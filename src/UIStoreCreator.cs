/*
 * Builds the UIStoreSwiper under this object when first shown and forwards calls to it. Calling
 * hide always hides the swiper first, then destroys it when willDestroy is set.
 * UIStoreSwiper.Update sets willDestroy when the user goes back.
 */
using UnityEngine;

public class UIStoreCreator : MonoInstance<UIStoreCreator>, UIBase
{
	public UICreator creator = new UICreator();

	public UIStoreCreator()
	{
	}

	public void show()
	{
		creator.willDestroy = false;
		if (MonoInstance<UIStoreSwiper>.instance == null)
		{
			creator.createUI(transform, "UIStoreSwiper");
		}
		MonoInstance<UIStoreSwiper>.instance.show();
	}

	public void hide()
	{
		MonoInstance<UIStoreSwiper>.instance.hide();
		if (creator.willDestroy)
		{
			creator.desdroyUI();
		}
	}

	public bool isShowing()
	{
		return MonoInstance<UIStoreSwiper>.instance != null && MonoInstance<UIStoreSwiper>.instance.isShowing();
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
		return HeadTitleType.STORE;
	}

	public void enableButtons()
	{
	}

	public void disableButtons()
	{
	}
}
