/// <summary>
/// A screen that UIController shows, hides and changes behind its curtain.
/// </summary>
public interface UIBase
{
	void show();
	void hide();
	bool isShowing();
	BackgroundType getBackgroundType();
	UIHeadType getHeadType();
	HeadTitleType getHeadTitleType();
	void enableButtons();
	void disableButtons();
}
