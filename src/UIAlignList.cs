using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A row of items, space apart, that the user drags sideways. On release it glides to the item
/// nearest the centre (centerX). The listener hears when a drag starts, when the centred index
/// changes and the index where the list stops.
/// </summary>
public class UIAlignList : MonoBehaviour
{
	/// <summary>
	/// A press becomes a drag once the pointer moves this share of the screen width.
	/// </summary>
	const float dragStartMove = 0.02f;

	public Camera renderCamera;
	public bool isIgnoreInput;
	/// <summary>
	/// Distance between neighbouring items, in viewport widths.
	/// </summary>
	public float space = 0.3f;
	public float centerX = 0.5f;
	/// <summary>
	/// Presses are taken only inside this rect, in 0-1 screen fractions.
	/// </summary>
	public Rect relativeInputRect = new Rect(0, 0, 1, 1);
	/// <summary>
	/// The glide speed in items per second for each item still to go, and at least 1.
	/// </summary>
	public float alignMoveSpeed = 4f;

	private List<UIAlignListItem> items = new List<UIAlignListItem>();
	private UIListEventBase eventListener;
	/// <summary>
	/// The index at the centre, between two items while moving.
	/// </summary>
	private float position;
	private int centerIndex;
	private bool hasCentred;
	private bool isPressed;
	private bool isDragging;
	private bool isAligning;
	private Vector2 pressPos;
	private Vector2 prePos;

	public void registerEventListener(UIListEventBase listener)
	{
		eventListener = listener;
	}

	void Awake()
	{
		// Items placed under the list in the scene come first, in child order.
		UIAlignListItem[] children = GetComponentsInChildren<UIAlignListItem>(true);
		for(int i = 0; i < children.Length; i++)
		{
			if(!items.Contains(children[i]))
			{
				items.Add(children[i]);
			}
		}
	}

	void Start()
	{
		if(!hasCentred && items.Count > 0)
		{
			setItemToCenter(0);
		}
	}

	void Update()
	{
		Vector2 pos;
		bool isDown;
		bool isUp;
		bool isTouching = MyButton.getPointer(out pos, out isDown, out isUp);
		if(isPressed)
		{
			if(!isDragging && Mathf.Abs(pos.x - pressPos.x) > dragStartMove * Screen.width)
			{
				isDragging = true;
				isAligning = false;
				eventListener.onListStartMove();
			}
			if(isDragging)
			{
				setPosition(position - (pos.x - prePos.x) / Screen.width / space);
			}
			prePos = pos;
			if(isUp || !isTouching)
			{
				isPressed = false;
				if(isDragging)
				{
					isDragging = false;
					isAligning = true;
				}
			}
		}
		else if(isDown && !isIgnoreInput && items.Count > 0 &&
			MathHelper.isInRect(relativeInputRect, new Vector2(pos.x / Screen.width, pos.y / Screen.height)))
		{
			isPressed = true;
			pressPos = pos;
			prePos = pos;
		}

		if(isAligning)
		{
			float speed = Mathf.Max(alignMoveSpeed * Mathf.Abs(centerIndex - position), 1f);
			setPosition(Mathf.MoveTowards(position, centerIndex, speed * Time.deltaTime));
			if(position == centerIndex)
			{
				isAligning = false;
				eventListener.onListEndMove(centerIndex);
			}
		}
	}

	/// <summary>
	/// The item becomes a child of the list, so it shows and hides with it.
	/// </summary>
	public void addItem(UIAlignListItem item)
	{
		item.transform.parent = transform;
		items.Add(item);
	}

	public void postAddItems()
	{
		layout();
	}

	public void clearItems()
	{
		for(int i = 0; i < items.Count; i++)
		{
			Destroy(items[i].gameObject);
		}
		items.Clear();
		position = 0;
		centerIndex = 0;
		hasCentred = false;
	}

	/// <summary>
	/// Puts the item at the centre at once and reports it as where the list stopped.
	/// </summary>
	public void setItemToCenter(int index)
	{
		isDragging = false;
		isAligning = false;
		hasCentred = true;
		position = index;
		centerIndex = index;
		layout();
		eventListener.onListEndMove(index);
	}

	/// <summary>
	/// A drag may pull the row half an item past either end.
	/// </summary>
	private void setPosition(float newPosition)
	{
		position = Mathf.Clamp(newPosition, -0.5f, items.Count - 0.5f);
		layout();
		int index = Mathf.Clamp(Mathf.RoundToInt(position), 0, items.Count - 1);
		if(index != centerIndex)
		{
			int preIndex = centerIndex;
			centerIndex = index;
			eventListener.onListMoveChangeCenter(preIndex, index);
		}
	}

	private void layout()
	{
		for(int i = 0; i < items.Count; i++)
		{
			Transform item = items[i].transform;
			item.position = new Vector3(centerX + (i - position) * space, item.position.y, item.position.z);
		}
	}
}
