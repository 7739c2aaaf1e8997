// Stand-in for Unity's GUIText (not the real Unity engine). Nothing is drawn.
namespace UnityEngine
{
	public sealed class GUIText : GUIElement
	{
		string currentText = "";

		public TextAnchor anchor
		{
			set { }
		}

		public string text
		{
			get { return currentText; }
			set { currentText = value; }
		}
	}
}
