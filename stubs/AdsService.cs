// Stand-in for the ads SDK (not the real thing): no ad is ever shown.
public static class AdsService
{
	// What isVideoReady() answers; a test may set it.
	public static bool videoReady = true;
	// What canShowAds() answers; a test may set it.
	public static bool adsAllowed = true;

	static bool fullScreenSmallShowing;

	public static bool canShowAds()
	{
		return adsAllowed;
	}

	public static bool isVideoReady()
	{
		return videoReady;
	}

	public static void playVideo()
	{
	}

	public static void showFullScreenSmall()
	{
		fullScreenSmallShowing = true;
	}

	public static void hideFullScreenSmall()
	{
		fullScreenSmallShowing = false;
	}

	public static bool isFullScreenSmallShowing()
	{
		return fullScreenSmallShowing;
	}

	public static void showFeatureView(int pos)
	{
	}

	public static void hideFeatureView()
	{
	}

	public static void showMoreGames()
	{
	}

	public static void openRatingPage()
	{
	}
}
