/*
 * Runs the settings screen: per frame it polls the back, change-team, music and effect buttons and
 * the Escape key, leaving to the main menu or team selection through the UI controller with a
 * fade. Music and effect toggles flip GameData flags, update the "off" overlays and switch audio
 * at once; hide persists both flags.
 */
using UnityEngine;

public class UISetting : MonoInstance<UISetting>,UIBase
{
	public MyButton btBack;
	public MyButton btChangeTeam;
	public MyButton btMusic;
	public MyButton btEffect;
	
	public GUITexture imgMusicOff;
	public GUITexture imgEffectOff;
	
	void Start () 
	{
	}
	
	void Update () 
	{
		// Input is ignored while a screen transition is running, so presses cannot start a second
		// change mid-fade.
		if(MonoInstance<UIController>.instance.isChangingUI){
			return;
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape and the back button both mark the settings screen for destruction before
			// leaving, so UISettingCreator.hide frees it.
			MonoInstance<UISettingCreator>.instance.creator.willDestroy = true;
			MonoInstance<UIController>.instance.changeUI(MonoInstance<UIMenuUIGetter>.instance.uiMainMenu,UIChangeType.FADE);
			return;
		}
		
		if(btBack.isClick){
			btBack.isClick = false;
			MonoInstance<UISettingCreator>.instance.creator.willDestroy = true;
			MonoInstance<UIController>.instance.changeUI(MonoInstance<UIMenuUIGetter>.instance.uiMainMenu,UIChangeType.FADE);
		}
		if(btChangeTeam.isClick){
			btChangeTeam.isClick = false;
			
			
			// Unlike the back path, willDestroy is left unset here, so the settings screen is only
			// hidden and can be reused when returning.
			MonoInstance<UIController>.instance.changeUI(MonoInstance<UISelectTeamCreator>.instance,UIChangeType.FADE);
		}		
		if(btMusic.isClick){
			btMusic.isClick = false;
			// The flag is flipped first; both the overlay and the audio call then follow its new
			// value, for example on becomes off, overlay shown, music stopped.
			GameData.isMusicOn = !GameData.isMusicOn;
			turnMusic(GameData.isMusicOn);
			
			if(GameData.isMusicOn){
				MonoInstance<AudioController>.instance.turnOnMusic();
			}else{
				MonoInstance<AudioController>.instance.turnOffMusic();
			}
		}
		if(btEffect.isClick){
			btEffect.isClick = false;
			GameData.isSoundEffectOn = !GameData.isSoundEffectOn;
			turnEffect(GameData.isSoundEffectOn);
			if(GameData.isSoundEffectOn){
				MonoInstance<AudioController>.instance.turnOnEffect();
			}else{
				MonoInstance<AudioController>.instance.turnOffEffect();
			}
		}

	}
	
	private void turnEffect(bool isOn){
		// The overlay image marks the off state, so it is disabled when the sound is on.
		if(isOn){
			imgEffectOff.enabled = false;
		}else{
			imgEffectOff.enabled = true;
		}
	}
	
	private void turnMusic(bool isOn){
		if(isOn){
			imgMusicOff.enabled = false;
		}else{
			imgMusicOff.enabled = true;
		}
	}
	
	public void show(){
		this.gameObject.SetActiveRecursively(true);
		// Overlays are synced with stored flags on each show, since they may have changed since
		// the screen was last built.
		turnEffect(GameData.isSoundEffectOn);
		turnMusic(GameData.isMusicOn);
		GameController.showFeatureView(FeatureViewPosType.RIGHT);
	}
	
	public void hide(){
		this.gameObject.SetActiveRecursively(false);
		// Saving on hide keeps the toggles even when the screen is about to be destroyed.
		GameData.saveMusicOn();
		GameData.saveSoundEffectOn();
		GameData.saveData();
	}
	
	public bool isShowing(){
		return this.gameObject.active;
	}
	
	public BackgroundType getBackgroundType(){
		return BackgroundType.STADIUM;
	}
	public UIHeadType getHeadType(){
		return UIHeadType.COIN;
	}	
	public HeadTitleType getHeadTitleType(){
		return HeadTitleType.SETTING;
	}
	
	public void enableButtons(){
	}
	
	public void disableButtons(){
	}
}
