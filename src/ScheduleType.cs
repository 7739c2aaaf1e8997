/// <summary>
/// The stages of a championship schedule, from Group to SuperBowl.
/// </summary>
public enum ScheduleType
{
	Group,
	Knockout_8_in_4,
	Knockout_4_in_2,
	SuperBowl
}
