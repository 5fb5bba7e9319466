// Stand-in for the outside "rate me" service: written from this game's calls, not the vendor's
// code. No rating prompt shows; the level is logged and the caller continues.
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The "rate me" prompt offered when a level is completed; calls onDone afterwards.
/// </summary>
public class RatemeLevelHandler
{
	static RatemeLevelHandler instance;

	public static RatemeLevelHandler GetInstance()
	{
		if (instance == null)
		{
			instance = new RatemeLevelHandler();
		}
		return instance;
	}

	public void CompleteLevel(string levelName, UnityAction onDone)
	{
		Debug.Log("RatemeLevelHandler.CompleteLevel " + levelName);
		onDone();
	}
}
