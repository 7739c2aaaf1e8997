/*
 * Fronts the UIPrepare screen as a UIBase, building it under this object's transform on its first
 * show and forwarding show, hide and isShowing to it, while the header and background choices are
 * fixed here.
 */
using UnityEngine;

public class UIPrepareCreator : MonoInstance<UIPrepareCreator>,UIBase
{
	public UICreator creator = new UICreator();
	
	public void show(){
		// Each show clears the destroy request, so the screen is only torn down if something sets
		// willDestroy again before hide.
		creator.willDestroy = false;
		if(MonoInstance<UIPrepare>.instance == null){
			creator.createUI(this.transform,"UIPrepare");
		}
		MonoInstance<UIPrepare>.instance.show();
	}
	
	public void hide(){
		if(creator.willDestroy){
			creator.desdroyUI();
		}
		else{
			MonoInstance<UIPrepare>.instance.hide();
		}
	}
	
	public bool isShowing(){
		// The null check makes this false before the screen is first built or after it is
		// destroyed.
		return MonoInstance<UIPrepare>.instance != null && MonoInstance<UIPrepare>.instance.isShowing();
	}
	
	public BackgroundType getBackgroundType(){
		return BackgroundType.STADIUM;
	}
		
	public UIHeadType getHeadType(){
		return UIHeadType.COIN;
	}
	
	public HeadTitleType getHeadTitleType(){
		// Quick-fire games get their own title; every other mode falls back to the championship
		// title.
		if(GameController.gameMode == GameMode.QUICK_FIRE){
			return HeadTitleType.QUICK_FIRE;
		}
		return HeadTitleType.CHAMPIONSHIPS;
	}
	
	public void enableButtons(){
	}
	
	public void disableButtons(){
	}
}
