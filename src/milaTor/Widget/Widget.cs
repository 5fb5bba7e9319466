using UnityEngine;

namespace milaTor.Widget
{
    /// <summary>
    /// Base of a UI panel that WidgetManager opens and closes by its name.
    /// </summary>
    public class Widget : MonoBehaviour
    {
        public WidgetName widgetName;
    }
}
