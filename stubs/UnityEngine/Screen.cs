// Stand-in for Unity's Screen (not the real Unity engine). The host may set the size.
namespace UnityEngine
{
	public static class Screen
	{
		static int screenWidth = 960;
		static int screenHeight = 640;

		public static int width
		{
			get { return screenWidth; }
			set { screenWidth = value; }
		}

		public static int height
		{
			get { return screenHeight; }
			set { screenHeight = value; }
		}
	}
}
