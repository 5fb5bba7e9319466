using UnityEngine;

/// <summary>
/// Changes to a scene after a delay counted in real seconds, so it also happens while the game is
/// paused.
/// </summary>
public class ChangeScene : MonoBehaviour
{
	string sceneName;
	float timeLeft;

	public static void StartChange(string sceneName, float time)
	{
		ChangeScene change = new GameObject("ChangeScene").AddComponent<ChangeScene>();
		change.sceneName = sceneName;
		change.timeLeft = time;
	}

	void Update()
	{
		timeLeft -= Time.unscaledDeltaTime;
		if (timeLeft <= 0)
		{
			enabled = false;
			Application.LoadLevel(sceneName);
		}
	}
}
