/*
 * Keeps on-field and on-screen markers in step with the players every frame. It handles ground
 * shadows under each player, run-position flags for up to four tracked receivers, a user-control
 * flag, a ball-holder head flag, and the scrimmage and target lines. Callers register players
 * through showRunPosFlag, showUserFlag and showBallHolderFlag. LateUpdate then copies each tracked
 * player's x and z onto its marker while keeping the marker's own height, and places head flags in
 * normalized screen coordinates through setPlayerHeadFlag. init fills players from the Stadium's
 * blue team and then its red team, so both teams must exist first; reset hides every marker and
 * frees every slot.
 */
using UnityEngine;

public class SceneFlag : MonoInstance<SceneFlag>
{
	/// <summary>
	/// Size of runPosList; runPosFlagList and runPosHeadFlagList are indexed by the same slot
	/// numbers, so each needs at least this many entries.
	/// </summary>
	public const int MAX_RECEIVER_COUNT = 4;
    public GameObject ojShadows;
    /// <summary>
    /// Parallel to players: shadows[i] follows players[i], with blue players first and red players
    /// starting at Team.PLAYER_COUNT, matching the order init fills players in.
    /// </summary>
    public Transform[] shadows;
    public Player[] players;
    public Transform scrimmageLine;
    public Transform targetLine;
    public Transform[] runPosFlagList;
    public Transform[] runPosHeadFlagList;
    public Material matRedPosFlag;
    public Material matGreenPosFlag;
    public Texture textureRedFlag;
    public Texture textureGreenFlag;
	/// <summary>
	/// Transform the user flag follows; only the showUserFlag overloads assign it, and it stays
	/// null until one of them runs.
	/// </summary>
	Transform userCtrl;
    public Transform userFlag;
    public Transform ballHolderFlag;
	private Player ballHolder;
    public Camera mainCamera;
	public bool isUserFlagLookTarget;
	/// <summary>
	/// Tracked receivers by slot; a null entry marks a free slot that showRunPosFlag can hand out.
	/// </summary>
	private Player[] runPosList = new Player[ MAX_RECEIVER_COUNT ];
    /// <summary>
    /// Gates how often LateUpdate recomputes the user flag's look-at rotation, through
    /// isReady(Time.deltaTime).
    /// </summary>
    public Regulator timeRegulator = new Regulator( 0.2f );

    private void Start()
    {
    }

	// Update is called once per frame
	private void Update()
	{
	}

    /// <summary>
    /// Runs after every Update in the frame, so markers read player positions after this frame's
    /// movement.
    /// </summary>
    public void LateUpdate()
    {
        for( int i = 0; i < runPosList.Length; i++ )
        {
            if( runPosList[ i ] != null )
            {
                // The flag keeps its own y, so it stays at its set height while tracking the
                // receiver on the ground plane.
                runPosFlagList[ i ].position = new Vector3( runPosList[ i ].transform.position.x , runPosFlagList[ i ].position.y ,
                                                                            runPosList[ i ].transform.position.z );
                setPlayerHeadFlag( runPosList[ i ].transform , runPosHeadFlagList[ i ] );
            }
        }

		if( userFlag.gameObject.active )
		{
			userFlag.position = new Vector3( userCtrl.position.x , userFlag.position.y , userCtrl.position.z );
		}
		
		if( ballHolder != null )
        {
            setPlayerHeadFlag( ballHolder.transform , ballHolderFlag );
        }

        // Iterates over players.Length, so shadows must hold at least as many entries as players.
        for( int i = 0; i < players.Length; i++ )
        {
            shadows[ i ].position = new Vector3( players[ i ].transform.position.x , shadows[ i ].position.y , players[ i ].transform.position.z );
        }

		// Only defending users get this tracking, because showUserFlag(Player) sets
		// isUserFlagLookTarget only when the player is not offensive; the direction runs from the
		// ball holder toward the user.
		if( isUserFlagLookTarget && ballHolder != null && userCtrl != null && timeRegulator.isReady( Time.deltaTime ) )
		{
			userFlag.rotation = Quaternion.LookRotation( -ballHolder.transform.position + userCtrl.position );
		}
    }

