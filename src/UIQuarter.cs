/*
 * Shows a between-quarters screen on top of a UIPause, switching its own object on and off and
 * handing every other UIBase query to that pause view.
 */
using UnityEngine;

public class UIQuarter : MonoBehaviour ,UIBase
{
	public UIPause uiPause;
	public MyButton btResume;
	
	public Texture textureTitle;
	
	void Awake(){
	}
	
	void Start () {

	}
	
	void Update () {
		// The click flag is cleared first so one press requests the next quarter only once; the
		// stadium reads the flag.
		if(btResume.isClick){
			btResume.isClick  = false;
			Stadium.getInstance().isButttonNextQuarter = true;
		}
	}	
	
	public void show(){
		this.gameObject.SetActiveRecursively(true);
		uiPause.show();
	}
	
	public void hide(){
		this.gameObject.SetActiveRecursively(false);
		uiPause.hide();
	}
	
	public bool isShowing(){
		// Visibility is taken from the pause view, not from this object.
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
