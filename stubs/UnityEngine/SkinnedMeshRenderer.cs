// Stand-in for Unity's SkinnedMeshRenderer (not the real Unity engine).
namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
	}
}
