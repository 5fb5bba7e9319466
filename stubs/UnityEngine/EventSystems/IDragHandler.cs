// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.EventSystems
{
	/// <summary>Receives OnDrag when the pointer moves while dragging the object (called by the host here).</summary>
	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag(PointerEventData eventData);
	}
}
