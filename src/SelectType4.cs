/*
 * Keeps a page index that can optionally loop. A derived drag class turns pointer drags along one
 * axis into a scroll value that follows the pointer and then eases to the chosen page. In
 * PageSelect, every index change goes through SetAndClampNowPageIndex, which clamps or wraps the
 * index, and the nowPage setter records the direction and fires pageChangeEvent.
 * PageSelectDragerTypes records the value, page and pointer when a drag starts, updates both every
 * frame while dragging, applies a quick-flick step at drag end and fires the end-drag event if the
 * page moved. Subclasses apply the value to an object through Getter and Setter.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using System;

public class PageSelect : MonoBehaviour
{

    /// <summary>
    /// Backing page index. Writing this serialized field directly skips the direction tracking and
    /// the change event.
    /// </summary>
    [SerializeField]
    int _nowPage;
    public bool loop;

    public UnityEvent pageChangeEvent = new UnityEvent();

    [Serializable]
    public class EndDragChangeEvent : UnityEvent<int>{
    }

    /// <summary>
    /// Invoked with lastChangeDirection, +1 or -1, once a drag finishes on a different page than it
    /// started on.
    /// </summary>
    public EndDragChangeEvent pageEndDragEvnet = new EndDragChangeEvent();

	[ContextMenu("TriggerPageChangeEvent")]
    public void TriggerPageChangeEvent()
    {
        if (pageChangeEvent != null)
            pageChangeEvent.Invoke();
    }

    /// <summary>
    /// Stays 0 until the page first changes through the nowPage setter.
    /// </summary>
    public int lastChangeDirection { get; private set; }
	[ContextMenu("TriggerPageEndDragEvent")]
    public void TriggerPageEndDragEvent()
    {
        if (pageEndDragEvnet != null)
            pageEndDragEvnet.Invoke(lastChangeDirection);
    }

    public int nowPage
    {
        get
        {
            return _nowPage;
        }
        set
        {
            if (_nowPage != value)
            {
                var last = _nowPage;
                _nowPage = value;

                // -1 for a backward move; going from page 0 to the last page also counts as
                // backward, so a wrap past the start reads as backward too, and a looping wrap from
                // the last page to page 0 reads as forward.
                lastChangeDirection = last > value && !(loop && last == maxPage - 1 && value == 0) || last == 0 && value == maxPage - 1 ? -1 : 1;

                TriggerPageChangeEvent();
            }
        }
    }

    public int elementsCountPerPage = 1;

    /// <summary>
    /// Public backing field. Writing it directly skips the minimum of 1 and the re-clamping of the
    /// current page.
    /// </summary>
    public int _maxPage = 5;

    public int maxPage
    {
        get
        {
            return _maxPage;
        }
        set
        {
            if (_maxPage != value)
            {

                // The inequality check runs before this floor, so assigning 0 while the value is 5
                // still lands on 1.
                if (value < 1)
                {
                    value = 1;
                }

                _maxPage = value;
                // Reapplies the current index to the new page count. With nowPage 6 and a new
                // maxPage of 4, looping gives 6 % 4 = 2, and the non-looping case clamps to 3.
                SetAndClampNowPageIndex(nowPage);
            }
        }
    }

    public void SetMaxPage(int _totalCount, int countPerPage)
    {
        elementsCountPerPage = countPerPage;
        SetMaxPage(_totalCount);
    }
    public void SetMaxPage(int _totalCount)
    {
        // Ceiling division. With 10 per page, 30 elements give 29/10 + 1 = 3 pages, 31 give 4, and
        // 0 give 0 + 1 = 1, because integer division truncates toward zero.
        maxPage = (_totalCount - 1) / elementsCountPerPage + 1;
    }

    /// <summary>
    /// With 10 per page, element 25 is on page 2.
    /// </summary>
    public int GetElementPageIndex(int elementIndex)
    {
        return elementIndex / elementsCountPerPage;
    }

    public bool IsFirstPage
    {
        get
        {
            return nowPage == 0;
        }
    }
    public bool IsLastPage
    {
        get
        {
            return nowPage == maxPage - 1;
        }
    }

    /// <summary>
    /// With loop set, both stepping checks always allow a move, since the index wraps.
    /// </summary>
    public bool IsPrePageActionAble
    {
        get
        {
            return loop || !IsFirstPage;
        }
    }

    public bool IsNextPageActionAble
    {
        get
        {
            return loop || !IsLastPage;
        }
    }

    public virtual void PageStep(int step)
    {
        SetAndClampNowPageIndex(nowPage + step);
    }

    public virtual void PageStep(int step, bool withoutTween)
    {
        SetAndClampNowPageIndex(nowPage + step, withoutTween);
    }

    public virtual void SetAndClampNowPageIndex(int pageIndex)
    {
        SetAndClampNowPageIndex(pageIndex, false);
    }

    /// <summary>
    /// All page changes funnel through here before reaching the nowPage setter.
    /// </summary>
    public virtual void SetAndClampNowPageIndex(int pageIndex, bool withoutTween)
    {
        if (!loop)
        {
            nowPage = Mathf.Clamp(pageIndex, 0, maxPage - 1);
        }
        else
        {
            // Adds whole page counts until the index is non-negative, so with maxPage 5, -7
            // becomes 3, and 7 becomes 7 % 5 = 2.
            while (pageIndex < 0 && maxPage > 0)
            {
                pageIndex += maxPage;
            }

            nowPage = pageIndex % maxPage;
        }
        // Runs after nowPage is updated, so FixToPagePosition snaps to the new page instead of
        // letting Update ease toward it.
        if (withoutTween)
        {
            FixToPagePosition();
        }
    }

    /// <summary>
    /// A no-op here, so withoutTween has no effect on a plain PageSelect.
    /// </summary>
    public virtual void FixToPagePosition()
    {
    }


}

/// <summary>
/// The index grows with the scroll value: page n sits at value n × pageOffset, measured from the
/// content's position at Init.
/// </summary>
public class PageSelectDragerTypes : PageSelect, IDragHandler, IEndDragHandler
{
    public enum Axis
    {
        X,
        Y,
        Z
    }

    public bool dragable = true;
    public bool draging;
    bool _inMoving = false;
    public bool inMoving
    {
        get
        {
            return _inMoving;
        }
        private set
        {
            _inMoving = value;
        }
    }

    /// <summary>
    /// Multiplies the pointer's local movement before it is used as a value or page offset.
    /// </summary>
    public float moveScale = 0.1f;

    /// <summary>
    /// When set, the value is limited to the span between 0 and the last page's value, whichever
    /// sign pageOffset has.
    /// </summary>
    public bool clampeValueLimit;
    public RectTransform content;

    public float moveSpeed = 5f;

    /// <summary>
    /// Value distance between neighbouring pages. A negative value makes later pages lie in the
    /// negative direction.
    /// </summary>
    public float pageOffset = 100f;

    /// <summary>
    /// valueAxis is the component Getter and Setter act on, and pointerAxis is the component of
    /// pointer movement that is read.
    /// </summary>
    public Axis valueAxis;
    public Axis pointerAxis;

    /// <summary>
    /// Sign multipliers that let a drag in one direction map to the opposite page or value
    /// direction.
    /// </summary>
    public int moveOffsetPageDirection = 1;
    public int moveOffsetValueDirection = 1;

    /// <summary>
    /// A flick step needs the drag to last under this many unscaled seconds and to move at least
    /// quickPageStepMinOffset scaled units.
    /// </summary>
    public float quickPageStepDuration = 0.25f;
    public float quickPageStepMinOffset = 30;

    int oldPage;

    /// <summary>
    /// Reads one component chosen by the axis. An out-of-range enum value logs an error and reads
    /// as 0.
    /// </summary>
    public static float GetValue(Vector3 vector,Axis axis){
        if(axis == Axis.X){
            return vector.x;
        }else if(axis == Axis.Y){
            return vector.y;
        }else if(axis == Axis.Z){
            return vector.z;
        }
        Debug.LogError("Error Axis :" + axis);
        return 0;
    }

    public static void SetValue(ref Vector3 vector,Axis axis , float value){
        if(axis == Axis.X){
            vector.x = value;
            return ;
        }else if(axis == Axis.Y){
            vector.y = value;
            return ;
        }else if(axis == Axis.Z){
            vector.z = value;
            return ;
        }
        Debug.LogError("Error Axis :" + axis);
    }
    bool inited = false;
    public float initOffset;
    /// <summary>
    /// The value is kept relative to where the content sat at Init, and every access runs Init
    /// first. If content starts at x = 40, initOffset is 40; with pageOffset -100, page 2 stores
    /// -200 and writes -160.
    /// </summary>
    float nowValue{
        get
        {
            Init();
            return _nowValue;
        }
        set
        {
            Init();
            if (clampeValueLimit)
            {
                var bigger = PageValue(maxPage - 1);
                value = Mathf.Clamp(value, Mathf.Min(0f, bigger), Mathf.Max(0f, bigger));
            }

            _nowValue = value;
            value += initOffset;

            Setter = value;
        }
    }


    public float oldValue;
    public float _nowValue;

    public float moveOffset;

    public RectTransform _pointerTransform;

    Vector3 oldPointerLocalPosition;

    Vector3 pointerScreenPosition;
    Vector3 pointerWorldPosition;

    /// <summary>
    /// Created on demand as a centered child of this object. Moving it to the pointer's world
    /// position makes its localPosition the pointer in this object's local space.
    /// </summary>
    public RectTransform pointerTransform
    {
        get
        {
            if (_pointerTransform == null)
            {
                _pointerTransform = new GameObject("pointerTransform").AddComponent<RectTransform>();
                _pointerTransform.anchorMin = Vector2.one * 0.5f;
                _pointerTransform.anchorMax = Vector2.one * 0.5f;
                _pointerTransform.pivot = Vector2.one * 0.5f;
                _pointerTransform.SetParent(transform);
                _pointerTransform.localPosition = Vector3.zero;
                _pointerTransform.localRotation = Quaternion.identity;
                _pointerTransform.localScale = Vector3.one;
            }
            return _pointerTransform;
        }
    }

    public float NowPageValue()
    {
        return PageValue(nowPage);
    }

    public float PageValue(int pageIndex)
    {
        return pageIndex * pageOffset;
    }

    /// <summary>
    /// Rounds to the nearest page. With pageOffset 100, an offset of 160 gives 2 and 140 gives 1.
    /// </summary>
    public int GetPageOffset(float value)
    {
        return Mathf.RoundToInt(value / pageOffset);
    }

    /// <summary>
    /// Hook for choosing the settle target. The base simply returns the page value.
    /// </summary>
    public virtual float GetNearstTargetValue(float current, float target)
    {
        return target;
    }

    Canvas _rootCanvas;
    public Canvas rootCanvas
    {
        get
        {
            if (_rootCanvas == null)
            {
                _rootCanvas = GetComponentInParent<Canvas>();
            }
            return _rootCanvas;
        }
    }

    /// <summary>
    /// Moves pointerTransform under the pointer and returns its world position.
    /// </summary>
    public Vector3 GetRectTransformPosition(PointerEventData eventData)
    {
        if (eventData != null)
        {
            pointerScreenPosition = eventData.position;
        }
        else if (Input.touchCount != 0)
        {
            // Without event data, Input.mousePosition is used only while touches exist. With
            // neither, the last pointer position is returned unchanged.
            pointerScreenPosition = Input.mousePosition;
        }
        else
        {
            return pointerTransform.position;
        }

        // With a camera, the screen point is given this object's screen depth, so
        // ScreenToWorldPoint lands on its plane. Without one, screen coordinates are used directly
        // as world coordinates.
        if(rootCanvas.worldCamera != null){
            var z = rootCanvas.worldCamera.WorldToScreenPoint(transform.position).z;
            pointerScreenPosition.z= z;
            pointerWorldPosition = rootCanvas.worldCamera.ScreenToWorldPoint(pointerScreenPosition);
        }else{
            pointerScreenPosition.z = transform.position.z;
            pointerWorldPosition = pointerScreenPosition;
        }

        pointerTransform.position= pointerWorldPosition;
        return pointerTransform.position;
    }

    public float nowPointDownTime;


    /// <summary>
    /// Local-space pointer travel since the drag began, scaled by moveScale, along pointerAxis
    /// only.
    /// </summary>
    float GetMoveOffset()
    {
        var offset = ((pointerTransform.localPosition - oldPointerLocalPosition) * moveScale);
		return GetValue(offset , pointerAxis);
    }

	protected virtual void Start(){
		Init();
	}
	/// <summary>
	/// Runs once. It reads the content's starting value as initOffset, so later values are measured
	/// from that start. Getter must be usable by then.
	/// </summary>
	public void Init(){
		if(inited){
			return ;
		}
		_nowValue =  Getter ; 
			
		initOffset = _nowValue; 
		_nowValue = 0; 

		inited = true;
	}

    /// <summary>
    /// Only records the start state. Update does the per-frame movement while draging is true.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        if (!enabled || !dragable)
        {
            return;
        }

        GetRectTransformPosition(eventData);

        if (!draging)
        {
            // The start values are captured on the first event where the EventSystem reports an
            // actual drag.
            if (eventData.dragging)
            {
                oldValue = nowValue;
                oldPage = nowPage;

                nowPointDownTime = 0;
                oldPointerLocalPosition = pointerTransform.localPosition;

                draging = true;
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!enabled || !dragable)
        {
            return;
        }

        if (eventData != null)
        {
            GetRectTransformPosition(eventData);
        }

        draging = false;
        moveOffset = GetMoveOffset();

        // The flick check applies only when the drag alone left the page unchanged, so a slow long
        // drag is not stepped twice.
        if (nowPage == oldPage)
        {
            if (nowPointDownTime < quickPageStepDuration)
            {
                if (Mathf.Abs(moveOffset) >= quickPageStepMinOffset)
                {
                    // The step direction comes from the signs. With pageOffset 100, a moveOffset
                    // of -40 rounds to page offset 0 during the drag, and here gives -1, the
                    // previous page.
                    int pageDir = pageOffset * moveOffset * moveOffsetPageDirection > 0 ? 1 : -1;
                    SetAndClampNowPageIndex(nowPage + pageDir);
                }
            }
        }

        // Sets the next drag's start value to the settled page value.
        oldValue = NowPageValue();

        moveOffset = 0;
        if (oldPage != nowPage)
            TriggerPageEndDragEvent();
    }

    /// <summary>
    /// Base hooks read 0 and write nothing. Subclasses supply the real target.
    /// </summary>
    protected virtual float Getter { get { return 0; } }

    protected virtual float Setter { set { } }

    /// <summary>
    /// Uses unscaled time, so dragging and settling keep working while Time.timeScale is 0.
    /// </summary>
    void Update()
    {
        if (draging)
        {
            nowPointDownTime += Time.unscaledDeltaTime;
            moveOffset = GetMoveOffset();
            // While dragging, the page follows the rounded offset from the start page, wrapped or
            // clamped, and the value follows the raw offset directly.
            SetAndClampNowPageIndex(oldPage + moveOffsetPageDirection * GetPageOffset(moveOffset));

            nowValue = oldValue + moveOffsetValueDirection * moveOffset;
            inMoving = true;
        }
        else
        {
            var target = GetNearstTargetValue(nowValue, NowPageValue());
            if (nowValue != target)
            {
                // Eases by moveSpeed × delta of the remaining gap each frame, which is 10% at
                // speed 5 and 0.02 s. Within 0.1 it snaps to the target and clears inMoving.
                if (Mathf.Abs(nowValue - target) > .1f)
		    	{
                    nowValue = Mathf.Lerp(nowValue, target, moveSpeed * Time.unscaledDeltaTime);
                    inMoving = true;
		    	}else{
                    nowValue = target;
                    inMoving = false;
		    	}
            }
        }
    }

    /// <summary>
    /// Jumps straight to the current page's value, skipping the eased settle in Update.
    /// </summary>
    public override void FixToPagePosition()
    {
        nowValue = NowPageValue();
    }

}
