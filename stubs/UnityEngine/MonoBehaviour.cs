// Stand-in for Unity's MonoBehaviour (not the real Unity engine). The Engine calls
// Awake, Start, Update, LateUpdate and OnDestroy by name.
namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public MonoBehaviour()
		{
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
