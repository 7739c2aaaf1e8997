// Stand-in for Unity's KeyCode (not the real Unity engine): only the key the game reads.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}
}
