using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace EnhancedUI.EnhancedScroller
{
	/// <summary>
	/// Event signature for when the scroller scrolls
	/// </summary>
	/// <param name="scroller">The scroller scrolling</param>
	/// <param name="val">The value between 0 and 1</param>
	/// <param name="scrollPosition">The position of the scroller in scroll rect units</param>
    public delegate void ScrollerScrolledDelegate(EnhancedScroller scroller, Vector2 val, float scrollPosition);

	/// <summary>
	/// Event signature for when the scroller snaps
	/// </summary>
	/// <param name="scroller">The scroller snapping</param>
	/// <param name="cellIndex">The cell snapping</param>
	/// <param name="dataIndex">The data index snapping</param>
    public delegate void ScrollerSnappedDelegate(EnhancedScroller scroller, int cellIndex, int dataIndex);
	
	/// <summary>
	/// Event signature for when the scroller stops scrolling
	/// </summary>
	/// <param name="scroller">The scroller scrolling</param>
	/// <param name="scrolling">True if the scroller is scrolling manually, false if it stopped scrolling</param>
    public delegate void ScrollerScrollingChangedDelegate(EnhancedScroller scroller, bool scrolling);

	/// <summary>
	/// Event signature for when the scroller starts tweening
	/// </summary>
	/// <param name="scroller">The scroller tweening</param>
	/// <param name="tweening">True if the scroller is tweening via a tween, false if it stopped</param>
    public delegate void ScrollerTweeningChangedDelegate(EnhancedScroller scroller, bool tweening);
}
