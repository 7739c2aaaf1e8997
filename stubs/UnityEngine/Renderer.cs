// Stand-in for Unity's Renderer (not the real Unity engine). Nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material material
		{
			set { }
		}
	}
}
