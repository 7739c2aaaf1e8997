// Stand-in for Unity's GUIElement (not the real Unity engine).
namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
	}
}
