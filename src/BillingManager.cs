using UnityEngine;

/// <summary>
/// The six coin packs of the store. A pack's coins are added only when the app store reports it
/// paid; a paid pack also makes the game ad-free (the store keeps that ownership).
/// </summary>
public class BillingManager : MonoInstance<BillingManager>
{
	public static readonly int[] COINS_ADD = { 1000, 2500, 6000, 13000, 30000, 80000 };
	public static readonly string[] GOODS_PRICE = { "$0.99", "$1.99", "$4.99", "$9.99", "$19.99", "$49.99" };
	public const string PRODUCT_ID = "coins_pack_";

	int packInPurchase;

	public void callBilling( int packIndex )
	{
		packInPurchase = packIndex;
		AppStoreBilling.purchase( PRODUCT_ID + packIndex, onPurchaseDone );
	}

	void onPurchaseDone( bool isPaid )
	{
		if( !isPaid )
		{
			return;
		}
		GameData.coins += COINS_ADD[packInPurchase];
		GameData.saveCoins();
		if( UIHeadCoin.instance != null )
		{
			UIHeadCoin.instance.updateCoins();
		}
	}

	public void closeBilling()
	{
		AppStoreBilling.close();
	}

	public static bool isAdFree()
	{
		return AppStoreBilling.isAdFreeOwned();
	}
}
