// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.EventSystems
{
	/// <summary>Base of the UI components.</summary>
	public abstract class UIBehaviour : MonoBehaviour
	{
		/// <summary>True while the component is enabled on an active object.</summary>
		public virtual bool IsActive() { return enabled && gameObject.activeInHierarchy; }
	}
}
