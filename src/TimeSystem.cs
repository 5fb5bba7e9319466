using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// In-game clock that counts seconds and persists them to PlayerPrefs; it only runs in mission mode
/// in the ingame scene.
/// </summary>
public class TimeSystem : MonoBehaviour {

	private static TimeSystem single;

	private bool isCanUpdateTime;
#region 存储key
	/// <summary>
	/// 关键key的store.最后游戏时间
	/// </summary>
	string lastTimeKey = "Lastime";
	//最后刷新游戏时间的Key
	[HideInInspector]
	public string lastRefreshTime = "lastFreashTime";
	//限时key
	const string timeLimit = "MissionTimeLimit";
#endregion
	public double nowTime = 0;
	//任务的目标时间
	public double missionTargetTime;
	//游戏开始的初始值是早上9点
	double gameStartTime =32400d;

	
	/// <summary>
	/// 游戏内时间与现实时间的比率
	/// </summary>
	float bili = 1 * 60;

	//游戏更快更慢控制
	public int additionScale = 1;


	/// <summary>
	/// /需要无用的时间，进行任务数据刷新
	/// </summary>
	[SerializeField]
	float refreshNeedTime = 2 * 60 * 60;

	//正在运行的计时协程
	Coroutine timeRoutine;
	/// <summary>
	/// Gets the single.
	/// </summary>
	/// <returns>The single.</returns>
	public static TimeSystem GetSingle()
	{
		if (single == null) 
			single = new GameObject ("TimeSystem").AddComponent<TimeSystem> ();

		return single;
	}
	void Awake()
	{
		// Seeds the saved clock on first run so double.Parse below always gets a value.
		if (PlayerPrefs.GetString(lastTimeKey,string.Empty)== string.Empty){
			//首次运行时存储初始时间
			PlayerPrefs.SetString(lastTimeKey, gameStartTime.ToString());
		}
		//获取保存的上次退出游戏的游戏内时间
		nowTime = double.Parse(PlayerPrefs.GetString(lastTimeKey));

		if (ModeInfo.GetSington().IsInMissionMode() && Application.loadedLevelName=="ingame") {
			StartunrealTime ();
		} else {
			StopunrealTime();
		}
	}

	void OnLevelWasLoaded(int level)
	{
		if (ModeInfo.GetSington().IsInMissionMode() && Application.loadedLevelName=="ingame") {
			StartunrealTime ();
		} else {
			StopunrealTime();
		}
	}
	/// <summary>
	/// Adds the per time.
	/// </summary>
	/// <returns>The per time.</returns>
	IEnumerator AddPerTime()
	{
		while(true) {
			yield return new WaitForSeconds (0.1f);
			// 0.1 s ticks at scale 1 add 6 in-game seconds, and every tick saves the new time.
			nowTime += bili * additionScale * 0.1;
			PlayerPrefs.SetString (lastTimeKey, nowTime.ToString());
		}
	}
	/// <summary>
	/// 开始运作
	/// </summary>
	/// <param name="addunrealtime">Addunrealtime.</param>
	public void StartunrealTime(double addunrealtime = 0)
	{
		nowTime += addunrealtime;
		PlayerPrefs.SetString (lastTimeKey, nowTime.ToString());
		// Any running coroutine is stopped first so restarting never makes the clock advance
		// twice.
		if (timeRoutine != null) {
			StopCoroutine (timeRoutine);
		}
		timeRoutine = StartCoroutine (AddPerTime ());
	}
	/// <summary>
	/// 停止
	/// </summary>
	public void StopunrealTime()
	{
		if (timeRoutine != null) {
			StopCoroutine (timeRoutine);
			timeRoutine = null;
		}
	}
	/// <summary>
	/// 判断可以自动刷新任务数据.
	/// </summary>
	/// <value><c>true</c> if this instance can auto fresh data list; otherwise, <c>false</c>.</value>
	public bool CanAutoFreshDataList
	{
		get {
			// The current moment is counted as seconds since DateTime.MinValue, so the gap holds
			// across a year change. A missing key counts as due.
			if ((DateTime.Now - DateTime.MinValue).TotalSeconds - double.Parse(PlayerPrefs.GetString (lastRefreshTime, "0")) > refreshNeedTime || PlayerPrefs.GetString (lastRefreshTime, string.Empty) == string.Empty) {
				return true;
			} else {
				return false;
			}
		}
	}

