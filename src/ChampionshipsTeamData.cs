using System.Collections.Generic;

/// <summary>
/// A team in the season. Its matches are listed one per round it reached, so the lists of two
/// teams line up by round.
/// </summary>
public class ChampionshipsTeamData
{
	public TeamName name;
	public GroupType groupType;
	public int points;
	public int scoreDifference;
	public List<MatchData> matches = new List<MatchData>();

	/// <summary>
	/// The first match not yet played, or the last match once all are played.
	/// </summary>
	public int getCurrentMatchIndex()
	{
		int index = 0;
		while( index < matches.Count - 1 && matches[index].isPlayed )
		{
			index++;
		}
		return index;
	}

	public MatchData getMatch( int index )
	{
		return matches[index];
	}

	public ScheduleType getCurrentSchedule()
	{
		int index = getCurrentMatchIndex();
		if( index < ChampionshipsController.GROUP_ROUND_COUNT )
		{
			return ScheduleType.Group;
		}
		return ( ScheduleType )( index - ChampionshipsController.GROUP_ROUND_COUNT + 1 );
	}

	public GroupType getGroupType()
	{
		return groupType;
	}

	/// <summary>
	/// 1-based place in the group, by points, then score difference.
	/// </summary>
	public int getGroupRank()
	{
		ChampionshipsTeamData[] teams = ChampionshipsController.groups[( int )groupType].teamsData;
		for( int i = 0; i < teams.Length; i++ )
		{
			if( teams[i] == this )
			{
				return i + 1;
			}
		}
		return teams.Length;
	}
}
