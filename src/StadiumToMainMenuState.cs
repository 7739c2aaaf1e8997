/// <summary>
/// Leaves the match for the menu level, which opens with StartUIConfig.startType (set by the
/// caller). A championship match left here resumes from the progress saved at its last down.
/// </summary>
public class StadiumToMainMenuState : State<Stadium>
{
	private static readonly StadiumToMainMenuState instance = new StadiumToMainMenuState();

	public static StadiumToMainMenuState getInstance()
	{
		return instance;
	}

	public override void enter( Stadium stadium )
	{
		// The curtain fades with Time.deltaTime, so a paused game must run again.
		UnityEngine.Time.timeScale = 1.0f;
		stadium.isGamePause = false;
		GameData.saveData();
		MonoInstance<UIController>.instance.fadeToNextScene( 0 );
	}
}
