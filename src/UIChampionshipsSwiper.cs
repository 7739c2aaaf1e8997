using UnityEngine;

/// <summary>
/// Slides the championship's three views sideways: groups A/B on the left, the Super Bowl in the
/// middle, C/D on the right. moveTo glides there and setTo jumps; both tell UIChampionships which
/// view is shown.
/// </summary>
public class UIChampionshipsSwiper : MonoBehaviour
{
	public enum ShowPosType
	{
		LEFT = -1,
		MIDDLE = 0,
		RIGHT = 1
	}

	/// <summary>
	/// The left, middle and right views. View i sits at (i - 1) * space + middlePos + textureOffset,
	/// and showing view p puts middlePos at -p * space.
	/// </summary>
	public Transform[] swiperItems;
	public float space = 1f;
	public float textureOffset;
	public float minMoveSpeed = 0.5f;
	public ShowPosType currentPosType;

	private float middlePos;
	private bool isMoving;
	private ShowPosType targetPosType;

	void Update()
	{
		if(!isMoving)
		{
			return;
		}
		float remain = -(int)targetPosType * space - middlePos;
		// Four times the remaining distance per second, as UIStoreSwiper snaps.
		float step = Mathf.Max(4 * Mathf.Abs(remain), minMoveSpeed) * Time.deltaTime;
		if(Mathf.Abs(remain) <= step)
		{
			setTo(targetPosType);
		}
		else
		{
			place(middlePos + Mathf.Sign(remain) * step);
		}
	}

	public void moveTo(ShowPosType posType)
	{
		if(posType == currentPosType && !isMoving)
		{
			return;
		}
		targetPosType = posType;
		isMoving = true;
	}

	public void setTo(ShowPosType posType)
	{
		isMoving = false;
		currentPosType = posType;
		place(-(int)posType * space);
		MonoInstance<UIChampionships>.instance.onChangeSwiperPos(posType);
	}

	private void place(float pos)
	{
		middlePos = pos;
		for(int i = 0; i < swiperItems.Length; i++)
		{
			Vector3 p = swiperItems[i].position;
			swiperItems[i].position = new Vector3((i - 1) * space + middlePos + textureOffset, p.y, p.z);
		}
	}
}
