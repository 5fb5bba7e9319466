// Stand-in for the outside Android platform bridge: written from this game's calls, not the
// vendor's code. There is no platform exit dialog here.
using UnityEngine;

/// <summary>
/// Platform calls: whether the platform has its own exit dialog, and opening it.
/// </summary>
public class AndroidManager
{
	public static bool IsSupportExit()
	{
		return false;
	}

	public static void OpenExitGame()
	{
		Debug.Log("AndroidManager.OpenExitGame");
	}
}
