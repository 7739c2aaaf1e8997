/*
 * Hides a GUITexture while it is outside the viewport and shows it again when it comes back. Start
 * picks the watched texture (the assigned child or the object's own) and records its pixel size as
 * a fraction of the screen or camera. Each frame, Update asks isInScreen and toggles either the
 * texture's enabled flag or the activity of the whole hierarchy.
 */
using UnityEngine;

public class UIHideSwitcher : MonoBehaviour {
	
	public Camera renderCamera ;
	public GUITexture mainChildTexture ;
	public Vector2 relativeWidthHeight;
	
	public bool isTextureItSelf = false;
	
	void Start () {
		// Without an assigned texture the object's own GUITexture is watched and switched through
		// its enabled flag.
		if(mainChildTexture == null){
			mainChildTexture = guiTexture;
			isTextureItSelf = true;
		}
		
		if(mainChildTexture == null){
			if(GameController.isDebugLog)
				Debug.LogError("add guitexture to "+name);
			return;
		}
		
		if(mainChildTexture.pixelInset.width < 0 || mainChildTexture.pixelInset.height < 0 ){
			if(GameController.isDebugLog)
				Debug.LogWarning(mainChildTexture.name+"'s  pixelInset.width or height could't < 0" );
		}
		
		if(renderCamera == null){
			// A pixelInset 200 wide on an 800-pixel screen gives 0.25.
			relativeWidthHeight = new Vector2(mainChildTexture.pixelInset.width/Screen.width,mainChildTexture.pixelInset.height/Screen.height);
		}else{
			relativeWidthHeight = new Vector2(mainChildTexture.pixelInset.width/renderCamera.pixelWidth,mainChildTexture.pixelInset.height/renderCamera.pixelHeight);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isInScreen()){
			if(isTextureItSelf){
				if(mainChildTexture.enabled == false){
					mainChildTexture.enabled = true;
				}
			}else{
				if(mainChildTexture.gameObject.active == false){
					// Reactivates everything under this object.
					gameObject.SetActiveRecursively(true);
				}
			}
		}else{
			if(isTextureItSelf){
				if(mainChildTexture.enabled == true ){
					mainChildTexture.enabled = false;
				}
			}else{
				if(mainChildTexture.gameObject.active == true ){
					// Deactivates all children, then reactivates this object so its Update keeps
					// running.
					gameObject.SetActiveRecursively(false);
					gameObject.active  = true;
				}
			}
		}
	}
	
	
	/// <summary>
	/// The viewport spans 0 to 1. The texture is off screen when its left or bottom edge (position
	/// minus half its scale) is past 1, or its far edge (position plus relative pixel size plus
	/// half scale) is below 0. For example, x 1.2 with scale 0.1 gives 1.15, so it is hidden.
	/// </summary>
	bool isInScreen(){
		float width = mainChildTexture.transform.localScale.x*0.5f;
		float height = mainChildTexture.transform.localScale.y *0.5f;
		
		if((mainChildTexture.transform.position.x - width)>1 ||
			(mainChildTexture.transform.position.y - height )>1){
			return false;
		}
		
		if((mainChildTexture.transform.position.x + relativeWidthHeight.x + width)<0 ||
			(mainChildTexture.transform.position.y + relativeWidthHeight.y + height)<0){
			return false;
		}
		
		return true;
	}
}
