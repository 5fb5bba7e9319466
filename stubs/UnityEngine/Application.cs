// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>
	/// Application state and the old scene API. Scenes hold no content here: a switch destroys what
	/// is not kept with DontDestroyOnLoad and lets the host build the new scene (EngineHost.SceneLoaded).
	/// Level indices refer to EngineHost.SceneNames.
	/// </summary>
	public static class Application
	{
		public static bool isPlaying { get { return true; } }

		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Logs the request; the host decides to stop.</summary>
		public static void Quit()
		{
			Debug.Log("Application.Quit");
		}

		/// <summary>Switches scene at the start of the next frame.</summary>
		public static void LoadLevel(string name) { PlayerLoop.nextScene = (name, EngineHost.SceneNames.IndexOf(name)); }

		public static void LoadLevel(int index)
		{
			if (CheckIndex(index)) PlayerLoop.nextScene = (EngineHost.SceneNames[index], index);
		}

		public static AsyncOperation LoadLevelAsync(string name) { return StartLoad(name, EngineHost.SceneNames.IndexOf(name)); }

		public static AsyncOperation LoadLevelAsync(int index)
		{
			return CheckIndex(index) ? StartLoad(EngineHost.SceneNames[index], index) : null;
		}

		static AsyncOperation StartLoad(string name, int index)
		{
			AsyncOperation load = new AsyncOperation(name, index);
			PlayerLoop.loads.Add(load);
			return load;
		}

		static bool CheckIndex(int index)
		{
			if (index >= 0 && index < EngineHost.SceneNames.Count) return true;
			Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings (EngineHost.SceneNames).");
			return false;
		}
	}
}
