// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;

namespace UnityEngine
{
	/// <summary>The log: every line goes to standard output; warnings and errors carry a prefix.</summary>
	public static class Debug
	{
		public static void Log(object message) { Write("", message); }
		public static void Log(object message, Object context) { Write("", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogError(object message, Object context) { Write("Error: ", message); }

		/// <summary>How the engine reports an exception thrown by a script.</summary>
		internal static void LogException(Exception exception) { Write("Error: ", exception); }

		static void Write(string prefix, object message) { Console.Out.WriteLine(prefix + (message ?? "Null")); }
	}
}
