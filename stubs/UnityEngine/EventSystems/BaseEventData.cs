// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.EventSystems
{
	/// <summary>Data of an event sent by an EventSystem.</summary>
	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}
}
