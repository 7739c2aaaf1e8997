using UnityEngine;

/// <summary>
/// One AudioSource per AudioName. MENU and MATCH_BACK are music, the others effects; music is
/// muted while GameData.isMusicOn is off and effects while GameData.isSoundEffectOn is off.
/// </summary>
public class AudioController : MonoInstance<AudioController>
{
	public AudioSource audioMenu;
	public AudioSource audioMatchBack;
	public AudioSource audioNumUp;
	public AudioSource audioSkillUp;

	public void playSound(AudioName name)
	{
		AudioSource source = getSources()[(int)name];
		source.mute = isMusic(name) ? !GameData.isMusicOn : !GameData.isSoundEffectOn;
		source.Play();
	}

	public void stopSound(AudioName name)
	{
		getSources()[(int)name].Stop();
	}

	public void pauseSounds()
	{
		AudioSource[] sources = getSources();
		for(int i = 0; i < sources.Length; i++)
		{
			sources[i].Pause();
		}
	}

	public void turnOnMusic()
	{
		setMute(true, false);
	}

	public void turnOffMusic()
	{
		setMute(true, true);
	}

	public void turnOnEffect()
	{
		setMute(false, false);
	}

	public void turnOffEffect()
	{
		setMute(false, true);
	}

	private void setMute(bool isMusicSources, bool isMute)
	{
		AudioSource[] sources = getSources();
		for(int i = 0; i < sources.Length; i++)
		{
			if(isMusic((AudioName)i) == isMusicSources)
			{
				sources[i].mute = isMute;
			}
		}
	}

	private static bool isMusic(AudioName name)
	{
		return name == AudioName.MENU || name == AudioName.MATCH_BACK;
	}

	// In AudioName order.
	private AudioSource[] getSources()
	{
		return new AudioSource[] { audioMenu, audioMatchBack, audioNumUp, audioSkillUp };
	}
}
