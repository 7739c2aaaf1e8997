/*
 * Fronts the UISetting screen, building it on first show and, on hide, hiding it and destroying it
 * when the settings screen asked to be freed.
 */
using UnityEngine;

public class UISettingCreator : MonoInstance<UISettingCreator>,UIBase
{
	public UICreator creator = new UICreator();
	
	public void show(){
		// Cleared on every show so a destroy request from an earlier visit does not carry over.
		creator.willDestroy = false;
		if(MonoInstance<UISetting>.instance == null){
			creator.createUI(this.transform,"UISetting");
		}
		MonoInstance<UISetting>.instance.show();
	}
	
	public void hide(){
		// Hiding comes before destruction so UISetting.hide still runs and saves the audio
		// settings.
		MonoInstance<UISetting>.instance.hide();
		if(creator.willDestroy){
			creator.desdroyUI();
		}
	}
	
	public bool isShowing(){
		return MonoInstance<UISetting>.instance != null && MonoInstance<UISetting>.instance.isShowing();
	}
	
	public BackgroundType getBackgroundType(){
		return BackgroundType.STADIUM;
	}
	public UIHeadType getHeadType(){
		return UIHeadType.COIN;
	}	
	public HeadTitleType getHeadTitleType(){
		return HeadTitleType.SETTING;
	}
		
	public void enableButtons(){
	}
	
	public void disableButtons(){
	}
}
