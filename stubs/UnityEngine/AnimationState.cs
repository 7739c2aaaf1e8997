// Stand-in for Unity's AnimationState (not the real Unity engine).
namespace UnityEngine
{
	public class AnimationState
	{
		int stateLayer;

		public int layer
		{
			get { return stateLayer; }
			set { stateLayer = value; }
		}
	}
}
