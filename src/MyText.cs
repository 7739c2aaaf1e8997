using UnityEngine;

/// <summary>
/// A text label drawn by the GUIText on the same object.
/// </summary>
public class MyText : MonoBehaviour
{
	/// <summary>
	/// The last text set.
	/// </summary>
	public string text = "";

	public void setText(string newText)
	{
		text = newText;
		guiText.text = newText;
	}

	/// <summary>
	/// Uses the GUIText's enabled flag, so showing the screen again (SetActiveRecursively) keeps a
	/// hidden text hidden.
	/// </summary>
	public void setEnable(bool isEnable)
	{
		guiText.enabled = isEnable;
	}
}
