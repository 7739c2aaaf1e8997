// Stand-in for Unity's GUIText (not the real Unity engine). Nothing is drawn.
namespace UnityEngine
{
	public sealed class GUIText : GUIElement
	{
		TextAnchor currentAnchor = TextAnchor.UpperLeft;
		string currentText = "";

		public TextAnchor anchor
		{
			get { return currentAnchor; }
			set { currentAnchor = value; }
		}

		public string text
		{
			get { return currentText; }
			set { currentText = value; }
		}
	}
}
