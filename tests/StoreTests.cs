using UnityEngine;
using Xunit;

public class StoreTests : Game
{
	void openStore()
	{
		startAtMainMenu();
		run( "click btStore\nwait 2" );
	}

	// As the host clicks, for buttons whose names repeat on other panels.
	static void click( MyButton button )
	{
		Rect rect = button.getScreenRect();
		Input.setMousePosition( new Vector3( rect.x + rect.width / 2, rect.y + rect.height / 2, 0 ) );
		Input.setMouseButton( true );
		Engine.step();
		Input.setMouseButton( false );
		Engine.run( 0.2f );
	}

	// Drags across the store at the screen's middle height, then holds still before the release.
	static void slowDrag( float x1, float x2 )
	{
		Input.setMousePosition( new Vector3( x1 * Screen.width, Screen.height / 2, 0 ) );
		Input.setMouseButton( true );
		Engine.step();
		// Eleven positions (i = 0 to 10) with one frame each, so the first is x1 and the last x2.
		// From 0.8 to 0.2 the sixth position is 0.5 of the width.
		for( int i = 0 ; i <= 10 ; i++ )
		{
			Input.setMousePosition( new Vector3( ( x1 + ( x2 - x1 ) * i / 10 ) * Screen.width, Screen.height / 2, 0 ) );
			Engine.step();
		}
		// Holding still before the release brings the drag speed near zero, so the snap is judged
		// by distance alone.
		Engine.run( 0.3f );
		Input.setMouseButton( false );
		Engine.run( 2 );
	}

	static UIStoreSwiper.ShowPosType swiperPos()
	{
		return MonoInstance<UIStoreSwiper>.instance.currentPosType;
	}

	[Fact]
	public void anItemCostsItsPriceOnlyWhenAffordable()
	{
		openStore();
		run( "click btBuyList1" );
		Assert.Equal( GameData.START_COINS - GameItem.getItemCost( GameItem.Type.GLOVES ), GameData.coins );
		Assert.Equal( 1, GameItem.getItemAmounts( GameItem.Type.GLOVES ) );
		// Ten coins are taken to be under the gloves' price. The refused buy must leave coins and
		// amount unchanged and end with the swiper on RIGHT.
		GameData.coins = 10;
		run( "click btBuyList1\nwait 2" );
		Assert.Equal( 10, GameData.coins );
		Assert.Equal( 1, GameItem.getItemAmounts( GameItem.Type.GLOVES ) );
		Assert.Equal( UIStoreSwiper.ShowPosType.RIGHT, swiperPos() );
	}

	[Fact]
	public void anEquippedItemIsUsedUpByAMatch()
	{
		openStore();
		run( "click btBuyList0\nclick btEquipList0\nclick btBack\nwait 2" );
		Assert.True( GameItem.isItemEquiped( GameItem.Type.SHOES ) );
		GameData.isInTutorial = false;
		run( "click btQuickFire\nwait 2\nclick btPlay\nwait 4" );
		Assert.Equal( 0, GameItem.getItemAmounts( GameItem.Type.SHOES ) );
	}

	[Fact]
	public void anUpgradeTakesItsCostAndAFullSkillIsRefused()
	{
		openStore();
		int cost = UserCenter.getSkillUpgradeCoins( SkillType.JUKE );
		run( "click btUpgradeList1" );
		Assert.Equal( UpgradeLevel.LEVEL_1, UserCenter.getSkillUpgradeLevel( SkillType.JUKE ) );
		Assert.Equal( GameData.START_COINS - cost, GameData.coins );
		// Forcing SHOOT to the top level makes it full, so its upgrade click must not charge.
		GameData.upgradeLevels[(int)SkillType.SHOOT] = (int)UpgradeLevel.LEVEL_5;
		run( "click btUpgradeList5" );
		Assert.Equal( GameData.START_COINS - cost, GameData.coins );
	}

