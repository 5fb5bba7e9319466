/*
 * Computes idle income for unlocked cars and pays it out as money and diamonds. Each car accrues
 * raw units per second from a per-car claim timestamp in PlayerPrefs; raw units plus a stored
 * leftover are divided by cashToCoin or diamonToCoin to give whole payouts, and totals are clamped
 * to a cap worth maxSkillHourValue hours of combined output. FreshSkillState must run first, since
 * it builds the car lists, rates and caps the totals depend on; Update then recomputes totals
 * every frame and a one-second coroutine pushes them to the texts. Claiming, plainly or after a
 * rewarded ad that doubles the amount, credits the user data and restarts each car's timestamp
 * while keeping the leftover.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class CarSkillCoin : SDKComponent {
    public Transform root;
    /// <summary>
    /// Cached totals in whole diamonds and coins, clamped to the caps and recomputed every frame by
    /// FreshNowValues.
    /// </summary>
    [ReadOnlyAttribute] [SerializeField] private int nowAllDiamond;

    [ReadOnlyAttribute] [SerializeField] private int nowAllCoins;

    public List<GDECarData> cars = new List<GDECarData>();

    public Image skillFill;
    public Sprite fullSprite;
    public Sprite notFullSprite;
    public Garage garage;
    int carNo;
    /// <summary>
    /// Caps in whole coins and diamonds, derived in FreshSkillState from the summed rates.
    /// </summary>
    public int maxMoney;
    public int maxDiamond;
    float getMaxMoneyTime = 0.1f;
    float getMaxDiamondTime = 0.1f;
    float getMoneyEveryS;
    float getDiamondEveryS;
    [Header("最长挂机时长(小时)")] public int maxSkillHourValue = 8;

    public Text minMoneyText;
    public Text minDiamondText;

    public Text nowMoneyText;
    public Text nowDiamondText;
    public UiAnimation skillAnimation;
    bool isStart;

    public GameObject coinGroup;
    public GameObject cashGroup;
    public ImageNumberFont coinText;
    public ImageNumberFont castText;
    public ImageNumberFont coinTextDiamon;
    public ImageNumberFont castTextDiamon;

    /// <summary>
    /// Unlocked cars with a positive money or diamond rate, rebuilt by FreshSkillState; the totals
    /// sum only over these.
    /// </summary>
    List<GDECarData> canGetMoneyCarList = new List<GDECarData>();
    List<GDECarData> canGetDiamondCarList = new List<GDECarData>();
    public GameObject uiTweenCash;
    public GameObject uiTweenDiamond;
    /// <summary>
    /// Raw units per whole coin and per whole diamond; the modulo leftovers are kept per car so
    /// fractions aren't lost between claims.
    /// </summary>
    public int cashToCoin = 1000;
    public int diamonToCoin = 10000;
    int intOffset;
    bool getFullMoney;
    bool getFullDiamon;
    /// <summary>
    /// Suffixes appended to a car's Key to form its PlayerPrefs keys for claim time and leftover.
    /// </summary>
    string lastGetMoney = "_lastGetMoneyTime";
    string lastGetDiamond = "_lastGetDiamondTime";
    string remainCoinKey = "_remainCoin";
    string remainDiamondCoinKey = "_remainDiamionCoin";

    /// <summary>
    /// Ad placement name; its success and fail event names are built by appending "_video_success"
    /// and "_video_fail".
    /// </summary>
    string[] AdNames = new string[] { "double_mfzs#1" };
    private void OnEnable() {
        initEvent();
    }

    /// <summary>
    /// Detaches the same two listeners that initEvent attaches, which OnEnable does on each enable.
    /// </summary>
    public void RemoveEvent() {
        EventManager.GetInstance.RemoveEventListener(AdNames[0] + "_video_success", rotary_mfzs_watch_success);
        EventManager.GetInstance.RemoveEventListener(AdNames[0] + "_video_fail", rotary_mfzs_watch_fail);
    }

    public void initEvent() {
        EventManager.GetInstance.AddEventListener(AdNames[0] + "_video_success", rotary_mfzs_watch_success);
        EventManager.GetInstance.AddEventListener(AdNames[0] + "_video_fail", rotary_mfzs_watch_fail);
    }

    /// <summary>
    /// Ad success path: the doubled reward is credited through OnRewardAdCompleted; the fail
    /// handler does nothing.
    /// </summary>
    void rotary_mfzs_watch_success(object _data) {
        Debug.Log("55555555555533333");
        OnRewardAdCompleted();
    }

    void rotary_mfzs_watch_fail(object _data) {
    }
    private void Start() {
        // Falls back to the static Garage.garage when nothing was assigned in the inspector.
        if (garage == null) {
            garage = Garage.garage;
        }

        // Registers for the "FreshSkillState" notification so the rates and caps are rebuilt
        // whenever it is posted.
        NotificationCenter.DefaultCenter.AddObserver(this, "FreshSkillState");
        FreshSkillState();
        FreshNowValues();
        StartCoroutine(GetallMoneyAndDiamond());
        // When both caps are already reached at start and there are diamonds to claim, the reward
        // window opens immediately.
        if (nowAllDiamond >= maxDiamond &&
            nowAllCoins >= maxMoney &&
            nowAllDiamond > 0) {
            GetRewardClicked();
        }
    }

    public bool canUpdateMoney = true;
    private void Update() {
        FreshNowValues();
        // Scaling the root to zero hides the widget while nothing has accrued, without
        // deactivating this component.
        root.localScale = (nowAllDiamond > 0 || nowAllCoins > 0) ? Vector3.one : Vector3.zero;
        // Not full: the current car's panel shows its actual accrued whole amount and leftover,
        // and the tween objects stay active. Once both totals sit at their caps, the panel shows
        // the current car's full-capacity amounts instead and the tweens are turned off.
        if (nowAllDiamond < maxDiamond || nowAllCoins < maxMoney) {
            if (coinGroup.activeSelf) {
                castText.SetText(string.Empty + GetCarCoinByCarKey(
                                     cars[carNo].Key,
                                     cars[carNo].moneyOilAdd));
                coinText.SetText(string.Empty + GetCarRemainCoinByCarKey(
                                     cars[carNo].Key,
                                     cars[carNo].moneyOilAdd));
            }

            if (cashGroup.activeSelf) {
                castTextDiamon.SetText(string.Empty + GetCarDiamondCoinByCarKey(
                                           cars[carNo].Key,
                                           cars[carNo].diamonOilAdd));
                coinTextDiamon.SetText(string.Empty + GetCarRemainDiamondCoinByCarKey(
                                           cars[carNo].Key,
                                           cars[carNo].diamonOilAdd));
            }
            uiTweenCash.SetActive(true);
            uiTweenDiamond.SetActive(true);
        } else {
            if (coinGroup.activeSelf) {
                castText.SetText(string.Empty + GetCarFullMoney(
                                     cars[carNo].Key,
                                     cars[carNo].moneyOilAdd));
                coinText.SetText(string.Empty + GetCarFullRemianCoin(
                                     cars[carNo].Key,
                                     cars[carNo].moneyOilAdd));
            }

            if (cashGroup.activeSelf) {
                castTextDiamon.SetText(string.Empty + GetCarFullMoneyDiamond(
                                           cars[carNo].Key,
                                           cars[carNo].diamonOilAdd));
                coinTextDiamon.SetText(string.Empty + GetCarFullRemianCoinDiamond(
                                           cars[carNo].Key,
                                           cars[carNo].diamonOilAdd));
            }
            uiTweenCash.SetActive(false);
            uiTweenDiamond.SetActive(false);
        }
    }

    /// <summary>
    /// Called each frame from Update; the two getters also set getFullMoney and getFullDiamon as a
    /// side effect.
    /// </summary>
    public void FreshNowValues() {
        nowAllDiamond = GetNowAllDiamond();
        nowAllCoins = GetNowAllCoins();
    }
    
    public void FreshSkillState() {
        //使用本地车辆数据表格
        if (cars == null || cars.Count == 0) {
            cars = garage.cars;
        }

        // nowCar indexes the cars list, so it must be within the range of that list.
        carNo = garage.nowCar;
        if (cars[carNo].moneyOilAdd > 0 && cars[carNo].isunlcok) {
            coinGroup.SetActive(true);
        } else {
            coinGroup.SetActive(false);
        }

        if (cars[carNo].diamonOilAdd > 0 && cars[carNo].isunlcok) {
            cashGroup.SetActive(true);
        } else {
            cashGroup.SetActive(false);
        }

        // Rates and lists are reset before summing so repeated calls don't accumulate.
        getDiamondEveryS = 0;
        getMoneyEveryS = 0;
        canGetMoneyCarList.Clear();
        canGetDiamondCarList.Clear();
        //获取所有车辆在挂机状态下产生的油耗
        for (int i = 0; i < cars.Count; i++) {
            if (cars[i].isunlcok) {
                if (cars[i].diamonOilAdd > 0) {
                    getDiamondEveryS += cars[i].diamonOilAdd;
                    canGetDiamondCarList.Add(cars[i]);
                }
                if (cars[i].moneyOilAdd > 0) {
                    getMoneyEveryS += cars[i].moneyOilAdd;
                    canGetMoneyCarList.Add(cars[i]);
                }
            }
        }

        // Per-minute display in raw units; the caps convert hours of output to whole payouts.
        // Example: rates 2 and 1 give 3 per second, shown as 180 per minute, and maxMoney = 3 ×
        // 3600 × 8 / 1000 = 86.4, truncated to 86.
        minMoneyText.text = string.Empty + (int) (getMoneyEveryS * 60f);
        minDiamondText.text = string.Empty + (int) (getDiamondEveryS * 60f);
        maxMoney = (int) (getMoneyEveryS * 3600f * maxSkillHourValue / cashToCoin);
        maxDiamond = (int) (getDiamondEveryS * 3600f * maxSkillHourValue / diamonToCoin);
    }
    
    public void GetRewardClicked() {
        // Passes this object, the current totals, and the names of WatchDoubleAd and
        // GetAllBaseReward to the info window.
        InfoWindowsCtrl.AddNewInfo(
            gameObject,
            string.Empty + nowAllCoins,
            string.Empty + nowAllDiamond,
            "WatchDoubleAd",
            false,
            "GetAllBaseReward",
            false
        );
        AnalyticsEvent.LogItemClickEvent("watch ad get double car automatic reward");
    }

    IEnumerator GetallMoneyAndDiamond() {
        // Runs until both totals reach their caps; GetRewardClearInfo sets canUpdateMoney back to
        // true and starts it again.
        while (canUpdateMoney) {
            yield return new WaitForSeconds(1f);
            nowMoneyText.text = string.Empty + nowAllCoins;
            nowDiamondText.text = string.Empty + nowAllDiamond;
            if (getFullDiamon && getFullMoney) {
                canUpdateMoney = false;
            }

            // Keeps an open info window's amounts in step with the totals while it is showing.
            if (InfoWindowsCtrl.sington != null && InfoWindowsCtrl.sington.info2 != null) {
                InfoWindowsCtrl.sington.info.text = string.Empty + nowAllCoins;
                InfoWindowsCtrl.sington.info2.text = string.Empty + nowAllDiamond;
            }
        }
    }

    public bool IsRewardReadySkill() {
        return SDKManager.Instance().IsRewardAdReady();
    }

    /// <summary>
    /// Same summing and clamping as GetNowAllCoins, but over raw units from GetCarMoneyByCarKey
    /// rather than whole coins.
    /// </summary>
    public int GetNowAllMoney() {
        int NowCoins = 0;
        for (int i = 0; i < canGetMoneyCarList.Count; i++) {
            NowCoins += GetCarMoneyByCarKey(
                canGetMoneyCarList[i].Key,
                canGetMoneyCarList[i].moneyOilAdd);
        }

        if (NowCoins >= maxMoney) {
            NowCoins = maxMoney;
            getFullMoney = true;
        } else getFullMoney = false;

        return NowCoins;
    }

    //coin增加的时候要处理不满一块的金币
    public int GetNowAllCoins() {
        int NowCoins = 0;
        for (int i = 0; i < canGetMoneyCarList.Count; i++) {
            NowCoins += GetCarCoinByCarKey(
                canGetMoneyCarList[i].Key,
                canGetMoneyCarList[i].moneyOilAdd);
        }

        // Clamping to the cap also sets the full flag that ends the coroutine loop and switches
        // Update to the full-capacity display.
        if (NowCoins >= maxMoney) {
            NowCoins = maxMoney;
            getFullMoney = true;
        } else getFullMoney = false;

        return NowCoins;
    }

    public int GetNowAllDiamond() {
        int NowCash = 0;
        for (int i = 0; i < canGetDiamondCarList.Count; i++) {
            NowCash += GetCarDiamondCoinByCarKey(
                canGetDiamondCarList[i].Key,
                canGetDiamondCarList[i].diamonOilAdd);
        }

        if (NowCash >= maxDiamond) {
            NowCash = maxDiamond;
            getFullDiamon = true;
        } else getFullDiamon = false;

        return NowCash;
    }

    //得到货币
    public int GetCarMoneyByCarKey(string carkey , float _moneyOilAdd)
    {
        // Time is counted in seconds since DateTime.MinValue, so a claim made last year still counts
        // forward. The result is in raw units, not converted.
        return (int)(((DateTime.Now - DateTime.MinValue).TotalSeconds - GetPreMoneyTimeByKey(carkey)) * _moneyOilAdd);
    }
    //得到金币
    public int GetCarCoinByCarKey(string carkey, float _moneyOilAdd)
    {
        // Whole coins: elapsed seconds times rate plus the stored leftover, divided by cashToCoin.
        // Example: 500 s at 3 per second with leftover 400 gives 1900, so 1 coin.
        return (int)((((DateTime.Now - DateTime.MinValue).TotalSeconds - GetPreMoneyTimeByKey(carkey)) * _moneyOilAdd + GetRemainByKey(carkey)) / cashToCoin);
    }
    //得到金币剩下不足1000的金币
    public int GetCarRemainCoinByCarKey(string carkey, float _moneyOilAdd)
    {
        // Leftover below one coin for the same inputs: 1900 % 1000 = 900; GetRewardClearInfo
        // stores this, so the next coin needs only 100 more units.
        return ((int)(((DateTime.Now - DateTime.MinValue).TotalSeconds - GetPreMoneyTimeByKey(carkey)) * _moneyOilAdd) + GetRemainByKey(carkey)) % cashToCoin;
    }


    //得到钻石
    public int GetCarDiamondByCarKey(string carkey, float _diamondOilAdd)
    {
        return (int)(((DateTime.Now - DateTime.MinValue).TotalSeconds - GetPreDiamondTimeByKey(carkey)) * _diamondOilAdd);
    }
    //得到钻石
    public int GetCarDiamondCoinByCarKey(string carkey, float _diamondOilAdd)
    {
        // Diamond counterpart of GetCarCoinByCarKey, dividing by diamonToCoin.
        return (int)((((DateTime.Now - DateTime.MinValue).TotalSeconds - GetPreDiamondTimeByKey(carkey)) * _diamondOilAdd + GetRemainDiamondByKey(carkey)) / diamonToCoin);
    }
    //得到钻石剩下不足10000的钻石
    public int GetCarRemainDiamondCoinByCarKey(string carkey, float _diamondOilAdd)
    {
        return ((int)(((DateTime.Now - DateTime.MinValue).TotalSeconds - GetPreDiamondTimeByKey(carkey)) * _diamondOilAdd) + GetRemainDiamondByKey(carkey)) % diamonToCoin;
    }

    //获取时间
    public double GetPreMoneyTimeByKey(string carKey) {
        // The first query for a car stamps the current time, so a newly seen car starts accruing
        // from zero elapsed seconds.
        if (PlayerPrefs.GetString(carKey + lastGetMoney, string.Empty) == string.Empty) {
            PlayerPrefs.SetString(
                carKey + lastGetMoney,
                (DateTime.Now - DateTime.MinValue).TotalSeconds.ToString());
        }
        // The stamp is seconds since DateTime.MinValue, written with ToString and read back with
        // double.Parse.
        return double.Parse(PlayerPrefs.GetString(carKey + lastGetMoney));
    }

    //得到满值
    public int GetCarFullMoney(string carkey ,float _moneyOilAdd)
    {
        // The full value covers maxSkillHourValue hours. At 3 per second over 8 hours that is
        // 86400, and / 1000 gives 86 coins.
        return (int)(3600f * maxSkillHourValue * _moneyOilAdd/ cashToCoin);
    }
    //得到不满1000的流量值
    public int GetCarFullRemianCoin(string carkey, float _moneyOilAdd)
    {
        // Leftover of a full maxSkillHourValue-hour run: 86400 % 1000 = 400 at 3 per second over 8
        // hours.
        return (int)(3600f * maxSkillHourValue * _moneyOilAdd % cashToCoin);
    }

    //得到满值
    public int GetCarFullMoneyDiamond(string carkey, float _moneyOilAdd)
    {
        // Diamond full values divide by diamonToCoin; despite the parameter name, callers pass
        // diamonOilAdd.
        return (int)(3600f * maxSkillHourValue * _moneyOilAdd / diamonToCoin);
    }
    //得到满的不足10000的钻石
    public int GetCarFullRemianCoinDiamond(string carkey, float _moneyOilAdd)
    {
        return (int)(3600f * maxSkillHourValue * _moneyOilAdd % diamonToCoin);
    }


    //获取不足一 块钱的值
    public int GetRemainByKey(string carkey) {
        if (PlayerPrefs.GetInt(carkey + remainCoinKey, 0) == 0) {
            PlayerPrefs.SetInt(carkey + remainCoinKey, 0);
        }
        // Leftover raw units saved at the last claim, or 0 when none was saved.
        return PlayerPrefs.GetInt(carkey + remainCoinKey);
    }

    public int GetRemainDiamondByKey(string carkey){
        if (PlayerPrefs.GetInt(carkey + remainDiamondCoinKey, 0) == 0) {
            PlayerPrefs.SetInt(carkey + remainDiamondCoinKey, 0);
        }
        return PlayerPrefs.GetInt(carkey + remainDiamondCoinKey);
    }

    //得到清除时间
    public double GetPreDiamondTimeByKey(string carKey) {
        // Same lazy stamping as GetPreMoneyTimeByKey, under the diamond suffix.
        if (PlayerPrefs.GetString(carKey + lastGetDiamond, string.Empty) == string.Empty) {
            PlayerPrefs.SetString(
                carKey + lastGetDiamond,
                (DateTime.Now - DateTime.MinValue).TotalSeconds.ToString());
        }

        return double.Parse(PlayerPrefs.GetString(carKey + lastGetDiamond));
    }

    public void WatchDoubleAd() {
        // Success comes back through the "_video_success" event rather than a return value.
        ADManager.Instance.OpenAd(AdNames[0]);
    }

    public override void OnRewardAdCompleted() {
        // Doubles the currently shown, clamped totals before clearing them.
        Main.Sington().GetUserData().money += nowAllCoins * 2;
        Main.Sington().GetUserData().diamond += nowAllDiamond * 2;
        MasterAudio.PlaySound("Buy");
        GetRewardClearInfo();
        //看完广告领取奖励的行为
        AnalyticsEvent.LogEvent("watch ad get double car automatic reward", "ByWatch Ad");
    }

    /// <summary>
    /// Claim without an ad: credits the totals once.
    /// </summary>
    public void GetAllBaseReward() {
        MasterAudio.PlaySound("Buy");
        Main.Sington().GetUserData().money += nowAllCoins;
        Main.Sington().GetUserData().diamond += nowAllDiamond;
        GetRewardClearInfo();
    }

    //请空数据点
    public void GetRewardClearInfo() {
        // For each car the leftover is computed with the old timestamp before the timestamp is
        // reset; reversing these two steps would compute a leftover from near-zero elapsed time
        // and lose the accrued fraction.
        for (int i = 0; i < canGetMoneyCarList.Count; i++) {
            Debug.Log(GetCarRemainCoinByCarKey(
                canGetMoneyCarList[i].Key,
                canGetMoneyCarList[i].moneyOilAdd));
            PlayerPrefs.SetInt(
                canGetMoneyCarList[i].Key + remainCoinKey,
                GetCarRemainCoinByCarKey(canGetMoneyCarList[i].Key, canGetMoneyCarList[i].moneyOilAdd));
            PlayerPrefs.SetString(
                canGetMoneyCarList[i].Key + lastGetMoney,
                (DateTime.Now - DateTime.MinValue).TotalSeconds.ToString());
        }

        for (int i = 0; i < canGetDiamondCarList.Count; i++) {
            PlayerPrefs.SetInt(
                canGetDiamondCarList[i].Key + remainDiamondCoinKey,
                GetCarRemainDiamondCoinByCarKey(canGetDiamondCarList[i].Key, canGetDiamondCarList[i].diamonOilAdd));
            PlayerPrefs.SetString(
                canGetDiamondCarList[i].Key + lastGetDiamond,
                (DateTime.Now - DateTime.MinValue).TotalSeconds.ToString());
        }

        // The texts are zeroed at once; the coroutine overwrites them with recomputed totals after
        // its first one-second wait.
        nowMoneyText.text = "0";
        nowDiamondText.text = "0";
        canUpdateMoney = true;
        StopCoroutine(GetallMoneyAndDiamond());
        StartCoroutine(GetallMoneyAndDiamond());
    }

    string str = string.Empty;

    /// <summary>
    /// Puts two spaces between digits, so 1234 becomes "1  2  3  4"; from 10000 up, everything
    /// above the last four digits stays together, so 123456 becomes "12  3  4  5  6". Negatives are
    /// below 10 and return unchanged.
    /// </summary>
    public string IntToStrignFormat(int num) {
        str = string.Empty;
        if (num < 10) {
            str = string.Empty + num;
            return str;
        }

        if (num < 100) {
            str = string.Empty + num / 10 + "  " + num % 10;
            return str;
        }

        if (num < 1000) {
            str = string.Empty + num / 100 + "  " + num / 10 % 10 + "  " + num % 10;
            return str;
        }

        if (num < 10000) {
            str = string.Empty + num / 1000 + "  " + num / 100 % 10 + "  " + num / 10 % 10 + "  " + num % 10;
            return str;
        }

        str = string.Empty + num / 10000 + "  " + num / 1000 % 10 + "  " + num / 100 % 10 + "  " +
              num / 10 % 10 + "  " + num % 10;
        return str;
    }
}
