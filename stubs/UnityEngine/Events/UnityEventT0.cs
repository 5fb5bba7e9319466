// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	/// <summary>Event with one argument (abstract in Unity; concrete here, and subclassable).</summary>
	[Serializable]
	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

		/// <summary>Calls every listener in the order added; listeners added or removed meanwhile count from the next Invoke.</summary>
		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in listeners.ToArray())
				call(arg0);
		}
	}
}
