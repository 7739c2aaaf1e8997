using UnityEngine;

/// <summary>
/// The screen of a live play: pause, and the user's moves. Juke, spin and speed-up serve the ball
/// holder and tackle the defender, so only the set for the user's side is shown. The Player polls
/// the move buttons and clears their clicks.
/// </summary>
public class UIPlaying : MonoBehaviour, UIBase
{
	public MyButton btPause, btJuke, btSpin, btSpeedUp, btTackle;

	void Update()
	{
		if( btPause.isClick )
		{
			btPause.isClick = false;
			Stadium.getInstance().isButtonPause = true;
		}
	}

	public void show()
	{
		gameObject.SetActiveRecursively( true );
		// At a kick-off the kicking side (offensive at the snap) covers the return.
		bool isOffensive = Stadium.getInstance().blueTeam.isOffensive != ( Stadium.getInstance().gameStep == GameStep.KICK );
		btJuke.gameObject.active = isOffensive;
		btSpin.gameObject.active = isOffensive;
		btSpeedUp.gameObject.active = isOffensive;
		btTackle.gameObject.active = !isOffensive;
	}

	public void hide()
	{
		gameObject.SetActiveRecursively( false );
	}

	public bool isShowing()
	{
		return gameObject.active;
	}

	public BackgroundType getBackgroundType()
	{
		return BackgroundType.NULL;
	}

	public UIHeadType getHeadType()
	{
		return UIHeadType.VS_SCORE;
	}

	public HeadTitleType getHeadTitleType()
	{
		if( GameController.gameMode == GameMode.QUICK_FIRE )
		{
			return HeadTitleType.QUICK_FIRE;
		}
		return HeadTitleType.CHAMPIONSHIPS;
	}

	/// <summary>
	/// Whether a point in pixels is on one of the shown buttons.
	/// </summary>
	public bool isOnButton( Vector2 pos )
	{
		MyButton[] buttons = { btPause , btJuke , btSpin , btSpeedUp , btTackle };
		foreach( MyButton button in buttons )
		{
			if( button.gameObject.active && MathHelper.isInRect( button.getScreenRect() , pos ) )
			{
				return true;
			}
		}
		return false;
	}

	public void enableButtons()
	{
		setIgnoreInput( false );
	}

	public void disableButtons()
	{
		setIgnoreInput( true );
	}

	private void setIgnoreInput( bool isIgnore )
	{
		btPause.isIgnoreInput = isIgnore;
		btJuke.isIgnoreInput = isIgnore;
		btSpin.isIgnoreInput = isIgnore;
		btSpeedUp.isIgnoreInput = isIgnore;
		btTackle.isIgnoreInput = isIgnore;
	}
}
