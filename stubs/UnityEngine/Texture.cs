// Stand-in for Unity's Texture (not the real Unity engine): a named placeholder.
namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture()
		{
		}

		public Texture(string name)
		{
			this.name = name;
		}
	}
}
