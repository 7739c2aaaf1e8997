// Stand-in for Unity's Renderer (not the real Unity engine). Nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material currentMaterial;

		public Material material
		{
			get { return currentMaterial; }
			set { currentMaterial = value; }
		}
	}
}
