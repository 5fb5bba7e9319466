// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>Base of drawn UI elements; nothing is drawn here, it holds its colour.</summary>
	public abstract class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = Color.white;
	}
}
