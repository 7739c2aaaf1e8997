// Stand-in for Unity's Rect (not the real Unity engine).
namespace UnityEngine
{
	public struct Rect
	{
		float rx;
		float ry;
		float rw;
		float rh;

		public Rect(float x, float y, float width, float height)
		{
			rx = x;
			ry = y;
			rw = width;
			rh = height;
		}

		/// <summary>
		/// These are read-only here, while Unity's Rect also lets x, y, width and height be set.
		/// </summary>
		public float x { get { return rx; } }
		public float y { get { return ry; } }
		public float width { get { return rw; } }
		public float height { get { return rh; } }
		public float yMin { get { return ry; } }
		public float yMax { get { return ry + rh; } }
	}
}
