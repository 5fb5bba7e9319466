// Replacement for the EnhancedScroller asset's scroller component: written from this game's code, not the
// vendor's. Only its delegates (src/EnhancedUI/EnhancedScroller/EnhancedScroller.cs) name it; no member is used.
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
	/// <summary>
	/// The scroller named by the scroller delegates. Declared empty: nothing in the game calls a member of it.
	/// </summary>
	public class EnhancedScroller : MonoBehaviour
	{
	}
}
