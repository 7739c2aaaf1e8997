// Stand-in for Unity's Time (not the real Unity engine). Engine.step() advances it
// by a fixed frame time, never by the wall clock, so runs repeat.
namespace UnityEngine
{
	public static class Time
	{
		internal static float delta;
		internal static double scaledTime;
		internal static double realTime;
		static float scale = 1f;

		public static float deltaTime
		{
			get { return delta; }
		}

		public static float time
		{
			get { return (float)scaledTime; }
		}

		// Unscaled seconds of engine frames since the start (or Engine.reset()).
		public static float realtimeSinceStartup
		{
			get { return (float)realTime; }
		}

		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}
	}
}
