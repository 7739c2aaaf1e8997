// Stand-in for Unity's Touch (not the real Unity engine). The host sets the fields.
namespace UnityEngine
{
	public struct Touch
	{
		TouchPhase touchPhase;
		Vector2 touchPosition;
		int touchFingerId;

		public Touch(TouchPhase phase, Vector2 position, int fingerId)
		{
			touchPhase = phase;
			touchPosition = position;
			touchFingerId = fingerId;
		}

		public TouchPhase phase { get { return touchPhase; } set { touchPhase = value; } }
		public Vector2 position { get { return touchPosition; } set { touchPosition = value; } }
		public int fingerId { get { return touchFingerId; } set { touchFingerId = value; } }
	}
}
