/*
 * A single day tile in the daily bonus list that adds animation and sound to the base claim flow.
 * Awake caches the GetRewardAnim components on the two reward texts, hides the claimed and ad
 * overlays, and adds an AudioSource. A claim plays the matching text animation and passes the
 * callback to the base class only after that animation's length. So the controller's saving and
 * repainting happen once the animation has finished, and the sound plays when the controller then
 * calls InvokeRewardEvent.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class CoinItem : OneDayItem {
	
	[Header("一般奖励显示")]
	public GameObject nomalRewardShow;
	
	[Header("广告奖励显示")]
	public GameObject ADRewardShow;

	[Header("已经领取显示")]
	public GameObject hasGotRewardShow;

	[Header("奖励时播放的音效")]
	public AudioClip sound;
	AudioSource getRewardsAudio;


    public Text nomalReward;
    public Text ADReward;
  
	
	public Image m_nomalReward;
	public Image icon;
	GetRewardAnim nomalRewardAnim;
	GetRewardAnim ADsRewardAnim;
	
	public Text dayText;
	
	public Image dayimage;
	
    public Image[] todayImages;
    public Sprite normalDay;
    public Sprite todaySprite;
    
    public Sprite today;
    
    public Image m_ADsRewardShow;
	public Sprite image_1;
	public Sprite image_2;
	
	
	public RewardWatchAdButtonItem m_RewardWatchAdButtonItem;

	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Runs Int from Awake so the cached animations and the audio source exist before any claim or
	/// state call reaches this tile.
	/// </summary>
	void Awake(){
		Int();
	
	}
	public override void Int()
	{
		base.Int();
		nomalRewardAnim = nomalReward.GetComponent<GetRewardAnim>();
		ADsRewardAnim = ADReward.GetComponent<GetRewardAnim>();
		
        hasGotRewardShow.SetActive(false);
        ADRewardShow.SetActive(false);
		
		// Adds an AudioSource at runtime and lets SoundSetting configure it first; the source is
		// non-looping with play-on-awake off, so it sounds only through PlaySound.
		getRewardsAudio = this.gameObject.AddComponent<AudioSource>();
		SoundSetting.AdditionSoundAudio(getRewardsAudio);
		getRewardsAudio.clip = sound;
		getRewardsAudio.loop = false;
		getRewardsAudio.playOnAwake = false;
	}
	

	
	public override void GetNomalReward(Action callBack = null){
    
        SetTodayChoosed();

        SetGetNomalReward(false);
		
		float animTime = nomalRewardAnim.animTime;
		
		nomalRewardAnim.PlayAnim();
		
		// Defers the base call by animTime. The base only invokes callBack, so DailyBonusControl's
		// PlayerPrefs writes and FreshDayState wait for the animation to end.
		DOVirtual.DelayedCall(animTime, delegate
            {
                base.GetNomalReward(callBack);

            });
		

	}
    public override void GetADsReward(Action callBack = null) {
		float animTime = ADsRewardAnim.animTime;
		
		ADsRewardAnim.PlayAnim();
		
		// The ad claim also finishes through base.GetNomalReward. In OneDayItem both base claim
		// methods only run the callback, so the result matches calling GetADsReward.
		DOVirtual.DelayedCall(animTime, delegate
            {
                base.GetNomalReward(callBack);

            });
    }

    /// <summary>
    /// 设置领取普通奖励ui显示
    /// </summary>
    /// <param name="isNomal">true,领取的是普通奖励,false,领取广告奖励</param>
    public override void SetGetNomalReward(bool isNomal = true) {
    }
    /// <summary>
    /// 设为看广告额外奖励
    /// </summary>
    public override void SetWatchAds() {
		base.SetWatchAds();
        ADRewardShow.SetActive(true);
    }
    /// <summary>
    /// 设置为Has Get状态
    /// </summary>
    public override void SetToHasGet() {
		base.SetToHasGet();
        hasGotRewardShow.SetActive(true);
        ADRewardShow.SetActive(false);
    }

    /// <summary>
    /// 设置为 为今天设置为当前领取状态
    /// </summary>
    public override void SetTodayChoosed()
    {
        base.SetTodayChoosed();
        
        for (int i = 0; i < todayImages.Length; i++)
        {
            todayImages[i].sprite = todaySprite;
        }
        
        dayText.gameObject.SetActive(false); 
        dayimage.gameObject.SetActive(true);
        
        dayimage.sprite = today;
    }


    public override void InvokeRewardEvent(bool nomalReward = true, bool watchAdsReward = false)
    {
            
		base.InvokeRewardEvent(nomalReward, watchAdsReward);
		
		PlaySound();
       
    }
	
	public void PlaySound(){
	
		getRewardsAudio.Play();
	}
}
