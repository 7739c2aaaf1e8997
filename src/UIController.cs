/*
 * Runs the changes between screens that implement UIBase. A curtain fades up to half opacity, the
 * old screen is hidden, and the new screen is shown with its background and its coin or VS head;
 * then the curtain fades out again. changeUI, showPopUp and hidePopUp only set flags and call
 * onChangeEnter. Update then moves the curtain frame by frame and calls hideLast, showCurrent,
 * onChangeHalf and onChangeExit in that order, passing each stage to an optional listener. The
 * NULL change type skips the curtain and swaps screens at once.
 */
using UnityEngine;
using System;

public class UIController : MonoInstance<UIController>{
	
	/// <summary>
	/// With a value of 1.0, curtain alpha moves one unit per second, so each half of a fade (0 to
	/// 0.5, or 0.5 back to 0) takes about half a second.
	/// </summary>
	private const float halfCurtainTime = 1.0f;

	public UIBase lastUI;
	public UIBase currentUI;
	public UIBase uiPopUp;

	/// <summary>
	/// Set from the start of a curtain transition until the curtain is clear again;
	/// UIGameOver.Update returns early while it is true.
	/// </summary>
	public bool isChangingUI = false;
	public bool isShowingPopUp = false;
	/// <summary>
	/// Direction of a popup transition: true while the popup is being shown over currentUI, false
	/// while it is being removed. Read only while isChangingPopUp is true.
	/// </summary>
	private bool isPopUpShow = false;
	private bool isChangingPopUp = false;

	public UIChangeType uiChangeType;

	public GUITexture background;
	public Texture[] backgroudTextures;
	
	public UIHeadCoin uiHeadCoin;
	public UIHeadVS uiHeadVS;
	
	public GUITexture curtain;
	public GameObject curtainCameraObject;
	private bool isHiding;
	public float changingTime;

	public GUITexture cankao;
	
	
	public static UIBase startUI;
	
	public Texture originCurtainTexture;

	private UIChangeEvenBase eventListener;
	
	/// <summary>
	/// Set when the curtain first reaches 0.5, so the new screen is shown on the next frame, one
	/// frame after the old one was hidden.
	/// </summary>
	private bool isDelayOneFrame=false;

	private bool isFadeToNextScene=false;

	/// <summary>
	///游戏初始化界面
	///游戏界面变化接口,游戏内容需要在这个接口中进行扩展
	/// </summary>
	public void registerEventListener(UIChangeEvenBase listener){
		this.eventListener=listener;
	}
	
	void Awake(){

		base.Awake ();
		
		cankao.gameObject.active=false;//感觉这样操作很有问题
	}

	public void OnDestroy () {
		base.OnDestroy ();
		startUI=null;
	}
	
	void Start () {
		originCurtainTexture=curtain.texture;
		// The curtain starts with this background texture; onChangeExit puts back the saved
		// originCurtainTexture once a curtain transition finishes.
		curtain.texture=backgroudTextures[1];
		
		if(startUI!=null){
			initUI(startUI,UIChangeType.FADE);
		}
	}
	
	public void initUI(UIBase uiInit,UIChangeType changeType){
		this.lastUI=null;
		this.currentUI=null;
		changeUI(uiInit,changeType);
		// onChangeEnter, run inside changeUI, sets alpha to 0. Raising it to 0.51 here makes the
		// first Update find a >= 0.5, so the rise ends at once and the first screen appears behind
		// a curtain that already covers.
		this.curtain.color=new Color(this.curtain.color.r,this.curtain.color.g,this.curtain.color.b,0.51f);
	}
	
	// Update is called once per frame
	void Update () {

		if(isChangingUI){
			
			if(isFadeToNextScene){
				float a=this.curtain.color.a;
				a+=Time.deltaTime/halfCurtainTime;
				if(a<0.5f){
					this.curtain.color=new Color(this.curtain.color.r,this.curtain.color.g,this.curtain.color.b,a);
				}else{
					this.curtain.color=new Color(this.curtain.color.r,this.curtain.color.g,this.curtain.color.b,0.5f);
					// Alpha rises as in a normal transition, and once it reaches 0.5, level index
					// 2 is loaded.
					Application.LoadLevel(2);
				}
			}else{
			
				UIBase pre=this.lastUI;
				UIBase next=this.currentUI;
				
				// Popup changes leave lastUI alone, so pre and next are remapped: showing goes
				// from currentUI to uiPopUp, and hiding goes from uiPopUp back to currentUI.
				if(isChangingPopUp){
					if(isPopUpShow){
						pre=this.currentUI;
						next=this.uiPopUp;
					}else{
						pre=this.uiPopUp;
						next=this.currentUI;
					}
				}
				
				if(this.isDelayOneFrame){
					this.isDelayOneFrame=false;
					this.showCurrent(next);
					onChangeHalf(pre,next);
				}else if(this.isHiding){
					//当前遮罩正在上升
					float a=this.curtain.color.a;
					a+=Time.deltaTime/halfCurtainTime;//1秒时间
					if(a<0.5f){
						this.curtain.color=new Color(this.curtain.color.r,this.curtain.color.g,this.curtain.color.b,a);
					}else{
						this.curtain.color=new Color(this.curtain.color.r,this.curtain.color.g,this.curtain.color.b,0.5f);
						this.isHiding=false;
						this.isDelayOneFrame=true;
						// The curtain is at its cover point: the old screen is hidden now and the
						// new one is shown on the next frame through isDelayOneFrame.
						hideLast(pre);
					}
				}else{
					//当前遮罩正在下降
					float a=this.curtain.color.a;
					a-=Time.deltaTime/halfCurtainTime;//1秒时间
					if(a>0){
						this.curtain.color=new Color(this.curtain.color.r,this.curtain.color.g,this.curtain.color.b,a);
					}else{
						this.curtain.color=new Color(this.curtain.color.r,this.curtain.color.g,this.curtain.color.b,0);
						// The curtain is fully clear: its camera is switched off and the
						// transition ends before onChangeExit gives input back.
						this.curtainCameraObject.SetActiveRecursively(false);
						this.isChangingUI=false;
						onChangeExit(pre,next);
					}
				}
			}
		}
	}
	
