using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fast-forward bar shown after stopping at a point: shows the in-game hours skipped and the
/// point's background, fills over the point's time, then moves the clock on and removes itself.
/// </summary>
public class ParkInfo : MonoBehaviour
{
	public Image barBg;
	public Image fillBar;
	public Text timeText;

	SavePoint.PointnfoClass info;
	float timer;

	public void SetBarBg(SavePoint.PointnfoClass info)
	{
		this.info = info;
		timer = 0;
		barBg.sprite = info.itemSprite;
		// unrealtime is in seconds, so 7200 shows as "2h".
		timeText.text = "" + info.unrealtime / 3600f + "h";
		fillBar.fillAmount = 0;
	}

	void Update()
	{
		if (info == null)
			return;
		timer += Time.deltaTime;
		fillBar.fillAmount = Mathf.Clamp01(timer / info.time);
		if (timer >= info.time)
		{
			TimeSystem.GetSingle().StartunrealTime(info.unrealtime);
			info = null;
			Destroy(gameObject);
		}
	}
}
