// Stand-in for Unity's Material (not the real Unity engine): a named placeholder.
namespace UnityEngine
{
	public class Material : Object
	{
		public Material()
		{
		}
	}
}
