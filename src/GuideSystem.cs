/*
 * Logs a fixed debug message each time a pointer presses on this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GuideSystem : MonoBehaviour, IPointerDownHandler {
    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("test ---- test");
    }
}
