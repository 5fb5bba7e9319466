// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Immediate-mode GUI. Nothing is drawn: a button reports a click the host made with
	/// EngineHost.ClickGUIButton, during the OnGUI calls of the next frame only.</summary>
	public static class GUILayout
	{
		internal static readonly HashSet<string> s_Pending = new HashSet<string>();
		static readonly HashSet<string> s_Clicked = new HashSet<string>();
		internal static bool s_InGUI;

		public static bool Button(string text) { return s_InGUI && s_Clicked.Contains(text); }

		internal static void BeginFrame()
		{
			s_Clicked.UnionWith(s_Pending);
			s_Pending.Clear();
		}

		internal static void EndFrame()
		{
			s_Clicked.Clear();
			s_InGUI = false;
		}
	}
}
