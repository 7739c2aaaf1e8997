/// <summary>
/// The achievement pages: an align list over the pages under it, which the user swipes sideways.
/// </summary>
public class UIAchievementsSwiper : UIAlignList
{
}
