/*
 * Runs a coin-toss screen: the coin spins slowly until the player picks a side, then speeds up,
 * holds a high speed for a random time, slows down, stops on a face, and a dialog reports whether
 * the pick matched. Update drives a state machine over CoinState each frame, polls the button
 * click flags and writes the outcome into Stadium's guessResult and isGuessOver. Spin state, speed
 * and angles are static, so they survive hide and show of the object, and reset puts them back to
 * a slow ROTATING_NORMAL spin. On Escape a stopped toss is saved to GameData so that show can
 * rebuild its dialog through recoverState.
 */
using UnityEngine;

public class UIGuessCoin : MonoInstance<UIGuessCoin>, UIBase{
	
	private string strGuessRight = "Your turn!";
	private string strGuessWrong = "You lose!";
	
	private string strDescribeOffensive = "Go! Take the offensive!";
	private string strDescribeDefensive = "Go! Take the defensive!";
	
	public enum CoinState {STOP, ROTATING_NORMAL, ROTATING_SPEED_UP, ROTATING_SLOW_DOWN, ROTATING_HIGH_SPEED}
	public enum TwoSide {HELMET, FOOTBALL};
	
	/// <summary>
	/// Speeds are in degrees per second and the rates in degrees per second squared; every Rotate
	/// call applies them negated about the up axis.
	/// </summary>
	private const float rotateNormalSpeed = 240;
	private const float rotateHighSpeed = 1440;
	private const float acceleration = 2400;
	private const float deceleration = 576;
	private const float rotateMinSpeed = 60;

	public Transform coin;
	
	public MyButton btHelmet;
	public MyButton btFootball;
	
	private static CoinState coinState;
	
	/// <summary>
	/// Chance that, after a lost toss, the opponent is shown taking the offensive, which sets
	/// guessResult to false.
	/// </summary>
	private float probabilityOpponentSelectOffensive = 0.8f ;
	private static float totalRemainAngle;
	private static float remainAngle;
	static bool isSetRemainAngel;
	static float currentSpeed;
	private float highSpeedTime;
	
	public GameObject  ojDialog;
	public MyText txtGuessResult;
	public MyText txtGuessDescribe;
	public MyButton btNext;
	public MyButton btKick;
	public MyButton btReceive;
	
	static TwoSide selectResult;
	static TwoSide rotateResult;

	static float coinRotateAngle;
	
	
	/// <summary>
	/// Shrinks the coin only on portrait screens: a screenScale ratio of 0.5 gives scale 0.5, and
	/// wider screens keep 1.
	/// </summary>
	void Start () {
		float scale = 1;
		
		if(GlobalDefine.screenScale.x/GlobalDefine.screenScale.y < 1){
			scale = GlobalDefine.screenScale.x/GlobalDefine.screenScale.y ;
		}
		
		coin.localScale = new Vector3(scale, scale, scale);
	}

