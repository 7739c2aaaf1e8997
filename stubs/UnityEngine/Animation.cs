// Stand-in for Unity's Animation (not the real Unity engine): it remembers what
// plays; nothing moves and no animation events fire.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		bool playing;
		string playingClip = "";

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
				{
					s = new AnimationState(name);
					states[name] = s;
				}
				return s;
			}
		}

		public bool isPlaying
		{
			get { return playing; }
		}

		// The clip last played ("" for the default clip); a stand-in extra for tests.
		public string clipPlaying
		{
			get { return playingClip; }
		}

		public bool Play()
		{
			playing = true;
			playingClip = "";
			return true;
		}

		public bool Play(string animationName)
		{
			playing = true;
			playingClip = animationName;
			return true;
		}

		public void Stop()
		{
			playing = false;
		}

		internal override void afterClone()
		{
			Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> pair in states)
			{
				AnimationState s = new AnimationState(pair.Key);
				s.layer = pair.Value.layer;
				copy[pair.Key] = s;
			}
			states = copy;
		}
	}
}
