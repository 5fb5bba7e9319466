// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	/// <summary>Event with no arguments whose listeners are added from code.</summary>
	[Serializable]
	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		/// <summary>Calls every listener in the order added; listeners added or removed meanwhile count from the next Invoke.</summary>
		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}
