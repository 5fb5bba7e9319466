// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Input fed by the host (EngineHost.PressKey, PressMouseButton, SetAxis, MousePosition, TouchCount).
	/// A key or mouse button press counts as down during the next frame only.
	/// </summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_PendingKeys = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
		internal static readonly HashSet<int> s_PendingMouseButtons = new HashSet<int>();
		static readonly HashSet<int> s_MouseButtons = new HashSet<int>();

		public static float GetAxis(string axisName) { return s_Axes.TryGetValue(axisName, out float value) ? value : 0f; }
		public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return s_MouseButtons.Contains(button); }
		public static Vector3 mousePosition { get { return EngineHost.MousePosition; } }
		public static int touchCount { get { return EngineHost.TouchCount; } }

		internal static void BeginFrame()
		{
			s_Keys.UnionWith(s_PendingKeys);
			s_PendingKeys.Clear();
			s_MouseButtons.UnionWith(s_PendingMouseButtons);
			s_PendingMouseButtons.Clear();
			GUILayout.BeginFrame();
		}

		internal static void EndFrame()
		{
			s_Keys.Clear();
			s_MouseButtons.Clear();
			GUILayout.EndFrame();
		}

		internal static void Reset()
		{
			EndFrame();
			s_PendingKeys.Clear();
			s_PendingMouseButtons.Clear();
			s_Axes.Clear();
		}
	}
}
