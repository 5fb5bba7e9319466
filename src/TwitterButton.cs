/*
 * Releasing the pointer opens Twitter through SDKManager, and the static OpenTwitter lets other
 * code do the same.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TwitterButton : MonoBehaviour, IPointerUpHandler {
	
	public void OnPointerUp ( PointerEventData eventData)
	{
		OpenTwitter();
	}

	public static void OpenTwitter()
	{
		SDKManager.Instance().OpenTwitter();
	}
}
