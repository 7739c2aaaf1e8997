/*
 * Runs a horizontal swiper over three pages (store, upgrade, more coins), or shows only the
 * more-coins page as a dialog. Update reads touch or mouse input into a three-state machine. STOP
 * waits for a drag inside the input rect, HAND_HOLD moves all pages by the pointer's horizontal
 * delta while recording speeds, and ALIGN_MOVE eases them onto a page. middlePos is the middle
 * page's offset from centre in screen-width units, and moveAll and setTo keep it in step with the
 * page positions.
 */
using UnityEngine;

public class UIStoreSwiper : MonoInstance<UIStoreSwiper>, UIBase
{
	public const float space = 1f;
	/// <summary>
	/// Drag limit for middlePos, letting an outer page be pulled an eighth of a page past its
	/// snapped spot before prepareAlignMove pulls it back.
	/// </summary>
	const float rightBoundry = 1.125f;
	const float leftBoundry = -1.125f;

	/// <summary>
	/// Each value is a page index minus one, so LEFT is the store page, MIDDLE is upgrade and RIGHT
	/// is more coins. A middlePos of -value*space centres that page.
	/// </summary>
	public enum ShowPosType
	{
		LEFT = -1,
		MIDDLE,
		RIGHT,
	}

	public static StoreType storeType;

	public enum SwiperState
	{
		STOP,
		HAND_HOLD,
		ALIGN_MOVE
	}

	public UIStore uiStore;
	public UIUpgrade uiUpgrade;
	public UIMoreCoins uiMoreCoins;

	Transform[] swiperItems = new Transform[3];
	UIBase[] uiList = new UIBase[3];
	public GUITexture[] titles;
	public GUITexture[] flags;

	public MyButton btBack;
	public SwiperState state;
	public float textureOffset;

	float remainLengthToAlign;
	bool isMovePositiveDirection;
	public float middlePos;
	Vector2 prePos;
	public ShowPosType currentPosType;
	public Vector2 minTextureScale;

	public float alignMoveSpeed = 1f;
	public float minAlignMoveSpeed = 0.5f;
	FloatQueue speedQueue = new FloatQueue(4);
	public Rect relativeInputRect = new Rect(0, 0.208f, 1, 0.6458f);


	public float minScale = 0.6f;

	public GameObject ojCoinTileWhenDialog;

	public GameObject ojTitles;
	public GameObject ojFlags;
	bool isInit;

	/// <summary>
	/// Runs once and converts minScale into the negative GUITexture scale used for unselected
	/// titles, in screen fractions. For example, minScale 0.6, a 200 px title and an 800 px screen
	/// give -0.1, which trims 80 px and leaves 120 px.
	/// </summary>
	void init(){
		if (isInit) {
			return;
		}
		isInit = true;
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		float wpercentDelta = (1 - minScale) *titles[0].pixelInset.width  / screenWidth;
		float hpercentDelta = (1 - minScale) * titles[0].pixelInset.height / screenHeight;
		minTextureScale = new Vector2 (-wpercentDelta, -hpercentDelta);
	}

	/// <summary>
	/// The array order sets the page mapping: subtracting one from an index gives its ShowPosType.
	/// </summary>
	void Awake(){
		base.Awake ();
		uiList [0] = uiStore;
		uiList [1] = uiUpgrade;
		uiList [2] = uiMoreCoins;

		swiperItems[0] = uiStore.transform;
		swiperItems[1] = uiUpgrade.transform;
		swiperItems[2] = uiMoreCoins.transform;
	}


	void Start(){
	}

