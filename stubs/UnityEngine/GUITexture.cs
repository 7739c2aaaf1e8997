// Stand-in for Unity's GUITexture (not the real Unity engine). Nothing is drawn.
namespace UnityEngine
{
	public sealed class GUITexture : GUIElement
	{
		Texture currentTexture;
		Color currentColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		Rect inset;

		public Texture texture
		{
			get { return currentTexture; }
			set { currentTexture = value; }
		}

		public Color color
		{
			get { return currentColor; }
			set { currentColor = value; }
		}

		public Rect pixelInset
		{
			get { return inset; }
			set { inset = value; }
		}
	}
}
