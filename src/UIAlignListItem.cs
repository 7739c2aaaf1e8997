using UnityEngine;

/// <summary>
/// Marks an item of a UIAlignList; the list places it by its transform.
/// </summary>
public class UIAlignListItem : MonoBehaviour
{
}
