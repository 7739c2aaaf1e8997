/*
 * Fronts the UISelectTeam screen as a UIBase, building it under this object's transform on first
 * show and reporting fixed header and background choices.
 */
using UnityEngine;

public class UISelectTeamCreator :  MonoInstance<UISelectTeamCreator>,UIBase
{
	public UICreator creator = new UICreator();
	
	public void show(){
		creator.willDestroy = false;
		if(MonoInstance<UISelectTeam>.instance == null){
			creator.createUI(this.transform,"UISelectTeam");
		}
		
		MonoInstance<UISelectTeam>.instance.show();
	}
	
	public void hide(){
		// Since the flag is set just before the check, every hide destroys the created
		// team-selection screen, and the next show builds a fresh one.
		creator.willDestroy = true;
		if(creator.willDestroy){
			creator.desdroyUI();
		}else{
			MonoInstance<UISelectTeam>.instance.hide();
		}
	}
	
	public bool isShowing(){
		// False whenever the screen has not been built or has been destroyed.
		return MonoInstance<UISelectTeam>.instance != null && MonoInstance<UISelectTeam>.instance.isShowing();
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
