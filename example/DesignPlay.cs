// Designer values for the screens of one part of the game (see Design).
using System;
using UnityEngine;

namespace GameHost
{
	public static class DesignPlay
	{
		public static void fill()
		{
			// SceneFlag.init fills an empty roster; the markers start hidden, as in the scene.
			Design.sizes["SceneFlag.players"] = 0;
			Design.setups["SceneFlag"] = delegate( Component c ) { ( (SceneFlag)c ).reset(); };
		}
	}
}