	[Fact]
	public void aCoinPackAddsItsCoinsOnlyWhenPaid()
	{
		openStore();
		MyButton pack = MonoInstance<UIStoreSwiper>.instance.uiMoreCoins.btBuyList[2];
		// Without testPaid the purchase must add nothing.
		click( pack );
		Assert.Equal( GameData.START_COINS, GameData.coins );
		AppStoreBilling.testPaid = true;
		click( pack );
		Assert.Equal( GameData.START_COINS + BillingManager.COINS_ADD[2], GameData.coins );
		// The header shows the new total, not only the stored value.
		Assert.Equal( GameData.coins.ToString(), UIHeadCoin.instance.txtCoins.guiText.text );
	}

	[Fact]
	public void theSwiperSnapsByDistanceWhenSlowAndBySpeedWhenFast()
	{
		openStore();
		Assert.Equal( UIStoreSwiper.ShowPosType.MIDDLE, swiperPos() );
		// A slow drag of 0.2 of the width is too short and must stay on MIDDLE, while the 0.6 drag
		// below moves to RIGHT.
		slowDrag( 0.5f, 0.3f );
		Assert.Equal( UIStoreSwiper.ShowPosType.MIDDLE, swiperPos() );
		slowDrag( 0.8f, 0.2f );
		Assert.Equal( UIStoreSwiper.ShowPosType.RIGHT, swiperPos() );
		// Made as one command, this drag is as short as the first one, yet it still moves back to
		// MIDDLE.
		run( "drag 0.5 0.5 0.7 0.5\nwait 2" );
		Assert.Equal( UIStoreSwiper.ShowPosType.MIDDLE, swiperPos() );
	}

	[Fact]
	public void whatTheStoreSoldIsThereAfterARestart()
	{
		openStore();
		run( "click btUpgradeList2\ndrag 0.3 0.5 0.9 0.5\nwait 2\nclick btBuyList2\nclick btEquipList2\nclick btBack\nwait 2" );
		// Taken after all spending, so the restart must show exactly this.
		int coins = GameData.coins;
		GameData.isLoaded = false;
		start();
		run( "wait 2\ntap 0.5 0.5\nwait 3\nclick btStore\nwait 2" );
		Assert.Equal( coins.ToString(), UIHeadCoin.instance.txtCoins.text );
		Assert.Equal( UpgradeLevel.LEVEL_1, UserCenter.getSkillUpgradeLevel( SkillType.SPEED ) );
		Assert.Equal( "1", MonoInstance<UIStoreSwiper>.instance.uiStore.txtItemCountList[2].text );
		Assert.True( GameItem.isItemEquiped( GameItem.Type.HELMET ) );
	}

	[Fact]
	public void theVideoButtonHidesOnTheMainMenuAndFollowsTheAds()
	{
		startAtMainMenu();
		Assert.Null( GameHost.Host.findButton( "btMovie" ) );
		AdsService.videoReady = false;
		run( "click btStore\nwait 2" );
		Assert.Equal( ButtonState.Disable, GameHost.Host.findButton( "btMovie" ).state );
		AdsService.videoReady = true;
		// The wait gives the button time to follow the changed ad state.
		run( "wait 1.5" );
		Assert.Equal( ButtonState.Normal, GameHost.Host.findButton( "btMovie" ).state );
	}

	[Fact]
	public void theMoreCoinsDialogCoversTheMenuUntilItsBackButton()
	{
		startAtMainMenu();
		UIController controller = MonoInstance<UIController>.instance;
		UIBase menu = controller.currentUI;
		// Set before showPopUp so the store opens as the more-coins dialog.
		UIStoreSwiper.storeType = StoreType.MORE_COINS_DIALOG;
		controller.showPopUp( MonoInstance<UIStoreCreator>.instance, true, UIChangeType.FADE );
		run( "wait 2" );
		Assert.True( MonoInstance<UIStoreSwiper>.instance.isShowing() );
		Assert.False( menu.isShowing() );
		run( "click btBack\nwait 2" );
		Assert.False( MonoInstance<UIStoreSwiper>.instance.isShowing() );
		Assert.True( menu.isShowing() );
		Assert.Equal( "UIMainMenu", screen() );
	}
}
