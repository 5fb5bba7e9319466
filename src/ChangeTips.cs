/*
 * Cycles an Image through tip sprites, switching every changetime seconds and fading each new
 * sprite in from fully transparent over half a second.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChangeTips : MonoBehaviour {
	public string[] strs;
	public int nowIndex=0;
	public Image tipsImage;
	public Sprite[] tipsSprite;
	public float changetime=2;
	// Use this for initialization
	void Start () {
		// The start index is drawn from strs.Length, but Change increments it and wraps at
		// tipsSprite.Length; with three sprites, a start of 2 becomes 3 and wraps to 0.
		nowIndex=Random.Range(0,strs.Length);
		Change();
	}
	void Change()
	{
		nowIndex++;
		if ( nowIndex>= tipsSprite.Length)
		{
			nowIndex=0;
		}
		tipsImage.sprite=tipsSprite[nowIndex];
		// Change schedules itself again by name, so the rotation repeats with no explicit loop.
		Invoke("Change",changetime);
        tipsImage.color = new Color(tipsImage.color.r, tipsImage.color.g, tipsImage.color.b, 0);
		tipsImage.DOFade (1, 0.5f);
	}
}
