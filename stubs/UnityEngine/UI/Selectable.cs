// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>Base of the UI controls a user can operate.</summary>
	public class Selectable : UIBehaviour
	{
	}
}
