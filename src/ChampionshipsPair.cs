/// <summary>
/// A knockout match in the bracket; both teams are null until the round before is over.
/// </summary>
public class ChampionshipsPair
{
	public ChampionshipsTeamData team1;
	public ChampionshipsTeamData team2;
}
