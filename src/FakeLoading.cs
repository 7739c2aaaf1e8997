using UnityEngine;

/// <summary>
/// The loading level shown between the menu and the match: on its first frame it loads
/// GameController.nextLevel.
/// </summary>
public class FakeLoading : MonoBehaviour
{
	void Update()
	{
		Application.LoadLevel(GameController.nextLevel);
	}
}
