using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
	/// <summary>
	/// Event signature for when a cell will be recycled
	/// </summary>
    public delegate void CellViewWillRecycleDelegate(EnhancedScrollerCellView cellView);
	
	/// <summary>
	/// Event signature for when a cell should become visible
	/// </summary>
    public delegate void CellViewVisibilityChangedDelegate(EnhancedScrollerCellView cellView);
}
