// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.EventSystems
{
	/// <summary>Dispatches input to UI; here events are sent by the host, so this only names the current one.</summary>
	public class EventSystem : UIBehaviour
	{
		/// <summary>The EventSystem last enabled (null when there is none).</summary>
		public static EventSystem current { get; set; }

		void OnEnable() { current = this; }

		void OnDisable()
		{
			if (current == this)
				current = null;
		}
	}
}
