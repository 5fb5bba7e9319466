// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// NOT part of Unity: the stand-in's own host API. A test or program builds objects, runs the
	/// player loop frame by frame and feeds input here.
	/// Frame order: time advances (FrameTime unscaled, times Time.timeScale scaled); a scene asked for
	/// by Application.LoadLevel switches; async scene loads step; pending Start calls; Update of enabled
	/// scripts on active objects; due Invoke/InvokeRepeating calls; coroutines resumed; OnGUI; end of frame: Destroy()ed objects removed (OnDisable, OnDestroy).
	/// Trigger messages: send them with Unity's own go.SendMessage("OnTriggerEnter", collider).
	/// Prefabs: RegisterResource takes a GameObject out of the scene like a prefab asset (no messages,
	/// not found by FindObjectOfType, kept through scene switches); register it before adding its
	/// scripts (or build it inactive) so they do not wake on the prefab itself.
	/// Engine state is static: tests using it must not run in parallel.
	/// </summary>
	public static class EngineHost
	{
		/// <summary>Unscaled seconds of one frame.</summary>
		public static float FrameTime = 0.02f;

		/// <summary>The build settings' scene list: Application.LoadLevel(int) indexes it.</summary>
		public static List<string> SceneNames = new List<string>();

		public static Vector3 MousePosition;
		public static int TouchCount;

		/// <summary>Raised after a scene switch, so the host can build that scene.</summary>
		public static event Action<string> SceneLoaded;

		/// <summary>Leaves the engine fresh: every object dropped at once without messages (all compare
		/// equal to null), PlayerPrefs, input, registered resources, invokes, coroutines and scene
		/// handlers cleared; time 0, timeScale 1, loadedLevelName "", FrameTime 0.02.</summary>
		public static void Reset()
		{
			PlayerLoop.Clear();
			PlayerPrefs.DeleteAll();
			Resources.Clear();
			Input.Reset();
			GUILayout.s_Pending.Clear();
			Time.Reset();
			Application.loadedLevelName = "";
			FrameTime = 0.02f;
			SceneNames = new List<string>();
			MousePosition = Vector3.zero;
			TouchCount = 0;
			SceneLoaded = null;
		}

		public static void RunFrame() { PlayerLoop.RunFrame(); }

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++) RunFrame();
		}

		/// <summary>Runs frames until that much unscaled time has passed.</summary>
		public static void RunSeconds(float seconds)
		{
			double end = Time.s_UnscaledTime + seconds;
			while (Time.s_UnscaledTime + 1e-6 < end) RunFrame();
		}

		/// <summary>Input.GetKeyDown(key) is true during the next frame only.</summary>
		public static void PressKey(KeyCode key) { Input.s_PendingKeys.Add(key); }
		/// <summary>Input.GetMouseButtonDown(button) is true during the next frame only.</summary>
		public static void PressMouseButton(int button) { Input.s_PendingMouseButtons.Add(button); }

		public static void SetAxis(string name, float value) { Input.s_Axes[name] = value; }

		/// <summary>GUILayout.Button(label) returns true in the OnGUI calls of the next frame.</summary>
		public static void ClickGUIButton(string label) { GUILayout.s_Pending.Add(label); }

		/// <summary>Resources.Load(path) returns obj (a GameObject serves as a prefab, see above).</summary>
		public static void RegisterResource(string path, Object obj)
		{
			Resources.s_Registered[path] = obj;
			if (obj is GameObject go)
			{
				go.m_Asset = true;
				go.m_Transform.SetParent(null, true);
			}
		}

		internal static void RaiseSceneLoaded(string name) { SceneLoaded?.Invoke(name); }
	}
}
