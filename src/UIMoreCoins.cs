/*
 * Coin-purchase screen: Start fills six coin amounts and prices from BillingManager's arrays and
 * hides the images in imgAdFreeList when the game is ad-free. Each frame, a clicked buy button
 * passes its index to BillingManager.instance.callBilling.
 */
using UnityEngine;

public class UIMoreCoins : MonoBehaviour,UIBase{

	 
	public MyButton[] btBuyList;
	public MyText[] txtCoinAdd;
	public MyText[] txtPrice;
	public GUITexture[] imgAdFreeList;
	void Start(){
		// Exactly six entries are read, so txtCoinAdd, txtPrice, btBuyList and both BillingManager
		// arrays need at least six elements.
		for(int i = 0; i < 6; i++){
			txtCoinAdd[i].setText(BillingManager.COINS_ADD[i].ToString());
			txtPrice[i].setText(BillingManager.GOODS_PRICE[i].ToString());
		}
		if(GameController.getAdFree()){
			for(int i = 0; i < imgAdFreeList.Length; i++){
				imgAdFreeList[i].enabled = false;
			}
		}
	}
	
	void Update () {
		for(int i = 0; i < 6; i++){
			if(btBuyList[i].isClick){
				btBuyList[i].isClick = false;
				BillingManager.instance.callBilling(i);
				// Stopping at the first clicked button starts at most one purchase per frame.
				break;
			}
		}
	}

	public void show(){
		gameObject.SetActiveRecursively(true);
	}
	public void hide(){
		gameObject.SetActiveRecursively(false);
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
		return HeadTitleType.STORE;
	}
	public void enableButtons(){
		for(int i = 0; i < btBuyList.Length; i++){
			btBuyList[i].setState(ButtonState.Normal);
		}
	}
	public void disableButtons(){
		for(int i = 0; i < btBuyList.Length; i++){
			btBuyList[i].setState(ButtonState.Disable);
		}
	}
	/// <summary>
	/// Returns true if any buy button is in the Actived state.
	/// </summary>
	public bool isButtonActived(){
		for(int i = 0; i < btBuyList.Length; i++){
			if(btBuyList[i].state==ButtonState.Actived)
				return true;
		}
		return false;
	} 

	
}
