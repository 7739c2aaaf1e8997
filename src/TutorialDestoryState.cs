using UnityEngine;

/// <summary>
/// Ends the tutorial before a match (after Skip then OK, or its last step): the change to the
/// match's first screen is already running, and this state is no longer updated, so it works on
/// the change's messages. Under the curtain the tutorial's teams go; at the end the stadium takes
/// the screen changes back and starts its own states.
/// </summary>
public class TutorialDestoryState : State<Tutorial>
{
	private static readonly TutorialDestoryState instance = new TutorialDestoryState();

	public static TutorialDestoryState getInstance()
	{
		return instance;
	}

	public override void enter( Tutorial tutorial )
	{
		GameData.isInTutorial = false;
		GameData.saveInTutorial();
		GameData.saveData();
	}

	public override bool onMessage( Tutorial tutorial , Telegram telegram )
	{
		Stadium stadium = Stadium.getInstance();
		if( telegram.message == MessageType.MSG_UI_CHANGE_HALF && stadium.blueTeam != null )
		{
			SceneFlag sceneFlag = MonoInstance<SceneFlag>.instance;
			sceneFlag.reset();
			sceneFlag.players = new Player[ 0 ];
			destroyTeam( stadium.blueTeam );
			destroyTeam( stadium.redTeam );
			stadium.blueTeam = null;
			stadium.redTeam = null;
			stadium.currentCtrlTeam = null;
		}
		else if( telegram.message == MessageType.MSG_UI_CHANGE_EXIT )
		{
			MonoInstance<UIController>.instance.registerEventListener( stadium );
			stadium.initState();
			Object.Destroy( tutorial.gameObject );
		}
		return true;
	}

	private void destroyTeam( Team team )
	{
		for( int i = 0; i < team.players.Length; i++ )
		{
			Object.Destroy( team.players[ i ].gameObject );
		}
		Object.Destroy( team.gameObject );
	}
}
