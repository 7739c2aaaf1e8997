/*
 * In-match scoreboard header with team logos, scores, quarter, clock, down and distance, and a
 * possession marker. The user is the blue team and the opponent the red one. A zero score change
 * writes the score at once; otherwise a point badge animation plays and onAddScoreAnimOver later
 * writes the score and hides the badge.
 */
using UnityEngine;

public class UIHeadVS : UIHeadBase {
	
	public MyText txtTime;
	
	public GUITexture imgUserLogo;
	public GUITexture imgOpponentLogo;
	public GUITexture imgUserAttack;
	public GUITexture imgOpponentAttack;
	
	public MyText txtUserScore;
	public MyText txtOpponentScore;
	public MyText txtQuarter;
	public MyText txtQuarterPostfix;
	public MyText txtDown;
	
	public MyText txtUserAddScore;
	public MyText txtOpponentAddScore;
	
	public GUITexture imgUserAddScore;
	public GUITexture imgOpponentAddScore;
	
	public Texture[] textureAddScoreNums;
	
	public static UIHeadVS instance;
	public UIHeadType type = UIHeadType.VS_SCORE;
	
	void Awake(){
		if(instance != null && GameController.isDebugLog){
			Debug.LogError("UIHeadVS should be singleton!");
		}
		instance = this;
	}
	
	public void OnDestroy(){
		instance = null;
	}
	
	void configLargeScreen(){
		txtQuarter.guiText.anchor = TextAnchor.UpperRight ;
		txtQuarterPostfix.guiText.anchor = TextAnchor.UpperLeft ;
		
		txtQuarter.transform.position = MathHelper.setY(txtQuarter.transform.position, 0.94f);
		txtQuarterPostfix.transform.position = MathHelper.setY(txtQuarterPostfix.transform.position, 0.94f);
	}
	
	void Start () {
		// This Start replaces the base Start, so it sets its own heights and computes moveHeight
		// itself.
		normalHeight = 0 ;
		outHeight = 0.12f;
		moveHeight = outHeight - normalHeight;
		
		imgUserLogo.texture = MonoInstance<TeamLogo>.instance.getSmallLogo(UserCenter.getTeamName());
		imgOpponentLogo.texture = MonoInstance<TeamLogo>.instance.getSmallLogo(GameController.userOpponetTeam);
		
		// On screens taller than 1100 pixels, the quarter number and its suffix are anchored back
		// to back at height 0.94.
		if(Screen.height > 1100){
			configLargeScreen();
		}
	}
	
	void Update () {
		base.Update();
	}
	

 	
 	
 	
 	/// <summary>
 	/// A value of 1 means the user (blue team); any other value means the opponent.
 	/// </summary>
 	void onAddScoreAnimOver(int isUser){
		if(isUser ==1){
			txtUserScore.setText(Stadium.getInstance().blueTeam.score.ToString());
			imgUserAddScore.enabled = false;
		}else{
			txtOpponentScore.setText(Stadium.getInstance().redTeam.score.ToString());
			imgOpponentAddScore.enabled = false;
		}
		if(GameController.isDebugLog)
			print("onAddScoreAnimOver");
	}
	
	public void updateScore(bool  isUser, int scoreAdd) {
		
		// A nonzero change only shows the badge and plays the animation; the score text waits for
		// onAddScoreAnimOver.
		if(scoreAdd != 0){
			if(isUser){
				imgUserAddScore.enabled = true;
				imgUserAddScore.texture = getAddScoreTexture(scoreAdd);
				animation.Play("ui_headvs_user_add_score2");
			}else{
				imgOpponentAddScore.enabled = true ;
				imgOpponentAddScore.texture = getAddScoreTexture(scoreAdd);
				animation.Play("ui_headvs_opponent_add_score2");
			}
		}else{
			if(isUser){
				txtUserScore.setText(Stadium.getInstance().blueTeam.score.ToString());
			}else{
				txtOpponentScore.setText(Stadium.getInstance().redTeam.score.ToString());
			}
		}
	}
	
	public void updateQuarter(Clock clock){
		txtQuarter.setText(clock.currenQuarter.ToString()) ;
		txtQuarterPostfix.setText(clock.getQuarterName()) ;
	}
	
	public void updateTime(string time){
		txtTime.setText(time);
	}
	
	/// <summary>
	/// A down of 3 with 7 yards gives "3rd&amp;7"; downs outside 1 to 4 leave the text empty.
	/// </summary>
	public void updateDown(int down , int needYard) {
		string strDown = string.Empty;
		switch (down) {
		case 1:
			strDown = "1st&" + needYard; 
			break;
		case 2:
			strDown = "2nd&" + needYard; 
			break;
		case 3:
			strDown = "3rd&" + needYard; 
			break;
		case 4:
			strDown = "4th&" + needYard; 
			break;
		}
		
		txtDown.setText(strDown);
	}
	
	public void updateAttack(bool isUser){
		if(isUser){
			imgUserAttack.enabled = true;
			imgOpponentAttack.enabled = false;
		}else{
			imgUserAttack.enabled = false;
			imgOpponentAttack.enabled = true;
		}
	}
	
	/// <summary>
	/// Maps 1, 2, 3 and 6 points to indexes 0 to 3; any other value uses index 0.
	/// </summary>
	Texture getAddScoreTexture(int scoreAdd) {
		int id = 0;
		switch(scoreAdd){
		case 1:
			id = 0;
			break;
		case 2:
			id = 1;
			break;
		case 3:
			id = 2;
			break;
		case 6:
			id = 3;
			break;
		}
		return textureAddScoreNums[id];
	}
}
