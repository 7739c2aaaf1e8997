/*
 * Shows the play-choice panel during a match, filling its three option captions with either normal
 * tactic names or extra-point names depending on the stadium's game step. While the panel is
 * visible the match background music is turned down, and hide restores it.
 */
using UnityEngine;
using System;


public class UISetFormation : MonoBehaviour ,UIBase
{
	public MyButtonContainer btRun;
	public MyButtonContainer btPass;
	public MyButtonContainer btKick;
	
	public GameObject ojTitleTactics;
	public GameObject ojTitlePat;
	
	/// <summary>
	/// Captions are filled by index from the three-entry description arrays, so this array must
	/// hold no more than three texts.
	/// </summary>
	public MyText[] txtDescribeList; 
	
	private String[] tacticsDescribeList = new String[]{"Run Attack","Pass Attack","Field Goal"};
	private String[] patDescribeList = new String[]{"2 point\ncoversion Run","2 point\ncoversion Pass","Kick extra\npoint"};
	
	void Awake(){
	}
	
	void Start () {
	
	}
	
	void Update () {
	}	
	
	public void show(){
		// Reactivating the whole hierarchy switches both titles back on, so the branch below must
		// then hide the one that does not apply.
		this.gameObject.SetActiveRecursively(true);

		// During an extra point the tactics title is hidden and captions read as conversion
		// choices; in any other step the PAT title is hidden and captions name run, pass and field
		// goal.
		if(Stadium.getInstance().gameStep == GameStep.EXTRA_POINT){
			ojTitleTactics.active = false;
			for(int i=0;i<txtDescribeList.Length;i++){
				txtDescribeList[i].setText(patDescribeList[i]);
			}
		}
		else{
			ojTitlePat.active = false;
			for(int i=0;i<txtDescribeList.Length;i++){
				txtDescribeList[i].setText(tacticsDescribeList[i]);
			}
		}
		// Music drops to 0.3 while choosing a play; hide puts it back to full volume 1.
		MonoInstance<AudioController>.instance.audioMatchBack.volume = 0.3f;
		 
	}
	
	public void hide(){
		this.gameObject.SetActiveRecursively(false);
		MonoInstance<AudioController>.instance.audioMatchBack.volume = 1f;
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
}
