/// <summary>
/// The season's progress: rounds 0-2 are the group stage, 3 the quarter finals, 4 the semi finals,
/// 5 the Super Bowl, 6 the season is over.
/// </summary>
public class ChampionshipsSchedule
{
	public int round;

	public bool isGroupOver()
	{
		return round >= ChampionshipsController.GROUP_ROUND_COUNT;
	}
}
