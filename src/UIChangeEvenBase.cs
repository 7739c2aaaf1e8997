/// <summary>
/// Declares three parameterless callbacks, onChangeEnter, onChangeHalf and onChangeExit, for
/// implementers of a UI change.
/// </summary>
public interface UIChangeEvenBase
{
	void onChangeEnter();
	void onChangeHalf();
	void onChangeExit();
}
