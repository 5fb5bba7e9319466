// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.EventSystems
{
	/// <summary>Base of the pointer handler interfaces.</summary>
	public interface IEventSystemHandler
	{
	}
}
