/*
 * Runs the skill upgrade store, where row index i ties together button i, propertyList[i], both
 * text lists, nameList[i], upgrageList[i] and the skill (SkillType)i. show() fills every row from
 * UserCenter's current levels and costs. Update watches the buttons and spends GameData.coins on
 * an upgrade, then refreshes that row and the header coin count. When coins run short, it slides
 * the store panel over instead.
 */
using UnityEngine;

public class UIUpgrade : MonoBehaviour,UIBase
{
    public MyButton[] btUpgradeList;
    public PropertyTextures[] propertyList;

    public MyText[] txtDescribeList;
    public MyText[] txtCoinList;

    public static string[] nameList = { "SPIN ", "JUKE ", "SPEED ", "PASS ", "PASS ", "SHOOT " };//对应SkillType

    //属性升级后的描述文字  对应UpgradeLevel
    public static string[][] upgrageList = { 
                                             new string[]{"+5% ability","+10% ability","+15% ability","+20% ability","+30% ability","Max"},
                                             new string[]{"+5% ability","+10% ability","+15% ability","+20% ability","+30% ability","Max"},
                                             new string[]{"+5% ability","+10% ability","+15% ability","+20% ability","+30% ability","Max"},
                                             new string[]{"+5% accuracy","+10% accuracy","+15% accuracy","+20% accuracy","+30% accuracy","Max"},
                                             new string[]{"+5-yds distance","+10-yds distance","+15-yds distance","+20-yds distance","+25-yds distance","Max"},
                                             new string[]{"+3-yds distance","+6-yds distance","+9-yds distance","+12-yds distance","+15-yds distance","Max"}
                                            
                                           };

	void Start ()
    {
        // Only reports a count mismatch, and only with debug logging on; the arrays are still
        // indexed as parallel everywhere else.
        if (btUpgradeList.Length != propertyList.Length || btUpgradeList.Length != UserCenter.SKILL_TYPE_COUNT)
        {
            if (GameController.isDebugLog)
            {
                Debug.LogError("skill count should be equal with UserCenter.SKILL_TYPE_COUNT");
            }
        }
	}
	
	void Update ()
    {
        // At most one button is handled per frame: the loop breaks after the first clicked one,
        // whether or not it led to an upgrade.
        for (int i = 0; i < btUpgradeList.Length; i += 1)
        {
            if (btUpgradeList[i].isClick)//属性升级
            {
                btUpgradeList[i].isClick = false;
                SkillType skillType = (SkillType)i;
                // Clicks on a fully upgraded skill are dropped.
                if (!UserCenter.isSkillFullUpgrade(skillType))
                {
                    int needCoins = UserCenter.getSkillUpgradeCoins(skillType);
                    if (GameData.coins >= needCoins)//资金足够,可以升级
                    {
                        GameData.coins -= needCoins;
                        // The returned level sets the bar fill and the description, so SPEED at
                        // level 2 reads "SPEED +15% ability"; each row holds six texts, so the
                        // level cast to int must stay within 0..5.
                        UpgradeLevel level = UserCenter.upgradeSkill(skillType);
                        propertyList[i].setProperty((int)level);
                        MonoInstance<AudioController>.instance.playSound(AudioName.SKILL_UP);
                        
                        txtDescribeList[i].setText(nameList[i] + upgrageList[i][(int)level]);
                        // The cost shown is the next upgrade's price, fetched after upgrading;
                        // once the skill is maxed the cost text is disabled.
                        txtCoinList[i].setText(UserCenter.getSkillUpgradeCoins(skillType).ToString());
                        if(UserCenter.isSkillFullUpgrade(skillType))
                        {
                            txtCoinList[i].setEnable(false);
                        }
                        UIHeadCoin.instance.updateCoins();
                        
                    }
                    else//提示金钱不足
                    {
                        // When coins are short, the store swiper moves to its right position
                        // instead.
                        MonoInstance<UIStoreSwiper>.instance.moveTo(UIStoreSwiper.ShowPosType.RIGHT);
                    }
                }
                break;
            }
        }
	}

    public void show()
    {
        gameObject.SetActiveRecursively(true);   
        // Loops over propertyList, so both text lists must be at least as long.
        for (int i = 0; i < propertyList.Length; i += 1)
        {
            SkillType skillType = (SkillType)i;
            UpgradeLevel level = UserCenter.getSkillUpgradeLevel(skillType);
            propertyList[i].setProperty((int)level);
            txtDescribeList[i].setText(nameList[i] + upgrageList[i][(int)level]);
            txtCoinList[i].setText(UserCenter.getSkillUpgradeCoins(skillType).ToString());
            if (UserCenter.isSkillFullUpgrade(skillType))
            {
                txtCoinList[i].setEnable(false);
            }
        }
    }
    public void hide()
    {
        gameObject.SetActiveRecursively(false);
    }
    public bool isShowing()
    {
        return gameObject.active;
    }

    public BackgroundType getBackgroundType()
    {
        return BackgroundType.STADIUM;
    }
    public UIHeadType getHeadType()
    {
        return UIHeadType.COIN;
    }
    public HeadTitleType getHeadTitleType()
    {
        return HeadTitleType.STORE;
    }
    public void enableButtons()
    {
        for (int i = 0; i < btUpgradeList.Length; i++)
        {
            btUpgradeList[i].setState(ButtonState.Normal);
        }
    }
    public void disableButtons()
    {
        for (int i = 0; i < btUpgradeList.Length; i++)
        {
            btUpgradeList[i].setState(ButtonState.Disable);
        }
    }
    /// <summary>
    /// True while any upgrade button is in the Actived state.
    /// </summary>
    public bool isButtonActived()
    {
        for (int i = 0; i < btUpgradeList.Length; i++)
        {
            if (btUpgradeList[i].state == ButtonState.Actived)
            {
                return true;
            }
        }
        return false;
    }
}
