/*
 * Runs the pre-match skill upgrade screen. Update polls the upgrade buttons and uses each button's
 * index as the SkillType. If the player has enough coins it spends them, raises the level through
 * UserCenter and refreshes that row; otherwise it switches to the coin store. show resets the play
 * flag and redraws every row through updateModeView. The header title depends on the current game
 * mode.
 */
using UnityEngine;

public class UIPrepare : MonoInstance<UIPrepare>, UIBase
{
	
	public GameObject ojUpgrade;

	public bool isTouchContinue;
	public Rect exclusiveTouchContinueRect;
	public MyButton btPlay;
	
	public MyButton[] btUpgradeList;
	public PropertyTextures[] propertyList;
	public MyText[] txtDescribeUpgradeList;
	public MyText[] txtCoinList;
	
	void Update ()
	{
		
		// No button is handled while a UI transition is running.
		if(MonoInstance<UIController>.instance.isChangingUI){
			return;
		}
		
		for(int i=0;i<btUpgradeList.Length;i++){
			if(btUpgradeList[i].isClick){
				btUpgradeList[i].isClick = false;
				// Index i is cast straight to SkillType, so btUpgradeList, propertyList,
				// txtDescribeUpgradeList and txtCoinList must all list skills in the same order.
				SkillType skillType = (SkillType)i;
				if(!UserCenter.isSkillFullUpgrade(skillType)){
					int coins = UserCenter.getSkillUpgradeCoins(skillType);
					if(GameData.coins>=coins){
						GameData.coins -= coins;
						UpgradeLevel upgradeLevel = UserCenter.upgradeSkill(skillType);
						
						// The new level picks both the property display and the description, e.g.
						// level 2 shows upgrageList[i][2].
						propertyList[i].setProperty((int)upgradeLevel);
						MonoInstance<AudioController>.instance.playSound(AudioName.SKILL_UP);
						
						txtDescribeUpgradeList[i].setText(UIUpgrade.nameList[i]+UIUpgrade.upgrageList[i][(int)upgradeLevel]);
						// The price is read again after upgrading, so the label shows the cost of
						// the next level.
						txtCoinList[i].setText(UserCenter.getSkillUpgradeCoins(skillType)+"");
						if(UserCenter.isSkillFullUpgrade(skillType)){
							txtCoinList[i].setEnable(false);
						}
						UIHeadCoin.instance.updateCoins();
					}else{
						// The store type is set before fading to the store UI.
						UIStoreSwiper.storeType = StoreType.MORE_COINS;
						MonoInstance<UIController>.instance.changeUI(MonoInstance<UIStoreCreator>.instance,UIChangeType.FADE);
					}
				}
				// Only the first clicked upgrade button is handled in a frame, whether or not it
				// could be bought.
				break;
			}
			
			if(btPlay.isClick){
				btPlay.isClick = false;
				isTouchContinue = true;
			}
		}
		
	}
	
	public void updateModeView(){
		
		ojUpgrade.SetActiveRecursively(true);
		
		for(int i=0; i<propertyList.Length;i++){
			SkillType skillType = (SkillType)i;
			UpgradeLevel upgradeLevel = UserCenter.getSkillUpgradeLevel(skillType);
			propertyList[i].setProperty((int)upgradeLevel);
			txtDescribeUpgradeList[i].setText(UIUpgrade.nameList[i]+UIUpgrade.upgrageList[i][(int)upgradeLevel]);
			txtCoinList[i].setText(UserCenter.getSkillUpgradeCoins(skillType)+"");
			if(UserCenter.isSkillFullUpgrade(skillType)){
				txtCoinList[i].setEnable(false);
			}
		}
	}
	
	public void show ()
	{
		GameController.showFeatureView(FeatureViewPosType.LEFT);
		gameObject.SetActiveRecursively(true);
		// Cleared on every show, so a press of play from an earlier visit does not carry over.
		isTouchContinue = false;
		updateModeView();
	}
	
	public void hide ()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public bool isShowing ()
	{
		return gameObject.active;
	}
	
	public BackgroundType getBackgroundType ()
	{
		return BackgroundType.STADIUM;
	}

	public UIHeadType getHeadType ()
	{
		return UIHeadType.COIN;
	}
	
	public HeadTitleType getHeadTitleType ()
	{
		if(GameController.gameMode==GameMode.QUICK_FIRE){
			return HeadTitleType.QUICK_FIRE;
		}else{
			return HeadTitleType.CHAMPIONSHIPS;
		}
	}
	
	public void enableButtons ()
	{
	}
	
	public void disableButtons ()
	{
	}
	
	private bool isInContinueRect(Vector2 touchPos){
		// Pixels become 0..1 screen fractions, and the result is true when the touch is outside
		// exclusiveTouchContinueRect.
		Vector2 touchPos0 = new Vector2(touchPos.x/Screen.width,touchPos.y/Screen.height);
		return !MathHelper.isInRect(exclusiveTouchContinueRect,touchPos0);
	}
}
