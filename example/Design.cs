// The values a designer would set in the Unity editor, for the placeholder scenes of Levels.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameHost
{
	public static class Design
	{
		/// <summary>
		/// Field values by "Type.field".
		/// </summary>
		public static Dictionary<string, object> values = new Dictionary<string, object>();

		/// <summary>
		/// Array lengths by "Type.field" (others get 6, or stay null for arrays of plain values).
		/// </summary>
		public static Dictionary<string, int> sizes = new Dictionary<string, int>();

		/// <summary>
		/// GameObject fields that hold a prefab: its root component first, then the others on it.
		/// </summary>
		public static Dictionary<string, Type[]> prefabs = new Dictionary<string, Type[]>();

		/// <summary>
		/// Where a field's object hangs: "Type.field" to the name of the field (of the same
		/// component) holding its parent object; others hang from the component's own object.
		/// </summary>
		public static Dictionary<string, string> parents = new Dictionary<string, string>();

		/// <summary>
		/// Run on a component once its fields are wired, by type name.
		/// </summary>
		public static Dictionary<string, Action<Component>> setups = new Dictionary<string, Action<Component>>();

		/// <summary>
		/// Component types never made for an empty field: the game makes or finds them.
		/// </summary>
		public static Type[] neverMade = { typeof( Player ), typeof( Team ) };

		/// <summary>
		/// Component types that belong to a prefab's tree or stand alone in a level, so a level's
		/// field of that type stays empty.
		/// </summary>
		public static Type[] madeInPrefabs = {
			typeof( UIStore ), typeof( UIUpgrade ), typeof( UIMoreCoins ), typeof( UIMainMenu ), typeof( UITeamVS )
		};

		public static string[] materialNames;

		static Design()
		{
			string[] skins = new string[ChampionshipsController.TEAM_COUNT];
			for( int i = 0 ; i < skins.Length ; i++ )
			{
				skins[i] = "skin_" + ( (TeamName)i ).ToString();
			}
			materialNames = skins;
			values["UISelectTeam.skinMatNames"] = skins;
			values["Stadium.clothMateiralNames"] = skins;
			values["Stadium.turorialResourceName"] = "Tutorial";
			values["UISelectTeam.relativeInputRect"] = new Rect( 0.25f, 0.2f, 0.5f, 0.6f );
			values["UITeamVS.timeList"] = new float[] { 2, 4, 8 };
			values["UISnap.excludeRectForTouchContinue_left"] = new Rect( 0, 0, 0.2f, 0.35f );
			values["UISnap.excludeRectForTouchContinue_right"] = new Rect( 0.8f, 0, 0.2f, 0.35f );
			values["UIPrepare.exclusiveTouchContinueRect"] = new Rect( 0, 0, 1, 0.3f );
			values["Tutorial.skipButtonRect"] = new Rect( 0.85f, 0.85f, 0.15f, 0.15f );
			// The centred panel spans the screen, x 0..1; its neighbours sit at -1..0 and 1..2.
			values["UIStoreSwiper.textureOffset"] = 0.0f;
			values["UIStoreSwiper.middlePos"] = 0.0f;

			parents["UISelectTeam.ojWelcome"] = "ojDialog";
			parents["UISelectTeam.ojIsChangeTeam"] = "ojDialog";
			parents["UISelectTeam.btOk_Welcome"] = "ojWelcome";
			parents["UISelectTeam.txtDialogDescribe_Welcome"] = "ojWelcome";
			parents["UISelectTeam.btOK_ChangeTeam"] = "ojIsChangeTeam";
			parents["UISelectTeam.btCancle_ChangeTeam"] = "ojIsChangeTeam";
			parents["UISelectTeam.txtDialogDescribe_ChangeTeam"] = "ojIsChangeTeam";
			// A championship hides the timer with its buttons and picture.
			parents["UITeamVS.btAddTime"] = "ojTimer";
			parents["UITeamVS.btReduceTime"] = "ojTimer";
			parents["UITeamVS.imgTime"] = "ojTimer";

			sizes["UIController.backgroudTextures"] = 2;
			sizes["UIHeadCoin.ojTitles"] = 7;
			sizes["UIHeadCoin.MovieTextures"] = 2;
			sizes["UIHeadVS.textureAddScoreNums"] = 4;
			sizes["UIGameOver.textureResultList"] = 3;
			sizes["UIChampionships.groupTeams"] = ChampionshipsController.TEAM_COUNT;
			sizes["UIChampionships.knockout8in4Teams"] = 8;
			sizes["UIChampionships.knockout4in2Teams"] = 4;
			sizes["UIChampionships.superbowTeams"] = 2;
			sizes["UIChampionships.textureMatchResultList"] = 3;
			sizes["UIMainMenu.imgFlags"] = 8;
			sizes["UIMainMenu.imgLefRight"] = 2;
			sizes["UIStatistics.txtDataStat"] = GameData.STATISTICS_COUNT;
			sizes["UIStoreSwiper.titles"] = 3;
			sizes["UIStoreSwiper.flags"] = 3;
			sizes["UITeamVS.imgUpDown"] = 2;
			sizes["UITeamVS.textureTimeList"] = 3;
			sizes["UISetFormation.txtDescribeList"] = 3;
			sizes["SceneFlag.shadows"] = 12;
			sizes["SceneFlag.players"] = 12;
			sizes["SceneFlag.runPosFlagList"] = SceneFlag.MAX_RECEIVER_COUNT;
			sizes["SceneFlag.runPosHeadFlagList"] = SceneFlag.MAX_RECEIVER_COUNT;

			prefabs["Stadium.playerPrefab"] = new Type[] { typeof( Player ) };
			prefabs["UISelectTeam.ojItemTemplate"] = new Type[] { typeof( UIAlignListItem ), typeof( UIHideSwitcher ) };
			prefabs["UITeamVS.prefabItem"] = new Type[] { typeof( UIAlignListItem ), typeof( UIHideSwitcher ) };
			prefabs["UIStatistics.prefabMatchStatItem"] = new Type[] { typeof( UIMatchStatItem ), typeof( UIHideSwitcher ) };

			// The coin packs' buttons are named apart from the item store's.
			setups["UIMoreCoins"] = delegate( Component c )
			{
				MyButton[] packs = ( (UIMoreCoins)c ).btBuyList;
				for( int i = 0 ; i < packs.Length ; i++ )
				{
					packs[i].gameObject.name = "btBuyPack" + i;
				}
			};

			Animation.registerClip( "ui_headvs_user_add_score2", 1, "onAddScoreAnimOver", 1 );
			Animation.registerClip( "ui_headvs_opponent_add_score2", 1, "onAddScoreAnimOver", 0 );

			DesignUi.fill();
			DesignData.fill();
			DesignFlow.fill();
			DesignPlay.fill();
		}
	}
}
