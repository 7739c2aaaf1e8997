// Stand-in for app-store billing (not the real thing): nothing is ever bought.
// A purchase answers unpaid (onDone(false)) unless a test set testPaid = true.
public static class AppStoreBilling
{
	// Only a test sets this.
	public static bool testPaid;
	public static int purchasesAsked;
	public static string lastProductId;
	public static bool closed;

	public static void reset()
	{
		testPaid = false;
		purchasesAsked = 0;
		lastProductId = null;
		closed = false;
	}

	public static void purchase(string productId, System.Action<bool> onDone)
	{
		purchasesAsked++;
		lastProductId = productId;
		if (onDone != null)
		{
			onDone(testPaid);
		}
	}

	public static void close()
	{
		closed = true;
	}

	public static bool isAdFreeOwned()
	{
		return testPaid;
	}
}
