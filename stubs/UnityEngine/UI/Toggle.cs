// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	/// <summary>On/off switch; setting isOn to a new value raises onValueChanged.</summary>
	public class Toggle : Selectable
	{
		/// <summary>Event type of onValueChanged.</summary>
		[Serializable]
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		bool on = true;

		public ToggleEvent onValueChanged = new ToggleEvent();

		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