	void Update () {

		// Neither input nor rotation is handled while the UI controller is mid-transition.
		if(MonoInstance<UIController>.instance.isChangingUI){
			return ;
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			StartUIConfig.startType = StartUIType.TEAM_VS;
			MonoInstance<UIController>.instance.fadeToNextScene(0);
			
			if(GameController.gameMode != GameMode.QUICK_FIRE){
				if(coinState == CoinState.STOP){
					GameData.hasSavedProgress = true;
					GameData.isGuessCoinQuit = true;
					GameData.guessCoinResult = (rotateResult == selectResult);
					// The opponent's choice is stored as the inverse of guessResult, which
					// recoverState reads back.
					GameData.isOpponentSelectOffensive = !Stadium.getInstance().guessResult;
				}
			}
			
			return;
		}
		
		switch (coinState) {
		case CoinState.ROTATING_NORMAL:
			coin.Rotate(Vector3.up, -currentSpeed*Time.deltaTime) ;
			break;
		case CoinState.ROTATING_SPEED_UP:
			// Starting from 240, the speed gains 2400 per second and passes 1440 after about 0.5
			// s; it is then clamped and the state moves on.
			if(currentSpeed > rotateHighSpeed){
				currentSpeed = rotateHighSpeed ;
				coinState = CoinState.ROTATING_HIGH_SPEED ;
			}else{
				currentSpeed += acceleration*Time.deltaTime;
			}
			coin.Rotate(Vector3.up, -currentSpeed*Time.deltaTime) ;
			break;
		case CoinState.ROTATING_HIGH_SPEED :
			highSpeedTime -= Time.deltaTime;
			if(highSpeedTime < 0){
				coinState = CoinState.ROTATING_SLOW_DOWN ;
			}
			coin.Rotate(Vector3.up, -currentSpeed*Time.deltaTime) ;
			break;
		// At 576 per second it takes about 2.1 s to fall from 1440 below 240, after which the coin
		// brakes toward a face.
		case CoinState.ROTATING_SLOW_DOWN:
			if(currentSpeed < rotateNormalSpeed){
				if(!isSetRemainAngel){
					isSetRemainAngel = true;
					// Measured once per spin: the angle left until y reaches the next lower
					// multiple of 180, since y decreases. For y = 100 that is 100 degrees down to
					// 0; y = 30 is under 45, so 180 is added and the coin travels 210 degrees to
					// 180.
					totalRemainAngle = (360 + coin.eulerAngles.y)%180 ;
					if(totalRemainAngle < 45){
						totalRemainAngle += 180;
					}
					
					remainAngle = totalRemainAngle ;
				}
				
				
				// The speed falls in proportion to the angle still left, so halfway through it is
				// capped at 120. The 60 floor keeps the coin from stalling short of the target.
				float speedCap = remainAngle/totalRemainAngle*rotateNormalSpeed;
				if(speedCap < currentSpeed){
					currentSpeed = speedCap;
				}
				
				currentSpeed =  (currentSpeed < rotateMinSpeed)?rotateMinSpeed:currentSpeed;
				
				remainAngle -= currentSpeed*Time.deltaTime;
				if(remainAngle <0){
					
					// The overshoot is removed so the Rotate below turns exactly the distance
					// left: with 5 degrees left, speed 60 and a frame of 0.1 s, remainAngle
					// becomes -1 and the speed becomes (-1 + 6) / 0.1 = 50, which turns 5 degrees.
					currentSpeed = (remainAngle + currentSpeed*Time.deltaTime)/Time.deltaTime;
					
					coinState = CoinState.STOP;
					// The coin stops near 0 or 180, so 180 reads as FOOTBALL and 0 as HELMET.
					float angle = (coin.eulerAngles.y + 360)%360;
					if(angle > 90 && angle < 270){
						rotateResult = TwoSide.FOOTBALL;
					}else{
						rotateResult = TwoSide.HELMET;
					}
					
					showDialog(true);
				}
			}else{
				currentSpeed -= deceleration*Time.deltaTime;
			}
			
			coin.Rotate(Vector3.up, -currentSpeed*Time.deltaTime) ;
			break;
		case CoinState.STOP:
			
			break;

		}
		
		// Saved every frame so show can restore the coin's orientation after the object is hidden.
		coinRotateAngle = coin.eulerAngles.y;

		
		// Each click flag is cleared before acting on it, so one click acts only once.
		if(btHelmet.isClick){
			btHelmet.isClick = false;
			startGuess(TwoSide.HELMET);
		}
		
		if(btFootball.isClick){
			btFootball.isClick = false;
			startGuess(TwoSide.FOOTBALL);
		}
		
		if(btNext.isClick){
			btNext.isClick = false;
			Stadium.getInstance().isGuessOver = true;
		}
		// Kick sets guessResult to false and Receive sets it to true; either one ends the toss.
		if(btKick.isClick){
			btKick.isClick = false;
			Stadium.getInstance().guessResult = false;
			Stadium.getInstance().isGuessOver = true;
		}
		
		if(btReceive.isClick){
			btReceive.isClick = false;
			Stadium.getInstance().guessResult = true;
			Stadium.getInstance().isGuessOver = true;
		}
	}
	
	/// <summary>
	/// Gives a random high-speed hold of 0.5 to 1.25 s and clears isSetRemainAngel so the braking
	/// target is measured again. Hiding the pick buttons stops a second pick during the spin.
	/// </summary>
	void startGuess(TwoSide _select){
		selectResult = _select;
		
		coinState = CoinState.ROTATING_SPEED_UP;
		highSpeedTime = Random.Range(0.5f, 1.25f);
		
		isSetRemainAngel = false;
		
		btHelmet.gameObject.active = false;
		btFootball.gameObject.active = false;
	}
	
	
	
