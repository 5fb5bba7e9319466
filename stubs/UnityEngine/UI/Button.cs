// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	/// <summary>Push button; a click is onClick.Invoke() (the host or a test calls it).</summary>
	public class Button : Selectable
	{
		/// <summary>Event type of onClick.</summary>
		[Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}
}
