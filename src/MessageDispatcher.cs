/*
 * Routes a message either to the stadium's own handler or to the role of each player on one or
 * both teams, stamping each telegram with the current time. Nothing is sent while no stadium
 * instance exists, and a missing team, a missing player array or a player without a role is
 * skipped.
 */
using UnityEngine;

/// <summary>
/// Delivers telegrams to the stadium or to the players' roles.
/// </summary>
public static class MessageDispatcher
{
	public static void broadcastMessage( Player sender , MessageSendTarget target , MessageType message )
	{
		Stadium stadium = MonoInstance<Stadium>.instance;
		// Outside a match the singleton is null, so the broadcast is dropped silently.
		if( stadium == null )
		{
			return;
		}
		switch( target )
		{
		case MessageSendTarget.STADIUM:
			stadium.handleMessage( new Telegram( sender , stadium , message , Time.time ) );
			break;
		case MessageSendTarget.BLUE_TEAM:
			sendToTeam( sender , stadium.blueTeam , message );
			break;
		case MessageSendTarget.RED_TEAM:
			sendToTeam( sender , stadium.redTeam , message );
			break;
		default:
			// ALL_PLAYERS, like any value not listed, reaches the blue team first and then the
			// red.
			sendToTeam( sender , stadium.blueTeam , message );
			sendToTeam( sender , stadium.redTeam , message );
			break;
		}
	}

	public static void sendMessage( Player sender , Player receiver , MessageType message )
	{
		// A player between roles gets nothing rather than throwing.
		if( receiver != null && receiver.role != null )
		{
			receiver.role.onMessage( new Telegram( sender , receiver , message , Time.time ) );
		}
	}

	private static void sendToTeam( Player sender , Team team , MessageType message )
	{
		if( team == null || team.players == null )
		{
			return;
		}
		for( int i = 0 ; i < team.players.Length ; i++ )
		{
			sendMessage( sender , team.players[i] , message );
		}
	}
}
