/// <summary>
/// Who broadcastMessage delivers to; ALL_PLAYERS reaches both teams' players.
/// </summary>
public enum MessageSendTarget
{
	STADIUM,
	ALL_PLAYERS,
	BLUE_TEAM,
	RED_TEAM
}
