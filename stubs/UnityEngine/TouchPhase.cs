// Stand-in for Unity's TouchPhase (not the real Unity engine).
namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}
}
