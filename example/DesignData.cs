// Designer values for the screens of one part of the game (see Design).
using System;
using UnityEngine;

namespace GameHost
{
	public static class DesignData
	{
		public static void fill()
		{
			// One store row per GameItem.Type.
			string[] storeLists = { "txtItemCountList", "btBuyList", "txtDescribeList", "txtCoinList", "btEquipList" };
			for( int i = 0 ; i < storeLists.Length ; i++ )
			{
				Design.sizes["UIStore." + storeLists[i]] = GameItem.TYPE_COUNT;
			}
		}
	}
}
