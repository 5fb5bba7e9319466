using System.Collections;
using UnityEngine;

/// <summary>
/// Loads a scene by way of the loading scene: the loading scene opens at the next frame, and this
/// component, kept through that switch, starts the asynchronous load of the target there and
/// removes itself once the target is loaded.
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
		DontDestroyOnLoad(new GameObject("Loading").AddComponent<Loading>());
	}

	IEnumerator Start()
	{
		yield return Application.LoadLevelAsync(targetScene);
		Destroy(gameObject);
	}
}
