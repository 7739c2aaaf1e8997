using UnityEngine;

/// <summary>
/// The pause screen over a frozen game. Resume goes back to the state and screen before; a
/// restored championship match starts here with those chosen by Stadium.Start.
/// </summary>
public class StadiumPauseState : State<Stadium>
{
	private static readonly StadiumPauseState instance = new StadiumPauseState();

	public static StadiumPauseState getInstance()
	{
		return instance;
	}

	public override void enter( Stadium stadium )
	{
		stadium.isButtonPause = false;
		stadium.isButtonResume = false;
		UIController uiController = MonoInstance<UIController>.instance;
		if( uiController.currentUI != stadium.uiPause )
		{
			// Without a curtain: a fade would not move while time stands still.
			uiController.changeUI( stadium.uiPause , UIChangeType.NULL );
		}
		stadium.pause();
		MonoInstance<AudioController>.instance.pauseSounds();
	}

	public override void execute( Stadium stadium , float deltaTime )
	{
		if( stadium.isButtonResume )
		{
			stadium.isButtonResume = false;
			stadium.exitPause();
			MonoInstance<AudioController>.instance.playSound( AudioName.MATCH_BACK );
			UIController uiController = MonoInstance<UIController>.instance;
			// A restored match has not lined up yet: it resumes at the snap screen.
			if( stadium.stateMachine.preState == StadiumSnapState.getInstance() && !StadiumSnapState.hasOnceDone )
			{
				uiController.lastUI = stadium.uiSnap;
			}
			uiController.backToPreUI();
			stadium.stateMachine.backToPreState();
		}
	}
}
