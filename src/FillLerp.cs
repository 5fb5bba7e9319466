using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Eases the fillAmount of the Image on the same object toward targetValue each frame. It reads
/// the fill it last showed from the Image, so a fill set to 0 from outside refills from empty.
/// </summary>
public class FillLerp : MonoBehaviour
{
	public float targetValue;
	public float speed = 5f;
	Image image;

	void Awake()
	{
		image = GetComponent<Image>();
	}

	void Update()
	{
		// Unscaled time, so the bar still moves while the game is paused.
		image.fillAmount = Mathf.Lerp(image.fillAmount, targetValue, speed * Time.unscaledDeltaTime);
	}
}
