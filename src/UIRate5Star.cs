/*
 * Rating prompt: back or Escape returns to the normal game-over view, while rate hides this panel,
 * returns there and calls GameController.rating.
 */
using UnityEngine;

public class UIRate5Star : MonoBehaviour
{
	public MyButton btBack;
	public MyButton btRate;
	public UIGameOver uiGameOver;
	
	void Update ()
	{
		if(btBack.isClick||Input.GetKeyDown(KeyCode.Escape)){
			btBack.isClick = false;
			uiGameOver.ShowNormal();
		}
		if(btRate.isClick){
			btRate.isClick = false;
			Hide();
			uiGameOver.ShowNormal();
			GameController.rating();
		}
	}
	
	private void Hide(){
		gameObject.SetActiveRecursively(false);
	}
}
