/// <summary>
/// The hints OperationHint can show; each value indexes OperationHint.hints.
/// </summary>
public enum OperationHintType
{
	CHANGE_FORMATION
}
