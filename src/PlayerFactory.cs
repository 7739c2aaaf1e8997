using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Creates the players from the team's player prefab and keeps them until clear().
/// </summary>
public static class PlayerFactory
{
	private static List<Player> players;

	public static Player createPlayer( Team team , int index )
	{
		GameObject go;
		if( team.playerPrefab != null )
		{
			go = Object.Instantiate( team.playerPrefab ) as GameObject;
		}
		else
		{
			go = new GameObject( "Player" );
		}
		go.name = team.name + "Player" + index;
		Player player = go.GetComponent<Player>();
		if( player == null )
		{
			player = go.AddComponent<Player>();
		}
		player.init( team , index );
		if( players == null )
		{
			players = new List<Player>();
		}
		players.Add( player );
		return player;
	}

	public static void clear()
	{
		players = null;
	}
}
