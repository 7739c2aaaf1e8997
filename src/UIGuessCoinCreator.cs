/*
 * Wraps the coin-toss screen as a UIBase: on the first show it creates the UIGuessCoin object
 * through UICreator, and it forwards show and hide to that object. hide destroys the object when
 * creator.willDestroy is set and otherwise only hides it; show clears the flag.
 */
using UnityEngine;

public class UIGuessCoinCreator : MonoInstance<UIGuessCoinCreator>, UIBase{
	
	public UICreator creator = new UICreator();
	
	public void show(){
		creator.willDestroy = false;
		if(MonoInstance<UIGuessCoin>.instance == null){
			creator.createUI(transform, "UIGuessCoin");
		}
		
		MonoInstance<UIGuessCoin>.instance.show();
	}
	
	public void hide(){
		if(creator.willDestroy){
			creator.desdroyUI();
		}else{
			MonoInstance<UIGuessCoin>.instance.hide();
		}
	}
	
	public bool isShowing() {
		// Reports false while the coin screen has not been created yet.
		return MonoInstance<UIGuessCoin>.instance != null && MonoInstance<UIGuessCoin>.instance.isShowing();
	}
	public BackgroundType getBackgroundType() {
		return BackgroundType.STADIUM;
	}
	
	public UIHeadType getHeadType() {
		return UIHeadType.COIN;
	}
	
	public HeadTitleType getHeadTitleType() {
		if(GameController.gameMode == GameMode.QUICK_FIRE){
			return HeadTitleType.QUICK_FIRE;
		}else{
			return HeadTitleType.CHAMPIONSHIPS;
		}
		
	}
	
	/// <summary>
	/// No buttons are toggled by this wrapper.
	/// </summary>
	public void enableButtons(){
	}
	public void disableButtons(){
	}
}
