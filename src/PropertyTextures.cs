using UnityEngine;

/// <summary>
/// Shows an upgrade level (0..5) as that level's texture on its GUITexture.
/// </summary>
public class PropertyTextures : MonoBehaviour
{
	public Texture[] levelTextures;

	public void setProperty(int level)
	{
		guiTexture.texture = levelTextures[level];
	}
}
