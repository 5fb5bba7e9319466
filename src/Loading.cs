using UnityEngine;

/// <summary>
/// Loads a scene by way of the loading scene: the loading scene opens at once, and this component,
/// living in it, starts the asynchronous load of the target; the switch destroys it with its scene.
/// </summary>
public class Loading : MonoBehaviour
{
	/// <summary>
	/// The scene to open after the loading scene.
	/// </summary>
	public static string targetScene;

	public static void LoadScene(string sceneName, string loadingSceneName)
	{
		targetScene = sceneName;
		Application.LoadLevel(loadingSceneName);
		new GameObject("Loading").AddComponent<Loading>();
	}

	void Start()
	{
		Application.LoadLevelAsync(targetScene);
	}
}
