using EnhancedUI.EnhancedScroller;

namespace EnhancedScrollerDemos.SelectionDemo
{
    /// <summary>
    /// Event signature for the cell button clicked
    /// </summary>
    /// <param name="cellView">The cell view that is selected</param>
    public delegate void SelectedDelegate(EnhancedScrollerCellView cellView);
    /// <summary>
    /// Carries only the new selected state, not the cell view that changed.
    /// </summary>
    public delegate void SelectedChangedDelegate(bool val);
}
