using System.Collections.Generic;
using UnityEngine;

namespace milaTor.Widget
{
    /// <summary>
    /// Stack of open UI panels. The panels are the widgets listed in the inspector, found by
    /// WidgetName; an animated open or close goes through the panel's UITween when it has one.
    /// </summary>
    public class WidgetManager : MonoBehaviour
    {
        static WidgetManager instance;

        /// <summary>
        /// The scene's manager; an empty one is made when the scene has none.
        /// </summary>
        public static WidgetManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<WidgetManager>();
                }
                if (instance == null)
                {
                    instance = new GameObject("WidgetManager").AddComponent<WidgetManager>();
                }
                return instance;
            }
        }

        public List<Widget> widgets = new List<Widget>();

        List<Widget> stack = new List<Widget>();

        /// <summary>
        /// Closes the panel on top and shows again the one it covered.
        /// </summary>
        public void Pop(bool animate)
        {
            if (stack.Count == 0)
            {
                return;
            }
            Widget top = stack[stack.Count - 1];
            stack.RemoveAt(stack.Count - 1);
            SetShown(top, false, animate);
            if (stack.Count > 0)
            {
                SetShown(stack[stack.Count - 1], true, animate);
            }
        }

        /// <summary>
        /// Opens the named panel on top of the stack. hidePrevious hides the panel it covers,
        /// clearStack closes every open panel first, and unless allowSame a panel already on top is
        /// not pushed again.
        /// </summary>
        public void Push(WidgetName widget, bool hidePrevious, bool animate, bool clearStack, bool allowSame)
        {
            Widget next = widgets.Find(w => w != null && w.widgetName == widget);
            if (next == null)
            {
                return;
            }
            Widget top = stack.Count > 0 ? stack[stack.Count - 1] : null;
            if (top == next && !allowSame)
            {
                return;
            }
            if (clearStack)
            {
                foreach (Widget open in stack)
                {
                    SetShown(open, false, animate);
                }
                stack.Clear();
            }
            else if (hidePrevious && top != null)
            {
                SetShown(top, false, animate);
            }
            stack.Add(next);
            SetShown(next, true, animate);
        }

        static void SetShown(Widget widget, bool shown, bool animate)
        {
            UITween tween = widget.GetComponent<UITween>();
            if (animate && tween != null)
            {
                if (shown)
                {
                    tween.Show();
                }
                else
                {
                    tween.Hide();
                }
            }
            else
            {
                widget.gameObject.SetActive(shown);
            }
        }
    }
}
