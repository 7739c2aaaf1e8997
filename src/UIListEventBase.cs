/// <summary>
/// Callbacks for list movement: start, end at an index, and a center change from preIndex to
/// curIndex.
/// </summary>
public interface UIListEventBase
{
	void onListEndMove(int index);

	void onListStartMove();

	void onListMoveChangeCenter(int preIndex, int curIndex);
}