	/// <summary>
	/// 获取当前天数
	/// </summary>
	/// <returns>The now day.</returns>															
	public int GetNowDay()
	{
		// Day numbers start at 1: nowTime 90000 (day 1 at 01:00) gives day 2.
		return (int)nowTime / (24 * 3600) + 1;
	}	
	/// <summary>
	/// 获取日期的星期
	/// </summary>
	/// <returns>The week.</returns>
	/// <param name="days">Days.</param>
	public string GetWeek(int days)
	{
		// Day 7 gives Sunday and day 1 gives Monday.
		int dayD = days % 7;

		string week = string.Empty;
		switch(dayD) 
		{
		case 0:week = "Sunday";
			break;
		case 1:week = "Monday";
			break;
		case 2:week = "Tuesday";
			break;
		case 3:week = "Wednesday";
			break;
		case 4:week = "Thursday";
			break;
		case 5:week = "Friday";
			break;
		case 6:week = "Saturday";
			break;
		}
		return week;
	}
	/// <summary>
	/// 获取加上小时数后的天
	/// </summary>
	/// <returns>The day add hourses.</returns>
	/// <param name="addHourses">Add hourses.</param>
	public int GetTargetDayAddHourses(int addHourses)
	{
		return (int)(nowTime + addHourses * 3600)/ (24 * 3600) +1;
	}
	/// <summary>
	/// 获取加上小时数后的星期
	/// </summary>
	/// <returns>The target week add hourses.</returns>
	/// <param name="addHourses">Add hourses.</param>
	public string GetTargetWeekAddHourses(int addHourses)
	{
		
		return GetWeek(GetTargetDayAddHourses(addHourses));
	}
	#region 时间函数
	/// <summary>
	/// 游戏的明暗判断
	/// </summary>
	/// <value><c>true</c> if this instance is day; otherwise, <c>false</c>.</value>
	public bool IsDay
	{
		get {
			float toCalTime = (float)(GetSingle().nowTime %(24 * 3600)) / 3600;
			if (toCalTime >= 6f && toCalTime <= 18f) {
				return true;
			} else {
				return false;
			}

		}

	}
	/// <summary>
	/// 判断关灯点，用于需求消耗计算
	/// </summary>
	/// <value><c>true</c> if this instance is close light; otherwise, <c>false</c>.</value>
	public bool IsCloseLight
	{
		get {
			float toCalTime = (float)(GetSingle().nowTime % (24 * 3600)) / 3600;
			if (toCalTime >= 1.5 && toCalTime <= 20f) {
				return true;
			} else {
				return false;
			}
		}
	}
	/// <summary>
	/// 获取游戏内时间的字符串表现
	/// </summary>
	/// <returns>The today time.</returns>
	public string GetTodayTime()
	{
		// The seconds of the day are divided by bili to get in-game minutes, e.g. 32400/60 = 540
		// gives 09:00.
		float toCalTime = (float)(GetSingle().nowTime % (24 * 3600) ) / bili;
		int nowhour = (int)toCalTime/60;

		int nowMin = (int)toCalTime - nowhour * 60;
		
		return string.Empty + nowhour.ToString("00") + ":" + nowMin.ToString("00");
	}
	/// <summary>
	/// 添加现在游戏时间+任务限制时间，设置目标时间
	/// </summary>
	/// <param name="targetHour">Target hour.</param>
	public void SetTargetTime(float targetHour)
	{
		missionTargetTime = nowTime + targetHour * 3600f;
		PlayerPrefs.SetString(timeLimit, missionTargetTime.ToString());
	}
	/// <summary>
	/// 获取任务限时字符串
	/// </summary>
	/// <returns>The limit time.</returns>
	public string GetLimitTime()
	{
		double toCalTime = missionTargetTime - nowTime;
		//负数后显示零
		if (toCalTime <= 0) {
			toCalTime = 0;
		}
		int timeHour = (int)toCalTime / 3600;
		int timeMin = (int)(toCalTime - timeHour * 3600) / 60;

		return string.Empty + timeHour.ToString("00") + ":" + timeMin.ToString("00");
	}
	/// <summary>
	/// 获取存储的任务限时
	/// </summary>
	public void RecovyMissionTimeLimit()
	{
		// Throws if SetTargetTime has never saved a limit.
		missionTargetTime = double.Parse(PlayerPrefs.GetString (timeLimit));
	}
	/// <summary>
	/// Gets a value indicating whether this <see cref="TimeSystem"/> mission is pass.
	/// </summary>
	/// <value><c>true</c> if mission is pass; otherwise, <c>false</c>.</value>
	public bool MissionIsPass 
	{
		get {
			return	missionTargetTime - nowTime < 0 ? true : false;
		}

	}
	#endregion
}
