// Stand-in for Unity's Screen (not the real Unity engine).
namespace UnityEngine
{
	public static class Screen
	{
		static int screenWidth = 960;
		static int screenHeight = 640;

		public static int width
		{
			get { return screenWidth; }
		}

		public static int height
		{
			get { return screenHeight; }
		}
	}
}
