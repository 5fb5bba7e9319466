using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a number string with image digits: numberSprites[d] is the sprite of digit d, and each
/// character takes one child Image, added under this object when more are needed. Images beyond
/// the text's length are hidden.
/// </summary>
public class ImageNumberFont : MonoBehaviour
{
	public Sprite[] numberSprites = new Sprite[10];
	public List<Image> images = new List<Image>();

	public void SetText(string text)
	{
		for (int i = images.Count; i < text.Length; i++)
		{
			Image image = new GameObject("Number" + i).AddComponent<Image>();
			image.transform.SetParent(transform);
			images.Add(image);
		}

		for (int i = 0; i < images.Count; i++)
		{
			images[i].gameObject.SetActive(i < text.Length);
			if (i < text.Length)
			{
				images[i].sprite = numberSprites[text[i] - '0'];
			}
		}
	}
}
