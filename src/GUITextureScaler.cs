using UnityEngine;

/// <summary>
/// Scales its GUITexture's pixel inset from the 960 x 640 layout to the screen, once, and gives
/// the texture's centre.
/// </summary>
public class GUITextureScaler : MonoBehaviour
{
	void Awake()
	{
		Rect inset = guiTexture.pixelInset;
		Vector2 scale = GlobalDefine.screenScale;
		guiTexture.pixelInset = new Rect(inset.x * scale.x, inset.y * scale.y, inset.width * scale.x, inset.height * scale.y);
	}

	/// <summary>
	/// The centre in viewport units, at the texture's z.
	/// </summary>
	public Vector3 getCenterPos()
	{
		Rect inset = guiTexture.pixelInset;
		Vector3 pos = transform.position;
		return new Vector3(pos.x + (inset.x + inset.width * 0.5f) / Screen.width, pos.y + (inset.y + inset.height * 0.5f) / Screen.height, pos.z);
	}
}
