using UnityEngine;

/// <summary>
/// A team slot of the championship chart; imgBack is its frame and imgLogo the team's logo.
/// </summary>
public class UIChampionshipsTeam : MonoBehaviour
{
	public GUITexture imgBack;
	public GUITexture imgLogo;

	/// <summary>
	/// A slot whose team is not known yet (null) shows no logo.
	/// </summary>
	public void setTeam(ChampionshipsTeamData team, ScheduleType scheduleType)
	{
		imgLogo.enabled = team != null;
		if(team != null)
		{
			imgLogo.texture = MonoInstance<TeamLogo>.instance.getSmallLogo(team.name);
		}
	}
}
