/*
 * Debug helpers: one spawns the daily bonus canvas from Resources, and the other stores an earlier
 * day and clears the claimed flag.
 */
using UnityEngine;
using System;

public class DailyBonusExample : MonoBehaviour {

	public int d;
	public void OnOpen()
	{
		GameObject dailyCanvas = (GameObject)Instantiate(Resources.Load("DailyBonusCanvas"));
	}
	public void OneDayLater()
	{

		var tmp = DateTime.Now;
		// d is post-incremented, so with d starting at 0 successive calls store today, then
		// yesterday, then two days back.
		var newDay = tmp.AddDays(-d++);
		PlayerPrefs.SetInt("HasGotReward", 0);
		PlayerPrefs.SetInt("NowDay", newDay.DayOfYear);
		Debug.Log("OneDayLater");
	}
}
