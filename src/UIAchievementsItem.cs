using UnityEngine;

/// <summary>
/// One achievement picture; the face is chosen by the item's place in the screen's list.
/// </summary>
public class UIAchievementsItem : MonoBehaviour
{
	public Texture[] faces;

	public void setFace(int index)
	{
		guiTexture.texture = faces[index];
	}
}
