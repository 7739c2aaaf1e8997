// Stand-in for Unity's AudioSource (not the real Unity engine): it keeps its state; no sound.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		float sourceVolume = 1f;
		bool playing;
		bool muted;
		AudioClip sourceClip;

		public float volume
		{
			get { return sourceVolume; }
			set { sourceVolume = Mathf.Clamp01(value); }
		}

		public bool mute
		{
			get { return muted; }
			set { muted = value; }
		}

		public AudioClip clip
		{
			get { return sourceClip; }
			set { sourceClip = value; }
		}

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}

		public void Pause()
		{
			playing = false;
		}
	}
}
