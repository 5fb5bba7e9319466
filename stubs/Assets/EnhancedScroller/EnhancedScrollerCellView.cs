// Replacement for the EnhancedScroller asset's cell view component: written from this game's code, not the
// vendor's. Only delegates (src/EnhancedUI/EnhancedScroller/EnhancedScrollerCellView.cs, SelectionDemo) name it.
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
	/// <summary>
	/// A cell of the scroller, named by the cell delegates. Declared empty: nothing calls a member of it.
	/// </summary>
	public class EnhancedScrollerCellView : MonoBehaviour
	{
	}
}
