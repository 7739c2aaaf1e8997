/*
 * Small helpers shared by the game: rect tests on screen or ground positions, yard and meter
 * conversion, a random chance roll, and copies of colours and vectors with one component replaced.
 */
using UnityEngine;

public static class MathHelper
{
	/// <summary>
	/// One yard is exactly 0.9144 m, so meter2yard(9.144) gives 10 and yard2meter(2) gives 1.8288.
	/// </summary>
	public const float METERS_PER_YARD = 0.9144f;

	public static bool isInRect( Rect rect , Vector2 pos )
	{
		// Points on the edges count as inside; for a ground position the rect's y range is the
		// field's z range.
		return pos.x >= rect.x && pos.x <= rect.x + rect.width && pos.y >= rect.y && pos.y <= rect.y + rect.height;
	}

	/// <summary>
	/// The field rects span x and z, so a world position is tested on the ground plane.
	/// </summary>
	public static bool isInRect( Rect rect , Vector3 pos )
	{
		return isInRect( rect , vector3To2( pos ) );
	}

	public static float meter2yard( float meter )
	{
		return meter / METERS_PER_YARD;
	}

	public static float yard2meter( float yard )
	{
		return yard * METERS_PER_YARD;
	}

	public static Color setAlpha( Color color , float alpha )
	{
		return new Color( color.r , color.g , color.b , alpha );
	}

	public static Vector3 setY( Vector3 v , float y )
	{
		return new Vector3( v.x , y , v.z );
	}

	public static Vector3 setZ( Vector3 v , float z )
	{
		return new Vector3( v.x , v.y , z );
	}

	/// <summary>
	/// Height is dropped, so world x and z become the 2D x and y that roles and field rects use.
	/// </summary>
	public static Vector2 vector3To2( Vector3 v )
	{
		return new Vector2( v.x , v.z );
	}

	public static bool isProbabilityTrue( float probability )
	{
		// A probability of 0 never passes; 0.3 passes on about three draws in ten.
		return Random.Range( 0.0f , 1.0f ) < probability;
	}
}
