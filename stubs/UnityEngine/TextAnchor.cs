// Stand-in for Unity's TextAnchor (not the real Unity engine).
namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft,
		UpperRight
	}
}
