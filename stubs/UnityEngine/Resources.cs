// Stand-in for Unity's Resources (not the real Unity engine). Load(name) gives what
// the host registered with Engine.registerPrefab; any other name gives a blank
// Texture of that name (so `as GameObject` / `as Material` on it is null).
namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			Object asset = Engine.findAsset(path);
			if ((object)asset != null)
			{
				return asset;
			}
			return new Texture(path);
		}

		public static void UnloadUnusedAssets()
		{
		}
	}
}
