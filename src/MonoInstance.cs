using UnityEngine;

/// <summary>
/// Singleton base: instance is set in Awake and cleared in OnDestroy, so a creator can test it
/// against null to rebuild its screen.
/// </summary>
public class MonoInstance<T> : MonoBehaviour where T : MonoInstance<T>
{
	public static T instance;

	protected void Awake()
	{
		instance = (T)this;
	}

	protected void OnDestroy()
	{
		if( instance == this )
		{
			instance = null;
		}
	}
}
