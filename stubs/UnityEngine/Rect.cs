// Stand-in for Unity's Rect (not the real Unity engine).
using System.Globalization;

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

		public float x { get { return rx; } set { rx = value; } }
		public float y { get { return ry; } set { ry = value; } }
		public float width { get { return rw; } set { rw = value; } }
		public float height { get { return rh; } set { rh = value; } }
		public float xMin { get { return rx; } }
		public float xMax { get { return rx + rw; } }
		public float yMin { get { return ry; } }
		public float yMax { get { return ry + rh; } }

		public override string ToString()
		{
			return "(x:" + rx.ToString("F2", CultureInfo.InvariantCulture) + ", y:" + ry.ToString("F2", CultureInfo.InvariantCulture) + ", width:" + rw.ToString("F2", CultureInfo.InvariantCulture) + ", height:" + rh.ToString("F2", CultureInfo.InvariantCulture) + ")";
		}
	}
}
