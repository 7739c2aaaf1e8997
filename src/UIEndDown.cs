/*
 * End-of-match screen for UIController. show and hide switch its whole object tree, and hide also
 * closes the end camera. It asks for no background and for the VS score head, titled by game mode.
 * isButtonShow only records whether input is allowed.
 */
using UnityEngine;

public class UIEndDown : MonoBehaviour,UIBase{

	public bool isButtonShow=true;
	
	// Use this for initialization
	void Awake () {	
		
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void show(){
		gameObject.SetActiveRecursively(true);
		isButtonShow=true;
	}
	
	public void hide(){
		gameObject.SetActiveRecursively(false);
		MonoInstance<CameraController>.instance.closeEndCamera();
	}
	
	public bool isShowing(){
		return gameObject.active;
	}

	public BackgroundType getBackgroundType(){
		return BackgroundType.NULL;
	}
	
	public UIHeadType getHeadType(){
		return UIHeadType.VS_SCORE;
	}
	
	public HeadTitleType getHeadTitleType(){
		if(GameController.gameMode==GameMode.QUICK_FIRE){
			return HeadTitleType.QUICK_FIRE;
		}else{
			return HeadTitleType.CHAMPIONSHIPS;
		}
	}
	
	public void enableButtons(){
		isButtonShow=true;
	}
	
	public void disableButtons(){
		isButtonShow=false;
	}
	
	
	//-----------------
	//Paint--------
	//----------------
	
	void OnGUI(){
	}
}
