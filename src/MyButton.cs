using UnityEngine;

/// <summary>
/// A GUITexture button. A press and a release over its screen rect, by mouse or touch, set isClick,
/// which the screen clears when it acts. It is Actived while held, and it ignores input while
/// isIgnoreInput is set or its state is Disable.
/// </summary>
public class MyButton : MonoBehaviour
{
	/// <summary>
	/// A press whose pointer moves farther than this share of the screen width is a drag, not a
	/// click.
	/// </summary>
	const float maxClickMove = 0.02f;

	public bool isClick;
	public bool isIgnoreInput;
	public ButtonState state;

	private bool isPressed;
	private Vector2 pressPos;

	void Update()
	{
		if(isIgnoreInput || state == ButtonState.Disable)
		{
			isPressed = false;
			if(state == ButtonState.Actived)
			{
				setState(ButtonState.Normal);
			}
			return;
		}

		Vector2 pos;
		bool isDown;
		bool isUp;
		bool isTouching = getPointer(out pos, out isDown, out isUp);
		if(isDown && MathHelper.isInRect(getScreenRect(), pos))
		{
			isPressed = true;
			pressPos = pos;
			setState(ButtonState.Actived);
		}
		else if(isPressed && (isUp || !isTouching))
		{
			isPressed = false;
			setState(ButtonState.Normal);
			if(isUp && MathHelper.isInRect(getScreenRect(), pos) && (pos - pressPos).magnitude < maxClickMove * Screen.width)
			{
				isClick = true;
			}
		}
	}

	/// <summary>
	/// A disabled button is drawn at a quarter alpha, otherwise at the normal 0.5.
	/// </summary>
	public void setState(ButtonState newState)
	{
		state = newState;
		if(guiTexture != null)
		{
			guiTexture.color = MathHelper.setAlpha(guiTexture.color, newState == ButtonState.Disable ? 0.25f : 0.5f);
		}
	}

	public void changeMainTexture(Texture texture)
	{
		guiTexture.texture = texture;
	}

	/// <summary>
	/// The GUITexture's rect in pixels: its position in viewport units times the screen, plus the
	/// pixel inset. A zero-size inset counts as 64 x 40 pixels centred on the position.
	/// </summary>
	public Rect getScreenRect()
	{
		Rect inset = guiTexture != null ? guiTexture.pixelInset : new Rect(0, 0, 0, 0);
		if(inset.width == 0 && inset.height == 0)
		{
			inset = new Rect(-32, -20, 64, 40);
		}
		Vector3 pos = transform.position;
		return new Rect(pos.x * Screen.width + inset.x, pos.y * Screen.height + inset.y, inset.width, inset.height);
	}

	/// <summary>
	/// The pointer of this frame in pixels, from the first touch or else the mouse. Returns true
	/// while it is down, including the frames of the press and the release.
	/// </summary>
	public static bool getPointer(out Vector2 pos, out bool isDown, out bool isUp)
	{
		if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			pos = touch.position;
			isDown = touch.phase == TouchPhase.Began;
			isUp = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
			return true;
		}
		pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		isDown = Input.GetMouseButtonDown(0);
		isUp = Input.GetMouseButtonUp(0);
		return isDown || isUp || Input.GetMouseButton(0);
	}
}
