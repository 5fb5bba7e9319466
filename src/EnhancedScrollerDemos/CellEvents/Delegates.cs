namespace EnhancedScrollerDemos.CellEvents
{
    /// <summary>
    /// Event signature for the cell button clicked
    /// that passes an integer value
    /// </summary>
    public delegate void CellButtonIntegerClickedDelegate(int value);

    /// <summary>
    /// Event signature for the cell button clicked
    /// that passes a string value
    /// </summary>
    public delegate void CellButtonTextClickedDelegate(string value);
}
