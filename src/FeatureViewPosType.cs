/// <summary>
/// Screen spots for the feature view; GameController.showFeatureView passes the chosen value to the
/// ads service as its int.
/// </summary>
public enum FeatureViewPosType
{
	LEFT,
	MIDDLE,
	RIGHT
}
