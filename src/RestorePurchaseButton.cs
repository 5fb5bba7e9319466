/*
 * A UI button that asks SDKManager to restore purchases when the pointer is released, and
 * deactivates itself at Start whenever hideButtonOnAndroid is true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RestorePurchaseButton : MonoBehaviour, IPointerUpHandler
{

	public bool hideButtonOnAndroid=true;

	// Use this for initialization
	public void Start ()
	{
		if(hideButtonOnAndroid)
		{
			this.gameObject.SetActive(false);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		SDKManager.Instance().RestoreTransactions();
	}
}
