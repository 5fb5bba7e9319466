// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.EventSystems
{
	/// <summary>Pointer event data, filled in by whoever sends the event (the host or a test); new PointerEventData(null) is fine.</summary>
	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

		/// <summary>Current pointer position in screen coordinates.</summary>
		public Vector2 position { get; set; }
		/// <summary>True while a drag is in progress.</summary>
		public bool dragging { get; set; }
	}
}