	/// <summary>
	/// Reapplies the saved angle first. A saved quit rebuilds its dialog and consumes the flag.
	/// During the slow spin only the dialog is hidden, so the pick buttons stay available.
	/// Otherwise the pick buttons are hidden and a stopped toss shows its dialog without picking
	/// the opponent's side again.
	/// </summary>
	public void show(){
		gameObject.SetActiveRecursively(true);
		
		coin.eulerAngles = MathHelper.setY(coin.eulerAngles, coinRotateAngle) ;
		
		if(GameData.hasSavedProgress && GameData.isGuessCoinQuit){
			coinState = CoinState.STOP;
			
			recoverState();
			GameData.hasSavedProgress = false;
			return ;
		}
		
		if(coinState== CoinState.ROTATING_NORMAL){
			ojDialog.SetActiveRecursively(false);
			return;
		}
		
		if(coinState == CoinState.STOP){
			showDialog(false);
			btHelmet.gameObject.active = false;
			btFootball.gameObject.active = false;
		}else{
			ojDialog.SetActiveRecursively(false);
			btHelmet.gameObject.active = false;
			btFootball.gameObject.active = false;
		}
	}
	
	/// <summary>
	/// Sets selectResult and rotateResult to a matching or non-matching pair, so that a second
	/// Escape saves the same guessCoinResult. On a loss, guessResult is restored from the saved
	/// opponent choice.
	/// </summary>
	void recoverState(){
		btHelmet.gameObject.active = false;
		btFootball.gameObject.active = false;
		ojDialog.SetActiveRecursively(true);
		if(GameData.guessCoinResult){
			btNext.gameObject.active = false;
			txtGuessDescribe.gameObject.SetActiveRecursively(false);
			
			txtGuessResult.setText(strGuessRight);
			selectResult = TwoSide.FOOTBALL; 
			rotateResult = TwoSide.FOOTBALL ;
		}else{
			rotateResult = TwoSide.FOOTBALL;
			selectResult = TwoSide.HELMET;
			btKick.gameObject.active = false;
			btReceive.gameObject.active = false;
			
			txtGuessResult.setText(strGuessWrong);
			
			if(GameData.isOpponentSelectOffensive){
				txtGuessDescribe.setText(strDescribeDefensive);
				Stadium.getInstance().guessResult = false;
			}else{
				txtGuessDescribe.setText(strDescribeOffensive);
				Stadium.getInstance().guessResult = true;
			}
		}
	}
	
	/// <summary>
	/// A win hides Next and the description, leaving Kick and Receive. A loss hides those two and
	/// leaves Next. When willSelectResult is false, guessResult and the description text are left
	/// as they were.
	/// </summary>
	void showDialog(bool willSelectResult){
		ojDialog.SetActiveRecursively(true);
		if(rotateResult == selectResult){
			btNext.gameObject.active = false;
			txtGuessDescribe.gameObject.SetActiveRecursively(false);
			
			txtGuessResult.setText(strGuessRight);
		}else{
			btKick.gameObject.active = false;
			btReceive.gameObject.active = false;
			
			txtGuessResult.setText(strGuessWrong);
			
			if(willSelectResult){
				
				if(MathHelper.isProbabilityTrue(probabilityOpponentSelectOffensive)){
					txtGuessDescribe.setText(strDescribeDefensive);
					Stadium.getInstance().guessResult = false;
				}else{
					txtGuessDescribe.setText(strDescribeOffensive);
					Stadium.getInstance().guessResult = true;
				}
			}
		}
		
		
		
	}
	
	
	void OnDestroy(){
		base.OnDestroy();
	}
	
	/// <summary>
	/// Static, so it can be called before the screen exists; the random start angle takes effect
	/// when show applies coinRotateAngle.
	/// </summary>
	public static void reset(){
		coinState = CoinState.ROTATING_NORMAL;
		currentSpeed = rotateNormalSpeed;
		coinRotateAngle = Random.Range(0, 360);
	}
	
	public void hide(){
		gameObject.SetActiveRecursively(false);
		coinRotateAngle = coin.eulerAngles.y;
	}
	
	public bool isShowing(){
		return gameObject.active;
	}
	
	public BackgroundType getBackgroundType(){
		return BackgroundType.STADIUM;
	}
	public UIHeadType getHeadType(){
		return UIHeadType.COIN;
	}
	public HeadTitleType getHeadTitleType(){
		if(GameController.gameMode == GameMode.QUICK_FIRE){
			return HeadTitleType.QUICK_FIRE;
		}else{
			return HeadTitleType.CHAMPIONSHIPS;
		}
		
	}
	
	/// <summary>
	/// Only the two pick buttons change state; the dialog buttons are left alone.
	/// </summary>
	public void enableButtons(){
		btHelmet.setState(ButtonState.Normal);
		btFootball.setState(ButtonState.Normal);
	}
	public void disableButtons(){
		btHelmet.setState(ButtonState.Disable);
		btFootball.setState(ButtonState.Disable);
	}
}
