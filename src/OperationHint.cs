using UnityEngine;

/// <summary>
/// Shows and hides the hint object of each OperationHintType (hints is indexed by the type).
/// </summary>
public class OperationHint : MonoInstance<OperationHint>
{
	public GameObject[] hints;

	public void playHint( OperationHintType type )
	{
		hints[ ( int )type ].SetActiveRecursively( true );
	}

	public void stopHint( OperationHintType type )
	{
		hints[ ( int )type ].SetActiveRecursively( false );
	}
}
