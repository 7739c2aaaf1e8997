// Stand-in for Unity's Rigidbody (not the real Unity engine): no physics.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
	}
}
