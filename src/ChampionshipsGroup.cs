/// <summary>
/// A group of four, kept sorted by rank (teamsData[0] leads).
/// </summary>
public class ChampionshipsGroup
{
	public ChampionshipsTeamData[] teamsData = new ChampionshipsTeamData[4];
}