	public void show()
	{
		GameController.showFeatureView(FeatureViewPosType.RIGHT);
		gameObject.SetActiveRecursively(true);

		// Swiper mode shows every page and snaps straight to the page chosen by storeType. Dialog
		// mode shows only more coins at the world origin, without titles or flags, and Update then
		// handles only closing.
		if (storeType != StoreType.MORE_COINS_DIALOG) {
			uiStore.show ();
			uiUpgrade.show ();
			uiMoreCoins.show ();
		
			init ();
			setTo ((ShowPosType)storeType);
			ojCoinTileWhenDialog.active = false;
		} else {
			uiMoreCoins.show ();
			uiStore.hide ();
			uiUpgrade.hide ();
			uiMoreCoins.transform.position = Vector3.zero;
			ojTitles.SetActiveRecursively(false);
			ojFlags.SetActiveRecursively(false);
		}

	}

	/// <summary>
	/// Besides hiding every page, this saves coins, item counts, upgrade levels and general data
	/// each time the store closes.
	/// </summary>
	public void hide()
	{
		gameObject.SetActiveRecursively(false);
		uiStore.hide();
		uiUpgrade.hide();
		uiMoreCoins.hide();
		GameData.saveCoins();
		GameData.saveItemsCount();
		GameData.saveUpgradeLevels();
		GameData.saveData();

	}

	public bool isShowing()
	{
		return gameObject.active;
	}

	public BackgroundType getBackgroundType()
	{
		return BackgroundType.STADIUM;
	}

	public UIHeadType getHeadType()
	{
		return UIHeadType.COIN;
	}

	public HeadTitleType getHeadTitleType()
	{
		return HeadTitleType.STORE;
	}

	public void enableButtons()
	{
	}

	public void disableButtons()
	{
		
	}

	/// <summary>
	/// The title and flag at posType + 1 get alpha 0.5 and zero extra scale; the others are dimmed
	/// to 0.25 alpha and shrunk to minTextureScale.
	/// </summary>
	void onChangeSwiperPos(ShowPosType posType){
		for (int i=0;i<titles.Length;i++) {
			if (posType + 1== (ShowPosType)i) {
				titles[i].color = new Color(titles[i].color.r,titles[i].color.g,titles[i].color.b,0.5f);
				titles[i].transform.localScale = Vector3.zero;


				flags[i].color =  new Color(flags[i].color.r,flags[i].color.g,flags[i].color.b,0.5f);


			} else {
				titles[i].color = new Color(titles[i].color.r,titles[i].color.g,titles[i].color.b,0.25f);
				titles[i].transform.localScale = minTextureScale;


				flags[i].color =  new Color(flags[i].color.r,flags[i].color.g,flags[i].color.b,0.25f);
			}
		}
	}


