using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows only the image that matches the sibling Toggle's state, polled each frame.
/// </summary>
public class ONOFF : MonoBehaviour {

	public Image on;
	public Image off;

	Toggle toggle;
	// Use this for initialization
	void Start () {
		// Needs a Toggle on the same object; without one Update throws.
		toggle = GetComponent<Toggle>();
	}
	
	// Update is called once per frame
	void Update () {
		if(toggle.isOn){
			on.enabled = true;
			off.enabled = false;
		}else{
			on.enabled = false;
			off.enabled = true;
		}
	}
}
