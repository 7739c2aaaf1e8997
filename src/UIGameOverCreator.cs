/*
 * Lets UIController treat the game-over screen as a UIBase. show creates the UIGameOver prefab
 * under this object the first time it is needed, then passes show and hide on to it. Background
 * and head answers are given here, so they work before the instance exists. Each show clears
 * willDestroy, so the instance is destroyed only if that flag is set again before hide.
 */
using UnityEngine;

public class UIGameOverCreator : MonoInstance<UIGameOverCreator>,UIBase{

	public UICreator creator=new UICreator();

	public void show(){
		creator.willDestroy=false;
		if(MonoInstance<UIGameOver>.instance==null){
			creator.createUI(transform,"UIGameOver");
		}
		MonoInstance<UIGameOver>.instance.show();
	}
	
	public void hide(){
		MonoInstance<UIGameOver>.instance.hide();
		// The screen is destroyed only when a back path marked it.
		if(creator.willDestroy){
			creator.desdroyUI();
		}
	}
	
	public bool isShowing(){
		// Reports false while no UIGameOver instance exists.
		return MonoInstance<UIGameOver>.instance!=null&&MonoInstance<UIGameOver>.instance.isShowing();
	}
	
	
	public BackgroundType getBackgroundType(){
		return BackgroundType.STADIUM;
	}
	
	public UIHeadType getHeadType(){
		return UIHeadType.COIN;
	}
	
	public HeadTitleType getHeadTitleType(){
		if(GameController.gameMode==GameMode.QUICK_FIRE){
			return HeadTitleType.QUICK_FIRE;
		}else{
			return HeadTitleType.CHAMPIONSHIPS;
		}
	}
	
	public void enableButtons(){
	}
	
	public void disableButtons(){
	}
}
