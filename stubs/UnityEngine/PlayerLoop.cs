// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The stand-in's scene and frame loop (internal; EngineHost drives it). Frame order: time
	/// advances; a scene asked for by LoadLevel switches; async scene loads step; pending Start calls; Update; due Invoke calls; coroutines;
	/// OnGUI; end of frame: Destroy()ed objects removed (OnDisable, OnDestroy).
	/// </summary>
	internal static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(MonoBehaviour owner, string method, double due, float rate)> invokes = new List<(MonoBehaviour, string, double, float)>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static (string name, int index)? nextScene;
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly HashSet<Object> dying = new HashSet<Object>();

		internal static void RunFrame()
		{
			Time.Advance();
			Input.BeginFrame();
			if (nextScene is (string name, int index))
			{
				nextScene = null;
				SwitchScene(name, index);
			}
			foreach (AsyncOperation load in loads.ToArray()) load.Step();

			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Runs(b) && !b.m_Started)
				{
					b.m_Started = true;
					Messages.Send(b, "Start");
				}
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Runs(b) && b.m_Started) Messages.Send(b, "Update");

			RunInvokes();
			foreach (Coroutine co in coroutines.ToArray())
				if (co.Ready) co.Step();

			GUILayout.s_InGUI = true;
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Runs(b) && b.m_Started) Messages.Send(b, "OnGUI");
			GUILayout.s_InGUI = false;

			while (destroyQueue.Count > 0)
			{
				Object obj = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(obj, true);
			}
			Input.EndFrame();
		}

		static bool Runs(MonoBehaviour b) { return b.m_OnEnabled && !b.m_Destroyed && !b.m_GameObject.IsAsset; }

		static void RunInvokes()
		{
			var due = invokes.FindAll(i => i.due <= Time.s_Time + 1e-6);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (var call in due)
			{
				if (!invokes.Remove(call)) continue;
				if (call.rate > 0f) invokes.Add((call.owner, call.method, call.due + call.rate, call.rate));
				if (!Messages.Send(call.owner, call.method))
					Debug.LogError("Trying to Invoke method: " + call.owner.GetType().Name + "." + call.method + " couldn't be called.");
			}
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!obj.m_Destroyed && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		/// <summary>Destroys at once: a GameObject with its children, a component, or any other object.
		/// With messages, scripts get OnDisable (if enabled) and OnDestroy (if awoken) first; the
		/// objects compare equal to null only afterwards.</summary>
		internal static void DestroyNow(Object obj, bool messages)
		{
			if (obj.m_Destroyed || dying.Contains(obj) || obj is Transform) return;
			List<GameObject> gos = new List<GameObject>();
			List<Component> parts = new List<Component>();
			if (obj is GameObject go) CollectHierarchy(go, gos, parts);
			else if (obj is Component c) parts.Add(c);
			dying.Add(obj);
			dying.UnionWith(gos);
			dying.UnionWith(parts);
			if (messages)
			{
				foreach (Component c in parts)
					if (c is MonoBehaviour b && b.m_OnEnabled) { b.m_OnEnabled = false; Messages.Send(b, "OnDisable"); }
				foreach (Component c in parts)
					if (c is MonoBehaviour b && b.m_Awoken) Messages.Send(b, "OnDestroy");
			}
			obj.m_Destroyed = true;
			foreach (Component c in parts)
			{
				c.m_Destroyed = true;
				if (c is MonoBehaviour b) Forget(b);
			}
			foreach (GameObject g in gos)
			{
				g.m_Destroyed = true;
				objects.Remove(g);
			}
			if (obj is GameObject root) root.m_Transform.m_Parent?.m_Children.Remove(root.m_Transform);
			else if (obj is Component part) part.m_GameObject.m_Components.Remove(part);
			dying.ExceptWith(gos);
			dying.ExceptWith(parts);
			dying.Remove(obj);
		}

		static void CollectHierarchy(GameObject go, List<GameObject> gos, List<Component> parts)
		{
			gos.Add(go);
			parts.AddRange(go.m_Components);
			foreach (Transform child in go.m_Transform.m_Children) CollectHierarchy(child.m_GameObject, gos, parts);
		}

		static void Forget(MonoBehaviour b)
		{
			behaviours.Remove(b);
			invokes.RemoveAll(i => i.owner == b);
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner == b) co.Finish();
		}

		/// <summary>The scene switch: destroys every root object not kept with DontDestroyOnLoad,
		/// sets the level, raises EngineHost.SceneLoaded and sends OnLevelWasLoaded to the survivors.</summary>
		internal static void SwitchScene(string name, int index)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_KeepOnLoad && !go.m_Asset) DestroyNow(go, true);
			Application.loadedLevelName = name;
			MonoBehaviour[] survivors = behaviours.ToArray();
			EngineHost.RaiseSceneLoaded(name);
			foreach (MonoBehaviour b in survivors)
				if (!b.m_Destroyed && !b.m_GameObject.IsAsset && b.m_GameObject.activeInHierarchy) Messages.Send(b, "OnLevelWasLoaded", index);
		}

		/// <summary>Drops every object without messages; they all compare equal to null afterwards.</summary>
		internal static void Clear()
		{
			foreach (GameObject go in objects)
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components) c.m_Destroyed = true;
			}
			foreach (Coroutine co in coroutines) co.done = true;
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			loads.Clear();
			nextScene = null;
			destroyQueue.Clear();
			dying.Clear();
		}
	}
}
