// Stand-in for Unity's Application (not the real Unity engine).
namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.WindowsPlayer; }
		}

		public static void LoadLevel(int index)
		{
			Engine.loadLevel(index);
		}

		// Only sets Engine.quitRequested; the host decides to stop.
		public static void Quit()
		{
			Engine.quitRequested = true;
		}
	}
}