    /// <summary>
    /// Projects a point 1.8 units along the player's up axis to screen space and normalizes it to
    /// 0..1. x is clamped, but y is not. angle is measured from the camera's forward axis to the
    /// player's feet, and a player at 90 degrees or more is behind the camera. For a player in
    /// front but outside the field-of-view angle, y is faded toward the bottom. For a player behind
    /// the camera, the projected x comes out mirrored, so it is flipped back and the flag is pinned
    /// to the bottom edge. The flag's z is kept unchanged.
    /// </summary>
    private void setPlayerHeadFlag( Transform player , Transform headFlag )
    {
        Vector3 screenPos = mainCamera.WorldToScreenPoint( player.position + player.up * 1.8f );
        float flagX = Mathf.Clamp01( screenPos.x / Screen.width );
        float angle = Vector3.Angle( mainCamera.transform.forward , player.position - mainCamera.transform.position );
        float flagY = screenPos.y / Screen.height;
        if( angle < 90 )
        {
            float fov = mainCamera.fieldOfView;
            if( angle > fov )
            {
                // t rises from 0 at angle == fov to 1 at 90; for example, fov 60 and angle 75 give
                // t = 15 / 30 = 0.5, which halves flagY.
                float t = ( angle - fov ) / ( 90 - fov );
                flagY *= ( 1.0f - t );
            }
        }
        else
        {
            flagY = 0;
            flagX = 1.0f - flagX;
        }
        headFlag.position = new Vector3( flagX , flagY , headFlag.position.z );
    }

    public void init()
    {
        // An empty array is sized for 12 players; index keeps running from the blue team into the
        // red team, so both teams together must fit the array.
        if( players.Length == 0 )
        {
            players = new Player[ 12 ];
        }
        int index = 0;
        foreach( Player player in Stadium.getInstance().blueTeam.players )
        {
            players[ index++ ] = player;
        }
        foreach( Player player in Stadium.getInstance().redTeam.players )
        {
            players[ index++ ] = player;
        }

		// Shadows are switched on as soon as they are bound to players.
		showShadow();
    }

    /// <summary>
    /// Returns every marker to its hidden state and frees every run-position slot; afterwards
    /// LateUpdate moves nothing but the shadows until markers are shown again.
    /// </summary>
    public void reset()
    {
        for( int i = 0; i < runPosFlagList.Length; i++ )
        {
            runPosFlagList[ i ].gameObject.active = false;
            runPosHeadFlagList[ i ].gameObject.active = false;
        }
        for( int i = 0; i < runPosList.Length; i++ )
        {
            runPosList[ i ] = null;
        }
        scrimmageLine.gameObject.active = false;
        targetLine.gameObject.active = false;

        userFlag.gameObject.active = false;

        // SetActiveRecursively also switches off the flag's children, and its animation is stopped
        // before the holder is dropped.
        ballHolderFlag.gameObject.SetActiveRecursively( false );
        ballHolderFlag.animation.Stop();
        ballHolder = null;

		isUserFlagLookTarget = false;
    }

    public void showShadow()
    {
        ojShadows.SetActiveRecursively( true );
    }

    public void hideShadow()
    {
        ojShadows.SetActiveRecursively( false );
    }

	/// <summary>
	/// index is the player's position within its own team; red-team shadows are offset by
	/// Team.PLAYER_COUNT.
	/// </summary>
	public void hideShadow( bool isUserTeam , int index )
    {
        if( isUserTeam )
        {
            shadows[ index ].gameObject.active = false;
        }
        else
        {
            shadows[ index + Team.PLAYER_COUNT ].gameObject.active = false;
        }
    }

    public void showShadow( bool isUserTeam , int index )
    {
        if( isUserTeam )
        {
            shadows[ index ].gameObject.active = true;
        }
        else
        {
            shadows[ index + Team.PLAYER_COUNT ].gameObject.active = true;
        }
    }

