// Stand-in for Unity's Random (not the real Unity engine). Seeded (default 1) so
// runs repeat; set Random.seed to change it. Engine.reset() restores seed 1.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random generator = new System.Random(1);

		public static int seed
		{
			set
			{
				generator = new System.Random(value);
			}
		}

		// max is excluded.
		public static int Range(int min, int max)
		{
			if (max <= min)
			{
				return min;
			}
			return generator.Next(min, max);
		}

		// max is included.
		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}

		public static float value
		{
			get { return (float)generator.NextDouble(); }
		}
	}
}
