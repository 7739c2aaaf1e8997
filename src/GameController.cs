using UnityEngine;

/// <summary>
/// Game-wide switches and the match set-up chosen in the menu; the ads, rating page and more-games
/// calls go to the ads service.
/// </summary>
public static class GameController
{
	public static GameMode gameMode = GameMode.QUICK_FIRE;
	public static float totalMatchMinute = 2;
	public static TeamName userOpponetTeam;
	public static int nextLevel;

	public static bool isDemo;
	public static bool isDebugLog;
	public static bool debug_isOnlyOneMode;
	public static bool isCreatePlayers;

	/// <summary>
	/// The launch's loading screen is up until the first screen's first frame takes it down.
	/// </summary>
	public static bool isShowingFakeLoading = true;
	public static bool hasWaitFakeLoadingOver;
	public static bool hasEnterShowFullScreenSmall;

	/// <summary>
	/// Once per level: the stand-in has no native loading to wait for, and the players are not
	/// created yet.
	/// </summary>
	public static void init()
	{
		hasWaitFakeLoadingOver = true;
		isCreatePlayers = false;
	}

	/// <summary>
	/// The loading screen of the level loader goes with its level, so nothing is left to take down.
	/// </summary>
	public static void disableFakeLoading()
	{
		isShowingFakeLoading = false;
	}

	public static void disableFeatureScreen()
	{
		AdsService.hideFeatureView();
	}

	/// <summary>
	/// A random team other than the user's.
	/// </summary>
	public static void setRandomOpponet()
	{
		int team = Random.Range( 0, ChampionshipsController.TEAM_COUNT - 1 );
		if( team >= ( int )UserCenter.getTeamName() )
		{
			team++;
		}
		userOpponetTeam = ( TeamName )team;
	}

	public static void showFullScreenSmall()
	{
		if( !getAdFree() )
		{
			AdsService.showFullScreenSmall();
		}
	}

	public static bool isFullScreenSmallShowing()
	{
		return AdsService.isFullScreenSmallShowing();
	}

	public static void hideFullScreenSmall()
	{
		AdsService.hideFullScreenSmall();
	}

	public static void showFeatureView( FeatureViewPosType pos )
	{
		if( !getAdFree() )
		{
			AdsService.showFeatureView( ( int )pos );
		}
	}

	public static void hideFeatureView()
	{
		AdsService.hideFeatureView();
	}

	public static bool CanShowAdsVersion()
	{
		return AdsService.canShowAds();
	}

	public static bool IsUnityAdsReady()
	{
		return AdsService.isVideoReady();
	}

	public static void PlayUnityAds()
	{
		if( AdsService.isVideoReady() )
		{
			AdsService.playVideo();
		}
	}

	public static bool getAdFree()
	{
		return BillingManager.isAdFree();
	}

	public static void rating()
	{
		AdsService.openRatingPage();
	}

	public static void showMoreGames()
	{
		AdsService.showMoreGames();
	}

	public static void quitGame()
	{
		Application.Quit();
	}
}
