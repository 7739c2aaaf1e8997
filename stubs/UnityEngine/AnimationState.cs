// Stand-in for Unity's AnimationState (not the real Unity engine).
namespace UnityEngine
{
	public class AnimationState
	{
		string stateName;
		int stateLayer;

		public AnimationState(string name)
		{
			stateName = name;
		}

		public string name
		{
			get { return stateName; }
		}

		public int layer
		{
			get { return stateLayer; }
			set { stateLayer = value; }
		}
	}
}
