// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Finds and calls script message methods by name (private, public or virtual, declared in the
	/// script's class or a base class; cached per type). Exceptions are logged, as Unity does.
	/// A message method returning IEnumerator runs as a coroutine.
	/// </summary>
	internal static class Messages
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo Find(Type type, string name, int parameterCount)
		{
			var key = (type, name, parameterCount);
			if (cache.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == parameterCount) { found = m; break; }
			cache[key] = found;
			return found;
		}

		/// <summary>Calls a parameterless message; false if the script has no such method.</summary>
		internal static bool Send(MonoBehaviour target, string name)
		{
			MethodInfo m = Find(target.GetType(), name, 0);
			if (m == null) return false;
			Call(target, m, null);
			return true;
		}

		/// <summary>Calls a one-argument message (or a parameterless one of that name).</summary>
		internal static bool Send(MonoBehaviour target, string name, object value)
		{
			MethodInfo m = Find(target.GetType(), name, 1);
			if (m != null && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
			{
				Call(target, m, new object[] { value });
				return true;
			}
			return Send(target, name);
		}

		/// <summary>GameObject.SendMessage: every script of an active object; an error if none receives it.</summary>
		internal static void SendMessage(GameObject go, string name, bool withValue, object value)
		{
			if (!go.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour b && !b.m_Destroyed)
					received |= withValue ? Send(b, name, value) : Send(b, name);
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static void Call(MonoBehaviour target, MethodInfo m, object[] args)
		{
			try
			{
				if (m.Invoke(target, args) is IEnumerator routine) target.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}
	}
}
