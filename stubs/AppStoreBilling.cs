// Stand-in for app-store billing (not the real thing): nothing is ever bought.
// A purchase answers unpaid (onDone(false)) unless a test set testPaid = true.
public static class AppStoreBilling
{
	// Only a test sets this.
	public static bool testPaid;

	public static void purchase(string productId, System.Action<bool> onDone)
	{
		if (onDone != null)
		{
			onDone(testPaid);
		}
	}

	public static void close()
	{
	}

	public static bool isAdFreeOwned()
	{
		return testPaid;
	}
}
