/*
 * Plays named clips on a player's Animation and remembers the last one, so asking for the same
 * clip again does nothing and resume can start it again after pause.
 */
using UnityEngine;

/// <summary>
/// Plays a player's clips on its Animation; a player without one only remembers the clip.
/// </summary>
public class PlayerAnimationCtrl
{
	public const string IDLE = "idle";
	public const string RUN = "run";
	public const string TACKLE = "tackle";
	public const string FALL = "fall";
	public const string JUKE = "juke";
	public const string SPIN = "spin";
	public const string THROW = "throw";
	public const string KICK = "kick";

	public Player player;
	public string currentClip;

	public PlayerAnimationCtrl( Player player )
	{
		this.player = player;
	}

	public void play( string clip )
	{
		// Roles call blendRun or blendIdle every frame, so this check keeps a clip from restarting
		// each frame.
		if( clip == currentClip )
		{
			return;
		}
		currentClip = clip;
		if( player.animation != null )
		{
			player.animation.Play( clip );
		}
	}

	public void blendRun()
	{
		play( RUN );
	}

	public void blendIdle()
	{
		play( IDLE );
	}

	public void pause()
	{
		if( player.animation != null )
		{
			// Stopping leaves currentClip as it is, which is what resume plays again.
			player.animation.Stop();
		}
	}

	public void resume()
	{
		if( player.animation != null && currentClip != null )
		{
			player.animation.Play( currentClip );
		}
	}
}
