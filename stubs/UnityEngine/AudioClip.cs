// Stand-in for Unity's AudioClip (not the real Unity engine): a named placeholder.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip()
		{
		}

		public AudioClip(string name)
		{
			this.name = name;
		}
	}
}
