// Designer values for the screens of one part of the game (see Design).
using System;
using UnityEngine;

namespace GameHost
{
	public static class DesignUi
	{
		public static void fill()
		{
			Design.sizes["UIChampionshipsSwiper.swiperItems"] = 3;
			Design.values["UIAchievementsSwiper.space"] = 1.0f;
			// The video-ad button shows and hides with the header's ad group.
			Design.parents["UIHeadCoin.btMovie"] = "ObjectButton";
			Design.parents["UIHeadCoin.guiMovie"] = "ObjectButton";

			// The main menu's list holds one item per flag.
			Design.setups["UIMainMenu"] = delegate( Component c )
			{
				UIMainMenu menu = (UIMainMenu)c;
				for( int i = 0 ; i < menu.imgFlags.Length ; i++ )
				{
					GameObject item = new GameObject( "menuItem" + i );
					item.AddComponent<UIAlignListItem>();
					item.transform.parent = menu.alignList.transform;
				}
			};

			// Each achievement is a page of the swiper.
			Design.setups["UIAchievements"] = delegate( Component c )
			{
				UIAchievements screen = (UIAchievements)c;
				for( int i = 0 ; i < screen.items.Length ; i++ )
				{
					screen.items[i].gameObject.AddComponent<UIAlignListItem>();
					screen.items[i].transform.parent = screen.swiper.transform;
				}
			};

			// The slot frames carry the scaler that gives their centre.
			Design.setups["UIChampionshipsTeam"] = delegate( Component c )
			{
				( (UIChampionshipsTeam)c ).imgBack.gameObject.AddComponent<GUITextureScaler>();
			};
		}
	}
}
