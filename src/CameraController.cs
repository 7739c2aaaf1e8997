using UnityEngine;

/// <summary>
/// The match camera: it looks at the line of scrimmage while the teams line up, follows the ball
/// holder during the play, and holds still at the end of a down until UIEndDown closes that view.
/// </summary>
public class CameraController : MonoInstance<CameraController>
{
	public Vector3 offset = new Vector3( 0 , 8.0f , -12.0f );

	private bool isEndCamera;

	public void setCameraAtFormationView()
	{
		isEndCamera = false;
		transform.position = new Vector3( 0 , offset.y , Stadium.getInstance().scrimmageLine + offset.z );
	}

	public void openEndCamera()
	{
		isEndCamera = true;
	}

	public void closeEndCamera()
	{
		isEndCamera = false;
	}

	void LateUpdate()
	{
		Stadium stadium = Stadium.getInstance();
		if( isEndCamera || stadium == null || stadium.currentCtrlTeam == null )
		{
			return;
		}
		Player holder = stadium.currentCtrlTeam.ballHolder;
		if( holder == null )
		{
			holder = stadium.currentCtrlTeam.opponent.ballHolder;
		}
		if( holder != null )
		{
			transform.position = holder.transform.position + offset;
		}
	}
}
