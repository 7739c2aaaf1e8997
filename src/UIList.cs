using UnityEngine;

/// <summary>
/// A vertical list of the rows under this transform, dragged up and down by mouse or touch. It
/// stays between its top row at topPos and its bottom row at bottomPos (viewport heights); a list
/// shorter than that keeps its top row at topPos.
/// </summary>
public class UIList : MonoBehaviour
{
	public Camera listCamera;
	public GUITexture topItem;
	public GUITexture bottomItem;
	public float topPos = 0.8f;
	public float bottomPos = 0f;
	/// <summary>
	/// Presses are taken only inside this rect, in 0-1 screen fractions.
	/// </summary>
	public Rect relativeInputRect = new Rect(0, 0, 1, 1);

	private bool isPressed;
	private Vector2 prePos;

	/// <summary>
	/// Scrolls back to the top.
	/// </summary>
	public void show()
	{
		if(topItem != null)
		{
			move(topPos - topItem.transform.position.y);
		}
	}

	void Update()
	{
		Vector2 pos;
		bool isDown;
		bool isUp;
		bool isTouching = MyButton.getPointer(out pos, out isDown, out isUp);
		if(isDown)
		{
			isPressed = topItem != null &&
				MathHelper.isInRect(relativeInputRect, new Vector2(pos.x / Screen.width, pos.y / Screen.height));
		}
		else if(isPressed)
		{
			float height = listCamera != null ? listCamera.pixelHeight : Screen.height;
			move((pos.y - prePos.y) / height);
			isPressed = isTouching && !isUp;
		}
		prePos = pos;
	}

	private void move(float delta)
	{
		float minDelta = topPos - topItem.transform.position.y;
		float maxDelta = Mathf.Max(bottomPos - bottomItem.transform.position.y, minDelta);
		delta = Mathf.Clamp(delta, minDelta, maxDelta);
		transform.position = new Vector3(transform.position.x, transform.position.y + delta, transform.position.z);
	}
}
