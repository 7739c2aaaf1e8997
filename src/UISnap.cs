/*
 * Shows the pre-snap overlay during a match: it plays the match-back sound, shows or hides the
 * formation-change hint by game state, and tells callers whether a touch falls outside two
 * excluded screen areas.
 */
using UnityEngine;

public class UISnap : MonoBehaviour ,UIBase
{
	/// <summary>
	/// Screen areas, presumably over the change-formation buttons, where a touch does not count for
	/// continuing play.
	/// </summary>
	public Rect excludeRectForTouchContinue_left;
	public Rect excludeRectForTouchContinue_right;

	public GameObject ojChangeFormation;
	
	public MyButton btChangeLeft;
	public MyButton btChangeRight;
		
	void Awake(){
	}
	
	void Start () {
	}
	
	void Update () {
	}	
	
	public void show(){
		this.gameObject.SetActiveRecursively(true);
		MonoInstance<AudioController>.instance.playSound(AudioName.MATCH_BACK);
		// The formation change hint appears only outside a kick-off, when the blue team
		// attacks and is not kicking a field goal; otherwise the change control is hidden.
		if(Stadium.getInstance().gameStep!=GameStep.KICK &&
			Stadium.getInstance().blueTeam.isOffensive &&
			Stadium.getInstance().offensiveType != OffensiveType.FIELD_GOAL){
			
			MonoInstance<OperationHint>.instance.playHint(OperationHintType.CHANGE_FORMATION);
		}else{
			// Hiding here lasts only until the next show, because that first reactivates the whole
			// hierarchy again.
			ojChangeFormation.SetActiveRecursively(false);
		}

    }       
	
	public void hide(){
		this.gameObject.SetActiveRecursively(false);
		// The hint is stopped even if it never started, so hide needs no state check.
		MonoInstance<OperationHint>.instance.stopHint(OperationHintType.CHANGE_FORMATION);
	}
	
	public bool isShowing(){
		return this.gameObject.active;
	}
	
	public BackgroundType getBackgroundType(){
		return BackgroundType.NULL;
	}
	
	public UIHeadType getHeadType(){
		return UIHeadType.VS_SCORE;
	}
	
	public HeadTitleType getHeadTitleType(){
		
		if(GameController.gameMode == GameMode.QUICK_FIRE){
			return HeadTitleType.QUICK_FIRE;
		}
		return HeadTitleType.CHAMPIONSHIPS;
	}
	
	public void enableButtons(){
	}
	
	public void disableButtons(){
	}
	
	/// <summary>
	/// Returns true only when the point lies in neither excluded rectangle; a touch inside either
	/// one, for example within the left rect, gives false.
	/// </summary>
	public bool isInputRect(Vector2 pos){
		if(!MathHelper.isInRect(excludeRectForTouchContinue_left,pos)&&
			!MathHelper.isInRect(excludeRectForTouchContinue_right,pos)){
			return true;
		}	
		return false;
	}
}
