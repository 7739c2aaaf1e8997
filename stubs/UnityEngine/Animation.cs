// Stand-in for Unity's Animation (not the real Unity engine): it remembers what
// plays; nothing moves. A clip the host registered with an event calls that event's
// method on the object's MonoBehaviours when the clip has played its length.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		bool playing;
		string playingClip = "";
		float playedTime;

		class Clip
		{
			public float length;
			public string eventFunction;
			public int argument;
		}

		static Dictionary<string, Clip> clips = new Dictionary<string, Clip>();

		// Host API: a clip of that length whose end calls eventFunction(argument).
		public static void registerClip(string name, float length, string eventFunction, int argument)
		{
			Clip clip = new Clip();
			clip.length = length;
			clip.eventFunction = eventFunction;
			clip.argument = argument;
			clips[name] = clip;
		}

		internal void advance(float deltaTime)
		{
			Clip clip;
			if (!playing || !clips.TryGetValue(playingClip, out clip))
			{
				return;
			}
			playedTime += deltaTime;
			if (playedTime < clip.length)
			{
				return;
			}
			playing = false;
			List<Component> components = new List<Component>(gameObject.components);
			for (int i = 0; i < components.Count; i++)
			{
				MethodInfo method = components[i].GetType().GetMethod(clip.eventFunction, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (components[i] is MonoBehaviour && method != null)
				{
					method.Invoke(components[i], new object[] { clip.argument });
				}
			}
		}
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
				{
					s = new AnimationState();
					states[name] = s;
				}
				return s;
			}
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
			playedTime = 0f;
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
				AnimationState s = new AnimationState();
				s.layer = pair.Value.layer;
				copy[pair.Key] = s;
			}
			states = copy;
		}
	}
}