	public void backToPreUI(){
		// changeUI makes lastUI the screen being left, so calling this twice toggles between the
		// same two screens, using the most recent change type.
		if(lastUI!=null&&currentUI!=null){
			changeUI(lastUI,this.uiChangeType);
		}
	}
	
	/// <summary>
	/// Delegate the change UI. 切换界面，对外入口
	/// </summary>
	/// <param name='next'>
	/// Ui next.
	/// </param>
	/// <param name='changeType'>
	/// Change type.
	/// </param>
	public void changeUI(UIBase next,UIChangeType changeType){
		if(next==null){
			Debug.LogWarning("change to null UI");
		}
		
		// If next is null, currentUI becomes null and showCurrent later hides the background and
		// both heads.
		this.lastUI=currentUI;
		this.currentUI=next;
		
		this.uiChangeType=changeType;
		isChangingUI=true;
		
		// A plain change ends popup mode, so Update stops remapping pre and next.
		this.isChangingPopUp=false;
		this.isDelayOneFrame=false;
		
		if(this.uiChangeType==UIChangeType.NULL){
			changeUIImp(lastUI,currentUI);
			isChangingUI=false;
			if(eventListener!=null){
				eventListener.onChangeExit();
			}
		}else{
			onChangeEnter(lastUI,currentUI);
		}
	}
	
	private void hideLast(UIBase last){
		if(last!=null){
			last.hide();
		}
	}
	
	private void showCurrent(UIBase next){
		
		if(next!=null){
			next.show();
			if(next.getBackgroundType()==BackgroundType.NULL){
				background.gameObject.active=false;
			}else{
				background.gameObject.active=true;
				// BackgroundType values are used directly as indexes into backgroudTextures.
				background.texture=backgroudTextures[(int)next.getBackgroundType()];
			}
			
			// COIN shows the coin head with the new screen's title, VS_SCORE shows the VS head,
			// and any other head type hides both.
			if(next.getHeadType()==UIHeadType.COIN){
				uiHeadCoin.titleType=next.getHeadTitleType();
				uiHeadCoin.show();
				uiHeadVS.hide();
			}else if(next.getHeadType()==UIHeadType.VS_SCORE){
				uiHeadCoin.hide();
				uiHeadVS.show();
			}else{
				uiHeadCoin.hide();
				uiHeadVS.hide();
			}
		}else{
			background.gameObject.active=false;
			uiHeadCoin.hide();
			uiHeadVS.hide();
		}
	}
	
	/// <summary>
	/// Instant path for the NULL change type: hides current and shows next with its background and
	/// head in one call.
	/// </summary>
	private void changeUIImp(UIBase current,UIBase next){
		if(current!=null){
			current.hide();
		}
		if(next!=null){
			next.show();
			if(next.getBackgroundType()==BackgroundType.NULL){
				background.gameObject.active=false;
			}else{
				background.gameObject.active=true;
				background.texture=backgroudTextures[(int)next.getBackgroundType()];
			}
			if(next.getHeadType()==UIHeadType.COIN){
				uiHeadCoin.titleType=next.getHeadTitleType();
				uiHeadCoin.show();
				uiHeadVS.hide();
			}else if(next.getHeadType()==UIHeadType.VS_SCORE){
				uiHeadCoin.hide();
				uiHeadVS.show();
			}else{
				uiHeadCoin.hide();
				uiHeadVS.hide();
			}
		}else{
			background.gameObject.active=false;
			uiHeadCoin.hide();
			uiHeadVS.hide();
		}
	}
	
