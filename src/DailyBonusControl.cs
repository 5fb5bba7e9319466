/*
 * Runs the daily bonus panel from values kept in PlayerPrefs: the day-of-year last seen, the index
 * of today's entry in dayList, and one flag each for the normal and ad rewards. Start first calls
 * CheckIsNewDay, which clears the flags and moves the index when the calendar day changes. It then
 * wires the claim and ad buttons and calls FreshDayState to paint every tile. A claim passes
 * through GetRewards to the tile, whose callback sets the flag, repaints, posts notifications and
 * raises OnGetReward.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class DailyBonusControl : MonoBehaviour
{

    public List<OneDayItem> dayList;

    /// <summary>
    /// Sets what follows the last entry. With seven entries, restart turns a stored 6 into -1 and
    /// then 0. With continueLastDay it becomes 5, and the consecutive-day step brings it back to 6,
    /// so the last day repeats while the streak holds.
    /// </summary>
    public loopType dayLoop = loopType.restart;
    public enum loopType {
        continueLastDay,
        restart,
    }

    /// <summary>
    /// These are PlayerPrefs key names. The static helpers below read the reward flags through
    /// literal strings that match these defaults.
    /// </summary>
    [HideInInspector]
    public string NowDay = "NowDay";
    [HideInInspector]
    public string DayNumber = "DayNumber";
    [HideInInspector]
    public string HasGotReward = "HasGotReward";
    [HideInInspector]
    public string HasGotADsReward = "HasGotADsReward";
    public delegate void GetReward();
    /// <summary>
    /// Raised after each normal or ad claim, once the flag is saved and the tiles are repainted.
    /// </summary>
    public static event GetReward OnGetReward;

    public RewardWatchAdButtonItem watchAdToGetMoreReward;
    
    public Button getRewardButton;
    // Use this for initialization
    void Start()
    {
        CheckIsNewDay();

        // The ad button calls FinishWatchAd when its ad completes, and calls OnClickWatchVideo
        // when it is clicked while an ad is ready.
        watchAdToGetMoreReward.finishWatchAdAction = FinishWatchAd;
        watchAdToGetMoreReward.availableActionButton = OnClickWatchVideo;
        getRewardButton.onClick.AddListener(OnClickGetRewards);
        FreshDayState();
    }
    
    
	/// <summary>
	///  检查当前状态是否是新的一天
	/// </summary>
    public void CheckIsNewDay() {
        // Day-of-year of the last opening or claim, stored here on a new day, so opening the panel
        // again the same day does not advance the streak a second time.
        int lastDay = PlayerPrefs.GetInt(NowDay, 0);
        // Any change of day-of-year clears both claim flags before the index is moved, so each
        // calendar day allows one normal and one ad claim.
        if (DateTime.Now.DayOfYear != lastDay)
        {
            PlayerPrefs.SetInt(NowDay, DateTime.Now.DayOfYear);
            PlayerPrefs.SetInt(HasGotReward, 0);
            PlayerPrefs.SetInt(HasGotADsReward, 0);
            //新的一天
			int dayNumber = PlayerPrefs.GetInt(DayNumber,-1);
            if (dayNumber==dayList.Count -1)
            {
                //到最后一天了
                if (dayLoop == loopType.restart)
                {
                    //如果没有就重新开始
                    dayNumber = -1;
                    PlayerPrefs.SetInt(DayNumber, dayNumber);
                }
                else if (dayLoop == loopType.continueLastDay) {
                    dayNumber = dayList.Count-2;
                    PlayerPrefs.SetInt(DayNumber, dayNumber);
                }
            }
            // A value of -1 means no index has been stored yet, or a restart just happened, so
            // play begins at entry 0. Otherwise a lastDay equal to yesterday advances the index (2
            // becomes 3), and any longer gap sends it back to 0.
            if (dayNumber == -1)
            {
                dayNumber = 0;
                PlayerPrefs.SetInt(DayNumber, dayNumber);

            }
            else if (DateTime.Now.AddDays(-1).DayOfYear == lastDay)
            {
                //上次时间和今天时间只相隔一天, 例如 13号打开奖励界面 then 14号再打开奖励界面
                dayNumber++;
                PlayerPrefs.SetInt(DayNumber, dayNumber);
            }
            else { 
                //time gap larger than one days
                dayNumber = 0;
                PlayerPrefs.SetInt(DayNumber, dayNumber);
            }
        }
    }

	/// <summary>
	/// 根据Day的不同天数，来对其显示作 相应的处理
	/// </summary>
	public void FreshDayState(){
		// Expects CheckIsNewDay to have stored an index; the default -1 is not a valid dayList
		// position.
		int dayNumber = PlayerPrefs.GetInt(DayNumber,-1);
        // There are three states. With nothing claimed, earlier days are greyed and both buttons
        // show. With only the normal reward claimed, earlier days are greyed, today offers the ad
        // and the claim button hides. With both claimed, today is greyed too and both buttons
        // hide. Buttons are hidden by zero scale, not by deactivation.
        if (!HasGot_NomalReward())
        {
            for (int i = 0; i < dayList.Count; i++)
            {
                if (i < dayNumber)
                {
                    dayList[i].SetToHasGet();//灰掉,挂钩
                }
            }
            dayList[dayNumber].SetTodayChoosed();
			getRewardButton.gameObject.transform.localScale = Vector3.one;
			watchAdToGetMoreReward.transform.localScale = Vector3.one;
			
        }
        else {
            dayList[dayNumber].SetGetNomalReward(false);

            if (HasGot_ADsReward())
            {
                for (int i = 0; i < dayList.Count; i++)
                {
                    if (i <= dayNumber)
                    {
                        dayList[i].SetToHasGet();//灰掉,挂钩
                    }
                }
                dayList[dayNumber].SetTodayChoosed();
				watchAdToGetMoreReward.transform.localScale = Vector3.zero;
				getRewardButton.gameObject.transform.localScale = Vector3.zero;
            }
            if (!HasGot_ADsReward())
            {
                for (int i = 0; i < dayList.Count; i++)
                {
                    if (i < dayNumber)
                    {
                        dayList[i].SetToHasGet();//灰掉,挂钩
                    }
                }
                dayList[dayNumber].SetTodayChoosed();
                dayList[dayNumber].SetWatchAds();
				watchAdToGetMoreReward.transform.localScale = Vector3.one;
				getRewardButton.gameObject.transform.localScale = Vector3.zero;

            }
        }
    }
    
	/// <summary>
	/// 点击领取今日奖励对应的函数
	/// </summary>
    public void OnClickGetRewards()
    {
        // The flag is only saved in the tile's callback, after the animation. Disabling the button
        // stops a second click from starting another claim in that window.
        if (!HasGot_NomalReward())
        {
            GetRewards(true);
			getRewardButton.enabled = false;
        }
    }

    public void OnClickGetRewards_Delay(float delayTime) {
        if (!HasGot_NomalReward())
        {
            // Invoke finds DelayOnClickGetRewards by its name string. The flag is checked when the
            // call is scheduled, not when it fires.
            Invoke("DelayOnClickGetRewards", delayTime);
        }
    }
    void DelayOnClickGetRewards() {
        GetRewards(true);
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="nomalReward"></param>
    /// <param name="watchAdsReward"></param>
    public void GetRewards(bool nomalReward = true, bool watchAdsReward = false)
    {
        // Both callbacks capture this dayNumber, so the tile that started the claim also receives
        // InvokeRewardEvent.
        int dayNumber = PlayerPrefs.GetInt(DayNumber, -1);
        if (nomalReward)
        {
            dayList[dayNumber].GetNomalReward(() =>
            {
                dayList[dayNumber].InvokeRewardEvent(nomalReward, false);
                PlayerPrefs.SetInt(HasGotReward, 1);
                PlayerPrefs.SetInt(NowDay, System.DateTime.Now.DayOfYear);
                FreshDayState();

                NotificationCenter.DefaultCenter.PostNotification(this, "FreshCheckState");

                if (OnGetReward != null)
                {
                    OnGetReward();

                }
            });
        }
        else
        {
            dayList[dayNumber].GetADsReward(() =>
            {
                dayList[dayNumber].InvokeRewardEvent(false, watchAdsReward);
                PlayerPrefs.SetInt(HasGotADsReward, 1);
                PlayerPrefs.SetInt(NowDay, System.DateTime.Now.DayOfYear);
                FreshDayState();
                              
                
                NotificationCenter.DefaultCenter.PostNotification(this, "FreshCheckState");
					
                
                if (OnGetReward != null)
                {
                    OnGetReward();

                }
            });
        }

        // Posted as soon as the claim starts. With a delayed tile such as CoinItem, this happens
        // before either flag is saved.
        NotificationCenter.DefaultCenter.PostNotification(this, "FreshRedPointSymbol");
    }

    /// <summary>
    /// Static versions for callers without a controller instance. A missing key reads as 0, which
    /// counts as not claimed.
    /// </summary>
    public static bool HasGotNomalReward()
    {
        if (PlayerPrefs.GetInt("HasGotReward") == 0) {
            return false;
        }
        return true;
    }
    public static bool HasGotAdsReward()
    {
        if (PlayerPrefs.GetInt("HasGotADsReward") == 0)
        {
            return false;
        }
        return true;
    }
    
	/// <summary>
	/// Returns true only on the first call of each calendar day, because it stores today's
	/// day-of-year as it answers. It uses its own key, apart from the bonus keys.
	/// </summary>
	public static bool TodayIsFirstEnterGame()
    {
        int issave = PlayerPrefs.GetInt("IsFirstEnter_TodayData", 0);
        if (DateTime.Now.DayOfYear != issave)
        {
            PlayerPrefs.SetInt("IsFirstEnter_TodayData", DateTime.Now.DayOfYear);
            return true;
        }
        return false;
    }

    public bool HasGot_NomalReward()
    {
        if (PlayerPrefs.GetInt(HasGotReward) == 0)
        {
            return false;
        }
        return true;
    }
    public bool HasGot_ADsReward()
    {
        if (PlayerPrefs.GetInt(HasGotADsReward) == 0)
        {
            return false;
        }
        return true;
    }

    //点击奖励观看广告按钮
    void OnClickWatchVideo(RewardWatchAdButtonItem target)
    {
        // SDKManager receives the button itself. When the button's OnRewardAdCompleted runs, it
        // calls FinishWatchAd through finishWatchAdAction.
        SDKManager.Instance().WatchRewardAd(target);
    }
	
	/// <summary>
	/// 看完广告获得额外奖励的回调
	/// </summary>
    public void FinishWatchAd()
    {
        GetRewards(false, true);
        // Disabling the component stops its Update from polling ad readiness.
        watchAdToGetMoreReward.enabled = false;
    }

    /// <summary>
    /// An editor context-menu helper that rebuilds dayList from active child OneDayItem components
    /// in hierarchy order, which becomes the day order.
    /// </summary>
    [ContextMenu("查找days")]
    public void SearchDays() {
        dayList.Clear();
        OneDayItem[] childs = GetComponentsInChildren<OneDayItem>();
        for (int i = 0; i < childs.Length; i++)
        {
            dayList.Add(childs[i]);
        }
    }

}
