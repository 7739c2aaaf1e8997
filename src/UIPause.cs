/*
 * Checks the three buttons every frame and turns each click into a flag on the Stadium singleton.
 * It implements UIBase, so UIController can show, hide and lock it as one game object.
 */
using UnityEngine;

/// <summary>
/// The pause screen; its buttons only raise Stadium's flags, which the states act on. UIQuarter and
/// UIHalftime show it under their own buttons.
/// </summary>
public class UIPause : MonoBehaviour, UIBase
{
	public MyButton btResume, btRestart, btMainMenu;

	void Update()
	{
		Stadium stadium = Stadium.getInstance();
		// Clearing isClick right away makes each click raise its flag only once.
		if( btResume.isClick )
		{
			btResume.isClick = false;
			stadium.isButtonResume = true;
		}
		if( btRestart.isClick )
		{
			btRestart.isClick = false;
			stadium.isButtonRestart = true;
		}
		if( btMainMenu.isClick )
		{
			btMainMenu.isClick = false;
			stadium.isButtonMainMenu = true;
		}
	}

	public void show()
	{
		gameObject.SetActiveRecursively( true );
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
		// Quick Fire gets its own head title; every other mode shows the championships title.
		if( GameController.gameMode == GameMode.QUICK_FIRE )
		{
			return HeadTitleType.QUICK_FIRE;
		}
		return HeadTitleType.CHAMPIONSHIPS;
	}

	public void enableButtons()
	{
		setIgnoreInput( false );
	}

	public void disableButtons()
	{
		setIgnoreInput( true );
	}

	/// <summary>
	/// While set, the buttons ignore input.
	/// </summary>
	private void setIgnoreInput( bool isIgnore )
	{
		btResume.isIgnoreInput = isIgnore;
		btRestart.isIgnoreInput = isIgnore;
		btMainMenu.isIgnoreInput = isIgnore;
	}
}
