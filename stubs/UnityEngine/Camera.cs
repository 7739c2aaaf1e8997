// Stand-in for Unity's Camera (not the real Unity engine): a plain perspective
// projection for WorldToScreenPoint; nothing is drawn.
using System;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		float fov = 60f;

		public float fieldOfView
		{
			get { return fov; }
		}

		public int pixelWidth
		{
			get { return Screen.width; }
		}

		public int pixelHeight
		{
			get { return Screen.height; }
		}

		// Screen pixels (origin bottom left); z is the distance along the view direction.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Transform t = transform;
			Vector3 local = position;
			if ((object)t != null)
			{
				local = Quaternion.inverse(t.rotation) * (position - t.position);
			}
			float halfH = pixelHeight * 0.5f;
			float halfW = pixelWidth * 0.5f;
			float depth = local.z;
			if (Math.Abs(depth) < 1e-6f)
			{
				depth = 1e-6f;
			}
			float focal = halfH / (float)Math.Tan(fov * Math.PI / 360.0);
			return new Vector3(halfW + local.x / depth * focal, halfH + local.y / depth * focal, local.z);
		}
	}
}
