// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.EventSystems
{
	/// <summary>Receives OnEndDrag when a drag of the object ends (called by the host here).</summary>
	public interface IEndDragHandler : IEventSystemHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}
}
