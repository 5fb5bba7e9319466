// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Input fed by the host (EngineHost.PressKey, SetAxis, MousePosition, TouchCount). A
	/// key press counts as down during the next frame only; no mouse button is fed.
	/// </summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_PendingKeys = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();

		public static float GetAxis(string axisName) { return s_Axes.TryGetValue(axisName, out float value) ? value : 0f; }
		public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static Vector3 mousePosition { get { return EngineHost.MousePosition; } }
		public static int touchCount { get { return EngineHost.TouchCount; } }

		internal static void BeginFrame()
		{
			s_Keys.UnionWith(s_PendingKeys);
			s_PendingKeys.Clear();
			GUILayout.BeginFrame();
		}

		internal static void EndFrame()
		{
			s_Keys.Clear();
			GUILayout.EndFrame();
		}

		internal static void Reset()
		{
			EndFrame();
			s_PendingKeys.Clear();
			s_Axes.Clear();
		}
	}
}