	void Update(){
		if (MonoInstance<UIController>.instance.isChangingUI) {
			return;
		}

		if (storeType == StoreType.MORE_COINS_DIALOG) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				MonoInstance<UIController>.instance.hidePopUp (this, UIChangeType.FADE);
				return;
			}
			if (btBack.isClick) {
				btBack.isClick = false;
				MonoInstance<UIController>.instance.hidePopUp (this, UIChangeType.FADE);
			}
			return;
		}

		// Flags the creator before going back so that UIStoreCreator.hide destroys the swiper
		// instead of only hiding it.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			MonoInstance<UIStoreCreator>.instance.creator.willDestroy=true;
			MonoInstance<UIController>.instance.backToPreUI();
			return;
		}
		if(btBack.isClick){
			btBack.isClick =false;
			MonoInstance<UIStoreCreator>.instance.creator.willDestroy = true;
			MonoInstance<UIController>.instance.backToPreUI();
			return;
		}

		// A new press inside the input rect interrupts an alignment and starts a drag in the same
		// frame, unless the page in view reports an active button.
		if (state == SwiperState.ALIGN_MOVE) {
			if (Application.platform == RuntimePlatform.Android && Input.touchCount > 0) {
				Vector2 touchPos = Input.GetTouch(0).position;
				if (Input.GetTouch (0).phase == TouchPhase.Began && isInInputRect(touchPos)) {
					if ((currentPosType == ShowPosType.LEFT && !uiStore.isButtonActived()) ||
						(currentPosType == ShowPosType.MIDDLE && !uiUpgrade.isButtonActived()) ||
						(currentPosType == ShowPosType.RIGHT && !uiMoreCoins.isButtonActived())) {
						setState(SwiperState.HAND_HOLD);
					}
				}
			}else{
				Vector2 touchPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
				if (Input.GetMouseButtonDown (0)&& isInInputRect(touchPos)) {
					if ((currentPosType == ShowPosType.LEFT && !uiStore.isButtonActived()) ||
						(currentPosType == ShowPosType.MIDDLE && !uiUpgrade.isButtonActived()) ||
						(currentPosType == ShowPosType.RIGHT && !uiMoreCoins.isButtonActived())) {
						setState(SwiperState.HAND_HOLD);
					}
				}
			}
		}

		switch (state) {
		case SwiperState.STOP:
		{

			
			// A drag starts only on movement after the press: a moved touch on Android, or a mouse
			// button that is held but not just pressed. A press with no movement does not start
			// one.
			if(Application.platform == RuntimePlatform.Android){
				if (Input.touchCount > 0) {
					if(Input.GetTouch(0).phase == TouchPhase.Moved){
						if (Input.GetTouch (0).phase != TouchPhase.Began) {
							Vector2 touchPos = Input.GetTouch(0).position;
							if (isInInputRect(touchPos)) {
								if ((currentPosType == ShowPosType.LEFT && !uiStore.isButtonActived()) ||
									(currentPosType == ShowPosType.MIDDLE && !uiUpgrade.isButtonActived()) ||
									(currentPosType == ShowPosType.RIGHT && !uiMoreCoins.isButtonActived())) {
									setState(SwiperState.HAND_HOLD);
								}

							}
						}
					}
				}
			}else {
				if (Input.GetMouseButton (0) && !Input.GetMouseButtonDown (0)) {
					Vector2 touchPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
					if (isInInputRect (touchPos)) {
						if ((currentPosType == ShowPosType.LEFT && !uiStore.isButtonActived ()) ||
						    (currentPosType == ShowPosType.MIDDLE && !uiUpgrade.isButtonActived ()) ||
						    (currentPosType == ShowPosType.RIGHT && !uiMoreCoins.isButtonActived ())) {
							setState (SwiperState.HAND_HOLD);
						}
						
					}
				}
			}



		}
			break;

		case SwiperState.HAND_HOLD:

			if (Application.platform == RuntimePlatform.Android) {
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
					prePos = Input.GetTouch(0).position;
				} else if (Input.GetTouch (0).phase == TouchPhase.Moved
					|| Input.GetTouch (0).phase == TouchPhase.Stationary) {

					Vector2 deltaPos = Input.GetTouch(0).position - prePos;
					prePos = Input.GetTouch(0).position;

					// The delta is converted to screen-width units and clamped so that middlePos
					// cannot pass the boundary on its current side. For example, middlePos 1.1
					// with a delta of 0.05 is cut to 0.025 and ends at 1.125.
					float offsetLen = deltaPos.x / Screen.width;
					if(middlePos>0){
						if(middlePos + offsetLen > rightBoundry){
							offsetLen = rightBoundry - middlePos;
						}
					}else{
						if(middlePos + offsetLen < leftBoundry){
							offsetLen = leftBoundry - middlePos;
						}
					}

					moveAll (offsetLen);
					speedQueue.updateQueue (offsetLen / Time.deltaTime);

				} else if (Input.GetTouch (0).phase == TouchPhase.Ended
					|| Input.GetTouch (0).phase == TouchPhase.Canceled) {
					// setState has to run first, because entering ALIGN_MOVE resets
					// alignMoveSpeed; prepareAlignMove then sets the distance and direction.
					setState(SwiperState.ALIGN_MOVE);
					prepareAlignMove();
				}
			} else {
				if (Input.GetMouseButtonDown (0)) {
					prePos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
				} else if (Input.GetMouseButton (0) ) {

					Vector2 deltaPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y) - prePos;
					prePos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);

					float offsetLen = deltaPos.x / Screen.width;
					if(middlePos>0){
						if(middlePos + offsetLen > rightBoundry){
							offsetLen = rightBoundry - middlePos;
						}
					}else{
						if(middlePos + offsetLen < leftBoundry){
							offsetLen = leftBoundry - middlePos;
						}
					}
					
					moveAll (offsetLen);
					speedQueue.updateQueue (offsetLen / Time.deltaTime);
					
				} else if (Input.GetMouseButtonUp (0)) {
					setState(SwiperState.ALIGN_MOVE);
					prepareAlignMove();
				}
			}


			break;

		case SwiperState.ALIGN_MOVE:

			// While more than 0.25 remains, the speed is four times the remaining distance, which
			// gives an ease-out (0.8 remaining moves at 3.2 per second). Closer in, the last speed
			// is kept.
			if (Mathf.Abs (remainLengthToAlign) > 0.25f) {
				alignMoveSpeed = 4 * Mathf.Abs (remainLengthToAlign);
			}

			float moveLength = alignMoveSpeed * Time.deltaTime;
			if (isMovePositiveDirection) {
				// If the next step would overshoot, only the remainder is moved and the swiper
				// stops, so the pages land exactly on the target.
				if(remainLengthToAlign - moveLength < 0){
					moveLength = remainLengthToAlign;
					moveAll(moveLength);
					setState(SwiperState.STOP);
				}else{
					remainLengthToAlign -= moveLength;
					moveAll(moveLength);
				}
			} else {
				if(remainLengthToAlign + moveLength > 0){
					moveLength = -remainLengthToAlign;
					moveAll(-moveLength);
					setState(SwiperState.STOP);
				}else{
					remainLengthToAlign += moveLength;
					moveAll(-moveLength);
				}

			}

			break;
		}

	}

	void setState(SwiperState newState){
		if (state == newState) {
			return;
		}
		state = newState;
		onStateEnter (newState);
	}

	void onStateEnter(SwiperState newState){
		switch (newState) {
		case SwiperState.STOP:
			ShowPosType centerPosType = (ShowPosType)(getCenterItemIndex () - 1);
			if(centerPosType!=currentPosType){
				currentPosType = centerPosType;
				onChangeSwiperPos(currentPosType);
			}

			for(int i=0;i<uiList.Length;i++){
				uiList[i].enableButtons();
			}

			break;

		case SwiperState.HAND_HOLD:

			// Clearing the speeds and taking prePos now makes the first drag delta zero and bases
			// any flick only on this drag. Page buttons stay disabled until STOP.
			speedQueue.clear();
			if(Application.platform == RuntimePlatform.Android){
				if(Input.touchCount>0){
					prePos = Input.GetTouch(0).position;
				}
			}else{
				prePos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			}

			for(int i=0;i<uiList.Length;i++){
				uiList[i].disableButtons();
			}


			break;
		case SwiperState.ALIGN_MOVE:
			alignMoveSpeed = minAlignMoveSpeed;
			break;
		}
	}

	/// <summary>
	/// Past an outer page, the target snaps back to ±space. If the average speed exceeds
	/// minAlignMoveSpeed, it moves to the next page in the flick's direction; otherwise it rounds
	/// to the nearest page. For example, middlePos 0.7 has a remainder above half a page, so it
	/// moves +0.3 to 1.0; -0.7 keeps its sign under % and moves -0.3 to -1.0.
	/// </summary>
	void prepareAlignMove(){
		if (middlePos > 0) {
			if (middlePos > space) {
				remainLengthToAlign = - (middlePos - space);
			}else{
				if(Mathf.Abs(speedQueue.avarageValue) > minAlignMoveSpeed ) {
					remainLengthToAlign = getToStandardLengthBySpeedDirection(speedQueue.avarageValue);
				}else{
					float stickPercent = 0.5f;
					float remain = middlePos % space;
					if(remain > space * stickPercent){
						remainLengthToAlign = space - remain;
					}else{
						remainLengthToAlign = -remain;
					}
				}
			}
		}else{
			if (middlePos < -space) {
				remainLengthToAlign = -space-middlePos;
			}else{
				if(Mathf.Abs(speedQueue.avarageValue) > minAlignMoveSpeed ) {
					remainLengthToAlign = getToStandardLengthBySpeedDirection(speedQueue.avarageValue);
				}else{
					float stickPercent = 0.5f;
					float remain = middlePos % space;
					if(remain < -space * stickPercent){
						remainLengthToAlign = -space - remain;
					}else{
						remainLengthToAlign = -remain;
					}
				}
			}
		}

		if (remainLengthToAlign > 0) {
			isMovePositiveDirection = true;
		}else{
			isMovePositiveDirection = false;
		}

	}

	/// <summary>
	/// Picks one of the two snap points around middlePos from the sign of speed. For example,
	/// middlePos 0.4 with a negative speed returns -0.4, which centres the middle page.
	/// </summary>
	float getToStandardLengthBySpeedDirection(float speed){
		if(middlePos>0){
			if(speed>0){
				return space - middlePos;
			}else{
				return 0 - middlePos;
			}
		}else{
			if(speed>0){
				return 0 - middlePos;
			}else{
				return -space - middlePos;
			}
		}
	}

	void setItemPos(Transform item,float pos){
		item.position = new Vector3 (getRealTexturePos (pos), item.position.y, item.position.z);
	}

	void moveItem(Transform item,float delta){
		item.position = new Vector3 (item.position.x + delta, item.position.y, item.position.z);
	}

	/// <summary>
	/// Shifts every page by delta and adds the same amount to middlePos, so that middlePos follows
	/// the pages.
	/// </summary>
	void moveAll(float delta){
		middlePos+=delta;
		for (int i=0;i<swiperItems.Length;i++) {
			moveItem(swiperItems[i],delta);
		}
	}

	float getRealTexturePos(float offsetedPos){
		return offsetedPos + textureOffset;
	}

	float getOffsetedPos(float realPos){
		return realPos - textureOffset;
	}

	bool isInInputRect(Vector2 touchPos){
		Vector2 percent = new Vector2 (touchPos.x / Screen.width, touchPos.y / Screen.height);
		return MathHelper.isInRect(relativeInputRect,percent);
	}

	/// <summary>
	/// Remaining length and direction are set before entering ALIGN_MOVE, because that state's
	/// entry only resets the speed. The call does nothing while aligning or when the swiper is
	/// already at posType.
	/// </summary>
	public void moveTo(ShowPosType posType){
		if (state == SwiperState.ALIGN_MOVE) {
			return;
		}

		if (currentPosType == posType) {
			return;
		}

		float target = -(int)posType * space;
		remainLengthToAlign = target - middlePos;
		if (remainLengthToAlign > 0) {
			isMovePositiveDirection = true;
		}else{
			isMovePositiveDirection = false;
		}
		setState (SwiperState.ALIGN_MOVE);
	}

	/// <summary>
	/// Places the pages instantly: page i sits at (i-1)*space + middlePos. For example, RIGHT gives
	/// middlePos -1 and pages at -2, -1 and 0, which centres more coins.
	/// </summary>
	public void setTo(ShowPosType posType){
		currentPosType = posType;
		onChangeSwiperPos (currentPosType);
		middlePos = -(int)posType * space;
		for (int i=0;i<swiperItems.Length;i++) {
			setItemPos(swiperItems[i],(i-1)*space+middlePos);
		}
	}

	/// <summary>
	/// Returns the first page within half a page of the centre once textureOffset is removed, or -1
	/// if there is none.
	/// </summary>
	int getCenterItemIndex(){
		for(int i=0;i<swiperItems.Length;i++){
			float percent = getOffsetedPos(swiperItems[i].transform.position.x);
			if(Mathf.Abs(percent)<0.5){
				return i;
			}
		}
		return -1;
	}

}
