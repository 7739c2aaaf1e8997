// Stand-in for Unity's Touch (not the real Unity engine). The host makes no touches.
namespace UnityEngine
{
	public struct Touch
	{
		public TouchPhase phase { get { return default(TouchPhase); } }
		public Vector2 position { get { return default(Vector2); } }
	}
}
