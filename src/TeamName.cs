/// <summary>
/// The sixteen teams; each value indexes a logo and a skin material.
/// </summary>
public enum TeamName
{
	Team00, Team01, Team02, Team03, Team04, Team05, Team06, Team07,
	Team08, Team09, Team10, Team11, Team12, Team13, Team14, Team15
}
