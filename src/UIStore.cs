/*
 * Runs the store screen. The array index of each buy and equip button is cast to GameItem.Type, so
 * button order must follow that enum. A buy spends coins and refreshes the item count and the head
 * coin display, or moves the store swiper right when coins fall short. An equip button toggles the
 * item and swaps its texture. show refreshes counts, descriptions, costs and equip textures;
 * enableButtons and disableButtons touch only the buy buttons.
 */
using System;
using UnityEngine;

public class UIStore : MonoBehaviour, UIBase {
    
    public MyText[] txtItemCountList;
    public MyButton[] btBuyList;
    public MyText[] txtDescribeList;
    public MyText[] txtCoinList;
    public Texture imgEquip;
    public Texture imgEquiped;
    public MyButton[] btEquipList;

    void Start() {
    }

    void Update() {
        // Stops at the first clicked buy button, so at most one purchase happens per frame.
        for(int i=0;i<btBuyList.Length;i++) {
            if (btBuyList[i].isClick) {
                btBuyList[i].isClick = false;
                GameItem.Type itemType = (GameItem.Type)i;
                int need = GameItem.getItemCost(itemType);
                if(GameData.coins >= need) {
                    // Coins are deducted before buyItem, and buyItem's return value is shown as
                    // the new owned count.
                    GameData.coins -= need;
                    int amount = GameItem.buyItem(itemType, 1);
                    txtItemCountList[i].setText(amount.ToString());
                    UIHeadCoin.instance.updateCoins();
                } else {
                    MonoInstance<UIStoreSwiper>.instance.moveTo(UIStoreSwiper.ShowPosType.RIGHT);
                }
                break;
            }
        }
        for(int i=0;i<btEquipList.Length;i++) {
            if(btEquipList[i].isClick) {
                btEquipList[i].isClick = false;
                // The new texture shows the state after the toggle: imgEquiped once equipped,
                // imgEquip once removed.
                if(GameItem.isItemEquiped((GameItem.Type)i)) {
                    GameItem.unequipItem((GameItem.Type)i);
                    btEquipList[i].changeMainTexture(imgEquip);
                } else {
                    GameItem.equipItem((GameItem.Type)i);
                    btEquipList[i].changeMainTexture(imgEquiped);
                }
            }
        }
    }

    public void show() {
        gameObject.SetActiveRecursively(true);
        // The description and cost texts use the same i, so those arrays need at least as many
        // entries as txtItemCountList.
        for(int i=0;i<txtItemCountList.Length;i++) {
            txtItemCountList[i].setText(GameItem.getItemAmounts((GameItem.Type)i).ToString());
            txtDescribeList[i].setText(GameItem.getItemDescribe((GameItem.Type)i));
            txtCoinList[i].setText(GameItem.getItemCost((GameItem.Type)i).ToString());
        }
        for(int i=0;i<btEquipList.Length;i++) {
            if(GameItem.isItemEquiped((GameItem.Type)i)) {
                btEquipList[i].changeMainTexture(imgEquiped);
            } else {
                btEquipList[i].changeMainTexture(imgEquip);
            }
        }
    }

    public void hide() {
        gameObject.SetActiveRecursively(false);
    }

    public bool isShowing() {
        return gameObject.active;
    }

    public BackgroundType getBackgroundType() {
        return BackgroundType.STADIUM;
    }

    public UIHeadType getHeadType() {
        return UIHeadType.COIN;
    }

    public HeadTitleType getHeadTitleType() {
        return HeadTitleType.STORE;
    }

    public void enableButtons() {
        for(int i=0;i<btBuyList.Length;i++) {
            btBuyList[i].setState(ButtonState.Normal);
        }
    }

    public void disableButtons() {
        for(int i=0;i<btBuyList.Length;i++) {
            btBuyList[i].setState(ButtonState.Disable);
        }
    }

    /// <summary>
    /// Returns true as soon as any buy button is in the Actived state; equip buttons are not
    /// checked.
    /// </summary>
    public Boolean isButtonActived() {
        for(int i=0;i<btBuyList.Length;i++) {
            if(btBuyList[i].state == ButtonState.Actived) {
                return true;
            }
        }
        return false;
    }
}
