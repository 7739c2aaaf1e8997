// Stand-in for Unity's RuntimePlatform (not the real Unity engine).
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsPlayer = 2,
		WindowsEditor = 7,
		Android = 11
	}
}
