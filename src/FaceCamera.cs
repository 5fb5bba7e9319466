using UnityEngine;

/// <summary>
/// Keeps this object turned the way the main camera looks, so a sign or icon faces the player.
/// </summary>
public class FaceCamera : MonoBehaviour
{
	void Update()
	{
		// A scene without a main camera leaves the object as it is.
		if (Camera.main != null)
			transform.rotation = Camera.main.transform.rotation;
	}
}
