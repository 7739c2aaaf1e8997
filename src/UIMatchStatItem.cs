using UnityEngine;

/// <summary>
/// A row of the match history: a match (both logos and the score) or a season header.
/// </summary>
public class UIMatchStatItem : MonoBehaviour
{
	public GUITexture imgBack;
	public GUITexture userTeamLogo;
	public GUITexture opponentTeamLogo;
	public MyText score;
	public MyText season;

	/// <summary>
	/// Uses the enabled flags, so showing the screen again keeps the other face hidden.
	/// </summary>
	public void setFace(bool isHeader)
	{
		userTeamLogo.enabled = !isHeader;
		opponentTeamLogo.enabled = !isHeader;
		score.setEnable(!isHeader);
		season.setEnable(isHeader);
	}
}
