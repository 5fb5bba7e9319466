// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Loads by path: first an object the host registered (EngineHost.RegisterResource; for a
	/// component type, that component of a registered GameObject); else a text file
	/// Resources/&lt;path&gt;.json|.txt|.bytes beside the program as a TextAsset; a Sprite or Texture
	/// is a blank placeholder named after the last path segment; else null.
	/// </summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_Registered = new Dictionary<string, Object>();
		static readonly Dictionary<string, TextAsset> s_Texts = new Dictionary<string, TextAsset>();
		static readonly Dictionary<(string, Type), Object> s_Placeholders = new Dictionary<(string, Type), Object>();
		static readonly string[] textExtensions = { ".json", ".txt", ".bytes" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (s_Registered.TryGetValue(path, out Object registered))
			{
				if (systemTypeInstance.IsInstanceOfType(registered)) return registered;
				if (registered is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
			}
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return LoadText(path, name);
			if (systemTypeInstance != typeof(Sprite) && systemTypeInstance != typeof(Texture) && systemTypeInstance != typeof(Texture2D)) return null;
			if (!s_Placeholders.TryGetValue((path, systemTypeInstance), out Object placeholder))
				s_Placeholders[(path, systemTypeInstance)] = placeholder = systemTypeInstance == typeof(Sprite) ? new Sprite(name) : new Texture2D(name);
			return placeholder;
		}

		static TextAsset LoadText(string path, string name)
		{
			if (s_Texts.TryGetValue(path, out TextAsset text)) return text;
			foreach (string ext in textExtensions)
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists(file)) return s_Texts[path] = new TextAsset(name, File.ReadAllText(file));
			}
			return null;
		}

		internal static void Clear()
		{
			s_Registered.Clear();
			s_Texts.Clear();
			s_Placeholders.Clear();
		}
	}
}
