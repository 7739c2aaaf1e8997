// Stand-in for Unity's AudioSource (not the real Unity engine): no sound.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		bool muted;

		public float volume
		{
			set { }
		}

		public bool mute
		{
			get { return muted; }
			set { muted = value; }
		}

		public void Play()
		{
		}

		public void Stop()
		{
		}

		public void Pause()
		{
		}
	}
}
