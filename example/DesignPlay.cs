// Designer values for the screens of one part of the game (see Design).
using System;
using UnityEngine;

namespace GameHost
{
	public static class DesignPlay
	{
		public static void fill()
		{
		}
	}
}
