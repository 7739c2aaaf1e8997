// Stand-in for the ads SDK (not the real thing): no ad is ever shown; it only
// remembers what the game asked for, so the host and tests can read it.
public static class AdsService
{
	// What isVideoReady() answers; a test may set it.
	public static bool videoReady = true;
	// What canShowAds() answers; a test may set it.
	public static bool adsAllowed = true;
	public static int videosPlayed;
	public static int moreGamesShown;
	public static int ratingPagesOpened;
	public static int featureViewPosition = -1;

	static bool fullScreenSmallShowing;
	static bool featureViewShowing;

	public static void reset()
	{
		videoReady = true;
		adsAllowed = true;
		videosPlayed = 0;
		moreGamesShown = 0;
		ratingPagesOpened = 0;
		featureViewPosition = -1;
		fullScreenSmallShowing = false;
		featureViewShowing = false;
	}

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
		videosPlayed++;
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
		featureViewShowing = true;
		featureViewPosition = pos;
	}

	public static void hideFeatureView()
	{
		featureViewShowing = false;
	}

	public static bool isFeatureViewShowing()
	{
		return featureViewShowing;
	}

	public static void showMoreGames()
	{
		moreGamesShown++;
	}

	public static void openRatingPage()
	{
		ratingPagesOpened++;
	}
}
