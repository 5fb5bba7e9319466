// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.EventSystems
{
	/// <summary>Dispatches input to UI; here events are sent by the host, so it only types the event data's constructor.</summary>
	public class EventSystem : UIBehaviour
	{
	}
}
