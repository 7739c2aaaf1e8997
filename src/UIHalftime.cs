/*
 * Halftime screen that reuses the UIPause panel. show opens the panel but hides its title and
 * buttons, leaving Resume, whose click sets Stadium.isButtonSecondHalf. The UIBase queries are all
 * passed to uiPause.
 */
using UnityEngine;

public class UIHalftime: MonoBehaviour, UIBase{
	
	public UIPause	uiPause;
	public MyButton btResume;
	
	public GUITexture imgPauseTitle;
	public GameObject ojPauseButtons;
	
	void Awake(){
	}
	
	void Start(){
	}
	
	void Update(){
		if(btResume.isClick){
			btResume.isClick = false;
			Stadium.getInstance().isButtonSecondHalf = true;
		}
	}
	
	public void show(){
		gameObject.SetActiveRecursively(true);
		uiPause.show();
		
		imgPauseTitle.gameObject.active = false;
		ojPauseButtons.SetActiveRecursively(false);
		// The full-screen ad is shown only when the rating prompt is not due.
		if(!GameData.ReadShouldShowRating()){
			GameController.showFullScreenSmall();
		}
	}
	
	public void hide(){
		gameObject.SetActiveRecursively(false);
		uiPause.hide();
	}
	public bool isShowing(){
		return uiPause.isShowing();
	}
	public BackgroundType getBackgroundType(){
		return uiPause.getBackgroundType();
	}
	public UIHeadType getHeadType(){
		return uiPause.getHeadType();
	}
	public HeadTitleType getHeadTitleType(){
		return uiPause.getHeadTitleType();
	}
	public void enableButtons(){
		uiPause.enableButtons();
	}
	public void disableButtons(){
		uiPause.disableButtons();
	}
}