    public void showLine()
    {
        scrimmageLine.gameObject.active = true;
        targetLine.gameObject.active = true;
        // Stadium stores both lines as z values in meters; setZ moves each line object along z
        // only.
        scrimmageLine.position = MathHelper.setZ( scrimmageLine.position , Stadium.getInstance().scrimmageLine );
        targetLine.position = MathHelper.setZ( targetLine.position , Stadium.getInstance().targetLine );
    }

    public void hideLine()
    {
        scrimmageLine.gameObject.active = false;
        targetLine.gameObject.active = false;
    }

    public void hideRunPosFlag( int index )
    {
        runPosList[ index ] = null;
        runPosFlagList[ index ].gameObject.active = false;
        runPosHeadFlagList[ index ].gameObject.active = false;
    }

    /// <summary>
    /// Claims the first free slot for player, shows that slot's flags and returns the slot index.
    /// When all slots are in use, it returns 0 and changes nothing.
    /// </summary>
    public int showRunPosFlag( Player player )
    {
        for( int i = 0; i < runPosList.Length; i++ )
        {
            if( runPosList[ i ] == null )
            {
                runPosList[ i ] = player;
                runPosFlagList[ i ].gameObject.active = true;
                runPosHeadFlagList[ i ].gameObject.active = true;
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// index is a slot returned by showRunPosFlag; the ground flag swaps its material and the head
    /// flag swaps its texture.
    /// </summary>
    public void setRunPosFlagState( int index , bool isGreen )
    {
        if( isGreen )
        {
            runPosFlagList[ index ].renderer.material = matGreenPosFlag;
            runPosHeadFlagList[ index ].guiTexture.texture = textureGreenFlag;
        }
        else
        {
            runPosFlagList[ index ].renderer.material = matRedPosFlag;
            runPosHeadFlagList[ index ].guiTexture.texture = textureRedFlag;
        }
    }

	// show the flag at default position
	public void showUserFlag()
	{
		// Attaches the flag to the player at the blue formation's userIndex and faces it against
		// blue's attack direction: a FORWARD attack gets -Vector3.forward. Look-at tracking is
		// turned off.
		userFlag.gameObject.active = true;
		Team blueTeam = Stadium.getInstance().blueTeam;
		userCtrl = blueTeam.players[ blueTeam.formation.userIndex ].transform;
		userFlag.position = new Vector3( userCtrl.position.x , userFlag.position.y , userCtrl.position.z );
		if( blueTeam.attackDirection == AttackDirection.FORWARD )
		{
			userFlag.rotation = Quaternion.LookRotation( -Vector3.forward );
		}
		else
		{
			userFlag.rotation = Quaternion.LookRotation( Vector3.forward );
		}

		isUserFlagLookTarget = false;
	}

	/// <summary>
	/// Faces the flag opposite the player's attack direction, then enables look-at tracking only
	/// when this player is on defence.
	/// </summary>
	public void showUserFlag( Player user )
	{
		userFlag.gameObject.active = true;
		userCtrl = user.transform;
		userFlag.position = new Vector3( userCtrl.position.x , userFlag.position.y , userCtrl.position.z );
		userFlag.rotation = Quaternion.LookRotation( -user.getAttackDirectionVector3() );
		if( !user.isOffensive() )
		{
			isUserFlagLookTarget = true;
		}
		else
		{
			isUserFlagLookTarget = false;
		}
	}

	public void hideUserFlag()
	{
		userFlag.gameObject.active = false;
	}

    public void showBallHolderFlag( Player _ballHolder )
    {
        // Storing the holder lets LateUpdate keep the head flag above this player until
        // hideBallHolderFlag or reset clears it.
        ballHolder = _ballHolder;
        ballHolderFlag.gameObject.SetActiveRecursively( true );
        ballHolderFlag.animation.Play();
    }

    public void hideBallHolderFlag()
    {
        ballHolderFlag.gameObject.SetActiveRecursively( false );
        ballHolderFlag.animation.Stop();
        ballHolder = null;
    }

}
