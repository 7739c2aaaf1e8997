using UnityEngine;

/// <summary>
/// A team slot of the championship chart; imgBack is its frame, imgLogo the team's logo and
/// imgResult the icon of the team's result in the slot's stage.
/// </summary>
public class UIChampionshipsTeam : MonoBehaviour
{
	public GUITexture imgBack;
	public GUITexture imgLogo;
	public GUITexture imgResult;

	/// <summary>
	/// A slot whose team is not known yet (null) shows no logo, and one whose match is not played
	/// shows no result.
	/// </summary>
	public void setTeam(ChampionshipsTeamData team, ScheduleType scheduleType)
	{
		imgLogo.enabled = team != null;
		if(team != null)
		{
			imgLogo.texture = MonoInstance<TeamLogo>.instance.getSmallLogo(team.name);
		}
		// The stage's match: the knockout round's, or the last group match played.
		MatchData match = null;
		int first = scheduleType == ScheduleType.Group ? 0 : ChampionshipsController.GROUP_ROUND_COUNT + (int)scheduleType - 1;
		int last = scheduleType == ScheduleType.Group ? ChampionshipsController.GROUP_ROUND_COUNT - 1 : first;
		for(int i = first; team != null && i <= last && i < team.matches.Count; i++)
		{
			if(team.getMatch(i).isPlayed)
			{
				match = team.getMatch(i);
			}
		}
		imgResult.enabled = match != null;
		if(match != null)
		{
			MatchReulstType result = match.isWin ? MatchReulstType.Win :
				(match.score == match.opponentScore && scheduleType == ScheduleType.Group ? MatchReulstType.Planish : MatchReulstType.Lose);
			imgResult.texture = MonoInstance<UIChampionships>.instance.textureMatchResultList[(int)result];
		}
	}
}
