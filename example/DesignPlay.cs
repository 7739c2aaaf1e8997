// Designer values for the screens of one part of the game (see Design).
using System;
using UnityEngine;

namespace GameHost
{
	public static class DesignPlay
	{
		private static SceneFlag flag;

		public static void fill()
		{
			// SceneFlag.init fills an empty roster; the markers start hidden, as in the scene.
			Design.sizes["SceneFlag.players"] = 0;
			Design.setups["SceneFlag"] = delegate( Component c ) { flag = (SceneFlag)c; flag.reset(); };
			// The head flags are placed from the camera that CameraController moves; it is wired after SceneFlag.
			Design.setups["CameraController"] = delegate( Component c )
			{
				flag.mainCamera = c.gameObject.AddComponent<Camera>();
				// Aimed down along its offset, at the player it follows.
				c.transform.rotation = Quaternion.LookRotation( -( (CameraController)c ).offset );
			};
		}
	}
}
