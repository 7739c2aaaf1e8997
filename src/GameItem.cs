using UnityEngine;

/// <summary>
/// Store items, one per store button (Type = button index). An equipped item is used up one per
/// match: when a match starts, each equipped item loses one and helps the user's team in that
/// match; an equipped item with none left is unequipped instead.
/// </summary>
public static class GameItem
{
	public enum Type
	{
		SHOES,
		GLOVES,
		HELMET
	}

	public const int TYPE_COUNT = 3;

	static readonly int[] COSTS = { 100, 150, 200 };
	static readonly string[] DESCRIBES = {
		"Speed shoes:\nyour runners are faster\nfor one match",
		"Sticky gloves:\nyour passes are caught\nmore often for one match",
		"Iron helmet:\nyour ball holder breaks\nmore tackles for one match" };

	static Stadium usedInMatch;

	public static int getItemCost( Type type )
	{
		return COSTS[( int )type];
	}

	public static int getItemAmounts( Type type )
	{
		return GameData.itemsCount[( int )type];
	}

	public static string getItemDescribe( Type type )
	{
		return DESCRIBES[( int )type];
	}

	/// <summary>
	/// Adds count items (the caller takes the coins) and returns the new amount.
	/// </summary>
	public static int buyItem( Type type, int count )
	{
		GameData.itemsCount[( int )type] += count;
		return GameData.itemsCount[( int )type];
	}

	public static bool isItemEquiped( Type type )
	{
		return GameData.itemsEquiped[( int )type] == 1;
	}

	public static void equipItem( Type type )
	{
		GameData.itemsEquiped[( int )type] = 1;
	}

	public static void unequipItem( Type type )
	{
		GameData.itemsEquiped[( int )type] = 0;
	}

	/// <summary>
	/// Called every frame of a match; uses the equipped items up once, on the match's first frame
	/// (not in the tutorial).
	/// </summary>
	public static void update()
	{
		Stadium stadium = Stadium.getInstance();
		if( stadium == usedInMatch || GameData.isInTutorial )
		{
			return;
		}
		usedInMatch = stadium;
		for( int i = 0; i < TYPE_COUNT; i++ )
		{
			if( GameData.itemsEquiped[i] == 1 )
			{
				if( GameData.itemsCount[i] > 0 )
				{
					GameData.itemsCount[i]--;
				}
				else
				{
					GameData.itemsEquiped[i] = 0;
				}
			}
		}
		GameData.saveItemsCount();
	}
}
