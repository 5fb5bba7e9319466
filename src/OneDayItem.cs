/*
 * The base for one day's entry in the daily bonus list. Its claim methods run the callback
 * straight away, and its display methods do nothing, so subclasses override them to animate and
 * restyle the tile. The two UnityEvents hold the actual rewards and fire only from
 * InvokeRewardEvent.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class OneDayItem : MonoBehaviour {
    [Header("一般奖励内容")]
    public UnityEngine.Events.UnityEvent todayReward;
    [Header("看广告额外奖励内容")]
    public UnityEngine.Events.UnityEvent watchADsReward;


    public virtual void Int()
    {
    }

    public virtual void GetNomalReward(Action callBack = null) {
        if (callBack != null)
        {
            callBack();
            callBack = null;
        }
    }
    public virtual void GetADsReward(Action callBack = null)
    {
        if (callBack != null)
        {
            callBack();
            callBack = null;
        }
    }

    /// <summary>
    /// 设置领取普通奖励ui显示
    /// </summary>
    /// <param name="isNomal">true,领取的是普通奖励,false,领取广告奖励</param>
    public virtual void SetGetNomalReward(bool isNomal = true) {
    }
    /// <summary>
    /// 设为看广告额外奖励
    /// </summary>
    public virtual void SetWatchAds() {
    }
    /// <summary>
    /// 设置为Has Get状态
    /// </summary>
    public virtual void SetToHasGet() {
    }
    

    /// <summary>
    /// 设置为 为今天设置为当前领取状态
    /// </summary>
    public virtual void SetTodayChoosed() {


    }

	/// <summary>
	///  执行领取完后，按下的回调函数
	/// </summary>
	/// <param name="nomalReward">是否领取了该天的普通奖励</param>
	/// <param name="watchAdsReward">是否看了该天的广告，领取了广告奖励</param>
    public virtual void InvokeRewardEvent(bool nomalReward = true, bool watchAdsReward = false)
    {
		
        // Each event fires only when its flag is set. DailyBonusControl passes a single true flag
        // per claim, so one claim fires one event.
        if (nomalReward && todayReward != null) {
            todayReward.Invoke();

        }
        if (watchAdsReward && watchADsReward != null)
        {
            watchADsReward.Invoke();
        }
    }
}
