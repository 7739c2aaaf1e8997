using UnityEngine;

public static class GlobalDefine
{
	/// <summary>
	/// The screen size against the 960 x 640 layout the pixel sizes were made for.
	/// </summary>
	public static Vector2 screenScale
	{
		get{ return new Vector2( Screen.width / 960.0f , Screen.height / 640.0f ); }
	}
}
