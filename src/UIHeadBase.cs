/*
 * Base for a header bar that slides vertically between normalHeight (in place) and outHeight (off
 * the top) in viewport coordinates. startMoveIn and startMoveOut set the start height, disable
 * buttons and take half the given time. Update then moves the bar at moveHeight / moveTime per
 * second until it reaches the end height, returns to NORMAL and enables buttons. Subclasses
 * override the button hooks.
 */
using UnityEngine;

public class UIHeadBase : MonoBehaviour{
	
	protected 	float outHeight = 0.15f;
	protected 	float normalHeight ;
	protected 	float moveHeight;
	protected 	float moveTime;
	
	protected 	UIHeadState 	state;
	
	protected void Start () {
		// With the defaults (normalHeight 0) this is 0.15. UIHeadVS sets its own heights and
		// computes this itself.
		moveHeight = outHeight - normalHeight;
	}
	
	protected void Update () {
		if(state == UIHeadState.MOVE_IN){
			
			float y = transform.position.y ;
			
			if(y > normalHeight){
				// With moveHeight 0.15 and moveTime 0.25 the bar moves 0.6 per second and arrives
				// in about 0.25 s.
				y -= Time.deltaTime*moveHeight/moveTime;
				transform.position = new Vector3(transform.position.x, y, transform.position.z);
			}else{
				transform.position = new Vector3(transform.position.x, normalHeight, transform.position.z);
				state = UIHeadState.NORMAL;
				enableButtons();
			}
		}else if(state == UIHeadState.MOVE_OUT){
			float y = transform.position.y ;
			if(y < outHeight){
				y += Time.deltaTime*moveHeight/moveTime;
				transform.position = new Vector3(transform.position.x, y, transform.position.z);
			}else{
				transform.position = new Vector3(transform.position.x, outHeight, transform.position.z);
				state = UIHeadState.NORMAL;
				enableButtons();
			}
		}
	}
	
	public virtual void show() {
		gameObject.SetActiveRecursively(true);
		state = UIHeadState.NORMAL;
		enableButtons();
	}
	public virtual void hide() {
		gameObject.SetActiveRecursively(false);
		state = UIHeadState.NORMAL;
	}
	
	public void startMoveOut(float _moveTime){
		state = UIHeadState.MOVE_OUT;
		transform.position = new Vector3(transform.position.x,normalHeight,transform.position.z);
		// Only half of the given time is used: 0.5 gives a 0.25 s slide.
		moveTime = _moveTime*.5f;
		disableButtons();
	}
	
	public void startMoveIn(float _moveTime){
		state = UIHeadState.MOVE_IN;
		transform.position = new Vector3(transform.position.x,outHeight,transform.position.z);
		moveTime = _moveTime*.5f;
		disableButtons();
	}
	
	public virtual void enableButtons(){
	}
	public virtual void disableButtons(){
	}
}