	//--------------
	//change animt-------
	//---------------
	private void onChangeEnter(UIBase current,UIBase next){
		//进入切换状态，马上禁用所有按钮事件
		if(current!=null){
			current.disableButtons();
		}
		

		curtainCameraObject.SetActiveRecursively(true);
		this.curtain.color=new Color(this.curtain.color.r,this.curtain.color.g,this.curtain.color.b,0);
		this.isHiding=true;
		
		
		if(current!=null){
			// The current head slides out only if it has a head and next is null, has a different
			// head type (including none), or is a coin head with another title. With the same head
			// and title it stays on screen.
			bool moveOut=false;
			
			if(current.getHeadType()==UIHeadType.NULL){
				moveOut=false;
			}else if(next==null){
				moveOut=true;
			}else if(next.getHeadType()!=current.getHeadType()){
				moveOut=true;
			}else if(current.getHeadType()==UIHeadType.COIN&&
				next.getHeadType()==UIHeadType.COIN&&
				current.getHeadTitleType()!=next.getHeadTitleType()){
				moveOut=true;
			}
			
			if(moveOut){
				if(current.getHeadType()==UIHeadType.COIN){
					uiHeadCoin.startMoveOut(1);
				}else{
					uiHeadVS.startMoveOut(1);
				}
			}
		}
		
		if(eventListener!=null){
			eventListener.onChangeEnter();
		}
	}
	
	/// <summary>
	/// Ons the hide. 完全遮盖
	/// </summary>
	/// <param name='current'>
	/// Ui current.
	/// </param>
	/// <param name='next'>
	/// Ui next.
	/// </param>
	private void onChangeHalf(UIBase current,UIBase next){
		// lastUI, whose buttons were disabled on entry, gets them back after being hidden, and
		// currentUI stays disabled until onChangeExit.
		if(lastUI!=null){
			lastUI.enableButtons();
		}
		if(currentUI!=null){
			currentUI.disableButtons();
		}
		
		if(next!=null){
			// Mirror of the move-out rule in onChangeEnter: the new head slides in when there was
			// no previous screen, the head type differs, or the coin title differs.
			bool moveIn=false;
			if(next.getHeadType()==UIHeadType.NULL){
				moveIn=false;
			}else if(current==null){
				moveIn=true;
			}else if(next.getHeadType()!=current.getHeadType()){
				moveIn=true;
			}else if(current.getHeadType()==UIHeadType.COIN&&
				next.getHeadType()==UIHeadType.COIN&&
				current.getHeadTitleType()!=next.getHeadTitleType()){
				moveIn=true;
			}
			if(moveIn){
				if(next.getHeadType()==UIHeadType.COIN){
					uiHeadCoin.startMoveIn(1);
				}else{
					uiHeadVS.startMoveIn(1);
				}
			}
		}
		
		if(eventListener!=null){
			eventListener.onChangeHalf();
		}
	}
	
	private void onChangeExit(UIBase current,UIBase next){
		
		if(currentUI!=null){
			currentUI.enableButtons();
		}
		
		// Only removing a popup clears isShowingPopUp, and only after the curtain has cleared.
		if(isChangingPopUp){
			if(!isPopUpShow){
				isShowingPopUp=false;
			}
		}
		
		if(eventListener!=null){
			eventListener.onChangeExit();
		}
		
		this.curtain.texture=this.originCurtainTexture;
	}
	
	//---------------------
	//popup相关---------
	//-----------------------
	
	public void showPopUp(UIBase _uiPopUp,bool isHideCurrentUI,UIChangeType changeType){
		
		this.isShowingPopUp=true;
		
		// Without a curtain, the popup either replaces currentUI or is shown on top of it with
		// currentUI's buttons disabled. currentUI stays set in both cases.
		if(changeType==UIChangeType.NULL){
			if(isHideCurrentUI){
				changeUIImp(this.currentUI,_uiPopUp);
			}else{
				this.currentUI.disableButtons();
				_uiPopUp.show();
			}
			
		}else{
			this.uiPopUp=_uiPopUp;
			isChangingUI=true;
			this.isChangingPopUp=true;
			isPopUpShow=true;
			onChangeEnter(this.currentUI,_uiPopUp);
		}
	}
	
	public void hidePopUp(UIBase _uiPopUp,UIChangeType changeType){
		
		if(changeType==UIChangeType.NULL){
			this.isShowingPopUp=false;
			// If currentUI stayed visible under the popup, it just gets input back; otherwise it
			// is shown again in place of the popup.
			if(currentUI.isShowing()){
				currentUI.enableButtons();
				_uiPopUp.hide();
			}else{
				changeUIImp(_uiPopUp,currentUI);
			}
		}else{
			this.uiPopUp=_uiPopUp;
			isChangingUI=true;
			this.isChangingPopUp=true;
			isPopUpShow=false;
			onChangeEnter(_uiPopUp,currentUI);
		}
	}
	
	
	
	
	public void fadeToNextScene(int nextLevel){
		GameController.nextLevel=nextLevel;
		
		this.isChangingUI=true;
		isFadeToNextScene=true;
		
		
		
		// The curtain starts transparent and both heads slide out while Update raises it toward
		// 0.5 before the level load.
		this.curtain.color=MathHelper.setAlpha(this.curtain.color,0);
		this.curtainCameraObject.SetActiveRecursively(true);
		
		uiHeadCoin.startMoveOut(1);
		uiHeadVS.startMoveOut(1);
		curtain.texture=backgroudTextures[1];
		
		GameController.hideFeatureView();
	}
	
}
