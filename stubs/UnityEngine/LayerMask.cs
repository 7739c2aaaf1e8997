// Stand-in for Unity's LayerMask (not the real Unity engine): only NameToLayer.
namespace UnityEngine
{
	public struct LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			if (layerName == "Default")
			{
				return 0;
			}
			if (layerName == "Phone")
			{
				return 8;
			}
			return -1;
		}
	}
}
