/// <summary>
/// The numbers a team's roles read, in meters, meters per second and seconds.
/// </summary>
public class TeamParameter
{
	public float d_global_maxSpeed = 6.0f;
	public float d_global_maxSpeedRun = 7.0f;
	public float d_global_maxSpeedTackle = 7.0f;
	// Chance that a juke or spin wins and beats the tackles that follow it.
	public float d_jukeChance = 0.5f;
	public float d_spinChance = 0.5f;
	// Field goal range from the kick spot to the goal posts on the end line: 40 yards.
	public float d_kickRange = 36.6f;
	public float d_passSpeed = 20.0f;
	// How far downfield from the line of scrimmage a pass carries: 30 yards; a longer one falls.
	public float d_passRange = 27.4f;
	// A receiver with a defender this close is covered: a pass to him is intercepted.
	public float d_coverDistance = 3.0f;
	// How long the opponent's quarterback waits before he throws.
	public float d_throwWait = 1.5f;
}
