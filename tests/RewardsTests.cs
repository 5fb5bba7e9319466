/*
 * Exercises the daily bonus panel, the reward fly and count-up animations, sound muting, skill
 * unlock and upgrade, and idle car earnings, all driven through the engine host's frames and
 * registered resources. Child and Make build parented scene objects, and Fill gives a component's
 * empty UI fields child objects named after those fields. Money, diamonds and exp are always read
 * through the profile that Main.Sington() returns, so the figures asserted start from that
 * profile's balances, such as 1000 money. Within a test the steps depend on order, because
 * PlayerPrefs and the profile carry state from one call to the next.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Daily bonus, reward animations and counters, skills and idle car earnings.
/// </summary>
public class RewardsTests : EngineTest
{
	/// <summary>
	/// Creates a named object and parents it to the given GameObject, or to the owner of the given
	/// Component; a null or any other kind of Object leaves it at the root.
	/// </summary>
	static GameObject Child(string name, Object parent = null)
	{
		GameObject go = new GameObject(name);
		// The as-casts give null for other types, so the ?? chain takes the GameObject itself,
		// then the component's owner, then null.
		GameObject p = parent as GameObject ?? (parent as Component)?.gameObject;
		if (p != null) go.transform.SetParent(p.transform);
		return go;
	}

	/// <summary>
	/// Adds a single component of type T to a fresh child, so each wired field gets its own object.
	/// </summary>
	static T Make<T>(string name, Object parent = null) where T : Component
	{
		return Child(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Gives each empty Text, Image, Button, ImageNumberFont, GameObject or Transform field of c a child
	/// object named after the field, as the scene would hold it.
	/// </summary>
	static T Fill<T>(T c) where T : Component
	{
		// GetFields with no flags returns only public instance fields. Fields that are already set
		// are skipped, so a caller can wire some fields before calling Fill and keep them.
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			if (f.GetValue(c) != null) continue;
			// Each new child takes its field's name, which keeps the objects apart in later
			// lookups. Fields of any other type stay null.
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, Child(f.Name, c));
			else if (f.FieldType == typeof(Transform)) f.SetValue(c, Child(f.Name, c).transform);
			else if (f.FieldType == typeof(Text) || f.FieldType == typeof(Image) || f.FieldType == typeof(Button) || f.FieldType == typeof(ImageNumberFont))
				f.SetValue(c, Child(f.Name, c).AddComponent(f.FieldType));
		}
		return c;
	}

	/// <summary>
	/// Read on every use rather than cached, so asserts always see the balances that reward code
	/// has just changed.
	/// </summary>
	static GDEUserDataData User { get { return Main.Sington().GetUserData(); } }

	// ---- daily bonus ----

	/// <summary>The "DailyBonusCanvas" prefab that DailyBonusExample.OnOpen instantiates.</summary>
	static void RegisterBonusPrefab()
	{
		// Registered under the name the bonus example loads. The components added below make up
		// the panel that the example opens.
		GameObject root = new GameObject("DailyBonusCanvas");
		EngineHost.RegisterResource("DailyBonusCanvas", root);
		DailyBonusControl panel = root.AddComponent<DailyBonusControl>();
		panel.dayList = new List<OneDayItem>();
		panel.getRewardButton = Make<Button>("Get", root);
		panel.watchAdToGetMoreReward = Fill(Make<RewardWatchAdButtonItem>("WatchAd", root));
		DayBonusData data = root.AddComponent<DayBonusData>();
		data.dailyBonusControl = panel;
		// Three days of data: day i pays 100 * (i + 1) normally and 200 after an ad, so index 2
		// shows +300 and DAY3.
		data.datDatas = new DayBonusData.dayData[3];
		for (int i = 0; i < 3; i++)
		{
			CoinItem day = Fill(Make<CoinItem>("Day" + i, root));
			day.todayReward = new UnityEvent();
			day.watchADsReward = new UnityEvent();
			// Both reward labels count up over 0.5 s. That is why the test waits 0.6 s before it
			// reads the paid money.
			day.nomalReward.gameObject.AddComponent<GetRewardAnim>().animTime = 0.5f;
			day.ADReward.gameObject.AddComponent<GetRewardAnim>().animTime = 0.5f;
			day.todayImages = new[] { Make<Image>("Bg", day) };
			day.todaySprite = Resources.Load<Sprite>("today");
			panel.dayList.Add(day);
			data.datDatas[i] = new DayBonusData.dayData { money = 100 * (i + 1), aDMoney = 200, dayname = "DAY" + (i + 1) };
		}
	}

	/// <summary>
	/// Opens the panel and finds the instance that the example created. It then hooks each day's
	/// normal and ad events to coin rewards of 100 and 200, and runs one frame before returning, so
	/// the asserts see the state after that frame.
	/// </summary>
	static DailyBonusControl OpenBonus(DailyBonusExample example, RewardResponses rewards)
	{
		example.OnOpen();
		DailyBonusControl panel = Object.FindObjectOfType<DailyBonusControl>();
		foreach (OneDayItem day in panel.dayList)
		{
			day.todayReward.AddListener(() => rewards.CoinReward(100));
			day.watchADsReward.AddListener(() => rewards.CoinReward(200));
		}
		EngineHost.RunFrame();
		return panel;
	}

	[Fact]
	public void DailyBonusClaimsTodayOnceThenTheAdRewardAndMovesOnNextDay()
	{
		RewardResponses rewards = Make<RewardResponses>("Rewards");
		DailyBonusExample example = Make<DailyBonusExample>("Example");
		RegisterBonusPrefab();
		DailyBonusControl panel = OpenBonus(example, rewards);
		CoinItem day0 = (CoinItem)panel.dayList[0];
		Assert.Equal(0, PlayerPrefs.GetInt("DayNumber"));
		Assert.Equal("today", day0.todayImages[0].sprite.name);
		Assert.True(panel.watchAdToGetMoreReward.adStateNoAvailableText.gameObject.activeSelf);
		// FreshData rewrites the labels from datDatas, which gives index 2 its +300 and DAY3.
		panel.GetComponent<DayBonusData>().FreshData();
		Assert.Equal("+300", ((CoinItem)panel.dayList[2]).nomalReward.text);
		Assert.Equal("DAY3", ((CoinItem)panel.dayList[2]).dayText.text);

		panel.getRewardButton.onClick.Invoke();
		Assert.Equal(1000, User.money); // paid when the count animation ends
		EngineHost.RunSeconds(0.6f);
		// The money rises to 1000 + 100 once the 0.5 s animation has finished.
		Assert.Equal(1100, User.money);
		Assert.Equal(DateTime.Now.DayOfYear, PlayerPrefs.GetInt("NowDay"));
		Assert.Equal(Vector3.zero, panel.getRewardButton.transform.localScale);
		Assert.True(day0.ADRewardShow.activeSelf);
		// A second normal claim on the same day pays nothing, so the money stays at 1100.
		panel.OnClickGetRewards();
		EngineHost.RunSeconds(0.6f);
		Assert.Equal(1100, User.money);

		RewardWatchAdButtonItem ad = panel.watchAdToGetMoreReward;
		ad.OnClickWatchVideo(); // no ad ready: nothing starts
		ad.adStateFlag = true;  // the ad network has one now
		ad.OnClickWatchVideo();
		// Completing the ad fires watchADsReward, which pays 200: 1100 + 200 = 1300 once the
		// animation time has passed.
		SDKManager.Instance().CompleteRewardAdForTest();
		EngineHost.RunSeconds(0.6f);
		Assert.Equal(1300, User.money);
		Assert.True(day0.hasGotRewardShow.activeSelf);
		Assert.Equal(Vector3.zero, ad.transform.localScale);

		// With d set to 1, OneDayLater makes the next open count as the following day. As a result
		// DayNumber becomes 1, day 0 shows as claimed and day 1 becomes today.
		example.d = 1;
		example.OneDayLater();
		// Destroy takes effect at the end of the frame, so the frame is run first; otherwise
		// FindObjectOfType in OpenBonus could return the old panel.
		Object.Destroy(panel.gameObject);
		EngineHost.RunFrame();
		panel = OpenBonus(example, rewards);
		Assert.Equal(1, PlayerPrefs.GetInt("DayNumber"));
		Assert.True(((CoinItem)panel.dayList[0]).hasGotRewardShow.activeSelf);
		Assert.Equal("today", ((CoinItem)panel.dayList[1]).todayImages[0].sprite.name);
		Assert.Equal(Vector3.one, panel.getRewardButton.transform.localScale);
	}

	[Fact]
	public void StreakAdvancesOnConsecutiveDaysRestartsAfterAGapAndAtTheEndFollowsDayLoop()
	{
		// Drives CheckIsNewDay with a stored claim day and streak. Yesterday advances the streak
		// and clears HasGotReward, a gap restarts it at 0, the end of the streak either restarts
		// or stays depending on dayLoop, and the same day keeps everything.
		DailyBonusControl panel = Make<DailyBonusControl>("Bonus");
		panel.dayList = new List<OneDayItem>();
		for (int i = 0; i < 3; i++) panel.dayList.Add(Make<OneDayItem>("Day" + i, panel));
		// Stores a claim made daysAgo days back at streak dayNumber, marks the reward as taken,
		// runs the check and returns the resulting DayNumber.
		Func<int, int, DailyBonusControl.loopType, int> open = (daysAgo, dayNumber, loop) =>
		{
			// Only DayOfYear is stored, so days are compared as day-of-year numbers.
			PlayerPrefs.SetInt("NowDay", DateTime.Now.AddDays(-daysAgo).DayOfYear);
			PlayerPrefs.SetInt("DayNumber", dayNumber);
			PlayerPrefs.SetInt("HasGotReward", 1);
			panel.dayLoop = loop;
			panel.CheckIsNewDay();
			return PlayerPrefs.GetInt("DayNumber");
		};
		Assert.Equal(1, open(1, 0, DailyBonusControl.loopType.restart));
		Assert.Equal(0, PlayerPrefs.GetInt("HasGotReward"));
		panel.CheckIsNewDay(); // opened again the same day, nothing claimed
		Assert.Equal(1, PlayerPrefs.GetInt("DayNumber"));
		Assert.Equal(0, open(3, 1, DailyBonusControl.loopType.restart));
		// Streak 2 is the last of the three days, so restart loops back to 0, while
		// continueLastDay on the next line keeps 2.
		Assert.Equal(0, open(1, 2, DailyBonusControl.loopType.restart));
		Assert.Equal(2, open(1, 2, DailyBonusControl.loopType.continueLastDay));
		Assert.Equal(1, open(0, 1, DailyBonusControl.loopType.restart)); // same day: kept
		Assert.Equal(1, PlayerPrefs.GetInt("HasGotReward"));
		// With no stored values at all, the check begins the streak at day 0.
		PlayerPrefs.DeleteAll();
		panel.CheckIsNewDay();
		Assert.Equal(0, PlayerPrefs.GetInt("DayNumber"));
	}

	// ---- rewards and counters ----

	[Fact]
	public void WatchedAdRewardFliesCountsUpAndTheMoneyLabelFollowsTheProfile()
	{
		// Follows a coin reward paid by a completed ad. The money is added at once, a +100 copy
		// flies to the counter and is removed, the label counts 1000 up to 1100, the buy sound
		// plays when the flight ends, and the panel's 100 x2 becomes 200 x4 before the panel
		// hides.
		Main.Sington();
		MasterAudio audio = Make<MasterAudio>("MasterAudio");
		AudioSource buy = Make<AudioSource>("Buy", audio);
		FinalPosition counter = Make<FinalPosition>("MoneyCounter");
		GameObject labelObject = Child("MoneyLabel");
		// The label is inactive while Fill wires its fields, so its enable-time code first runs
		// after its text exists.
		labelObject.SetActive(false);
		moneyShow label = Fill(labelObject.AddComponent<moneyShow>());
		labelObject.SetActive(true);

		RewardResponses rewards = Make<RewardResponses>("Rewards");
		WatchAdGetReward watch = Fill(rewards.gameObject.AddComponent<WatchAdGetReward>());
		GetRewardAnim anim = Make<GetRewardAnim>("CashAnim", rewards);
		anim.animTime = 1;
		anim.targetText = Make<Text>("Fly", anim).transform;
		rewards.cashAnim = anim.gameObject;
		rewards.cashAnimText = Make<Text>("CashText", anim);
		rewards.TargetText = Make<Text>("Reward", rewards);
		rewards.TargetText.text = "100";
		rewards.TargetMultiText = Make<Text>("Multi", rewards);
		rewards.TargetMultiText.text = "x2";
		// The reward grants 100 coins with the animation, but only when the ad network reports a
		// completed ad.
		watch.adReward.AddListener(() => rewards.CoinRewardCoinWithAnim(100));
		EngineHost.RunFrame();
		Assert.Equal("1000", label.text.text);

		watch.watchAdButton.onClick.Invoke(); // no ad ready: nothing granted
		Assert.Equal(1000, User.money);
		SDKManager.Instance().CompleteRewardAdForTest();
		Assert.Equal(1100, User.money);
		Assert.False(watch.watchAdButton.gameObject.activeSelf);
		EngineHost.RunSeconds(0.7f);
		Assert.Equal(1, counter.transform.childCount); // the "+100" is flying to the counter
		// Midway through the count, the label shows a value strictly between the old and the new
		// money.
		Assert.InRange(int.Parse(label.text.text), 1001, 1099);
		Assert.False(buy.isPlaying);
		EngineHost.RunSeconds(0.5f);
		Assert.True(buy.isPlaying);
		Assert.Equal(0, counter.transform.childCount);
		// The multiplier text doubles from x2 to x4, while the reward number counts from 100 up
		// toward 200.
		Assert.Equal("x4", rewards.TargetMultiText.text);
		Assert.InRange(int.Parse(rewards.TargetText.text), 101, 199);
		EngineHost.RunSeconds(1f);
		Assert.Equal("1100", label.text.text);
		Assert.Equal("200", rewards.TargetText.text);
		Assert.False(rewards.gameObject.activeSelf);

		// The label is closed while it counts up: it shows the new value at once and keeps following.
		User.money = 1500;
		EngineHost.RunSeconds(0.6f);
		labelObject.SetActive(false);
		labelObject.SetActive(true);
		Assert.Equal("1500", label.text.text);
		// A later change is followed without reopening the label.
		User.money = 1600;
		EngineHost.RunSeconds(2f);
		Assert.Equal("1600", label.text.text);

		// A second coin starts while the first still rises: each flies to the counter and goes.
		FlyingMoney flying = Make<FlyingMoney>("Flying");
		flying.targetText = Make<Text>("Coin", flying).transform;
		// The second PlayAnim starts 0.5 s after the first. At 1.5 s both copies are at the
		// counter, 1.1 s later both are gone, and the template child remains.
		flying.PlayAnim();
		EngineHost.RunSeconds(0.5f);
		flying.PlayAnim();
		EngineHost.RunSeconds(1f);
		Assert.Equal(2, counter.transform.childCount);
		EngineHost.RunSeconds(1.1f);
		Assert.Equal(0, counter.transform.childCount);
		Assert.Equal(1, flying.transform.childCount); // only the template is left
	}

	[Fact]
	public void ExpRewardFliesToTheExpCounter()
	{
		FinalPosition money = Make<FinalPosition>("MoneyCounter");
		FinalPosition exp = Make<FinalPosition>("ExpCounter");
		// Only the counter whose positionType matches the animation's finalPositionType receives
		// the flying copy.
		exp.positionType = FinalPosition.PositionType.Exp;
		GetRewardAnim anim = Make<GetRewardAnim>("ExpAnim");
		anim.finalPositionType = FinalPosition.PositionType.Exp;
		anim.targetText = Make<Text>("Fly", anim).transform;
		anim.PlayAnim();
		EngineHost.RunSeconds(1.5f);
		Assert.Equal(0, money.transform.childCount);
		Assert.Equal(1, exp.transform.childCount);
	}

	[Fact]
	public void ButtonPressPlaysTheClick()
	{
		ButtonSoundOnClick button = Make<ButtonSoundOnClick>("Button");
		button.click = Resources.Load<AudioClip>("click");
		EngineHost.RunFrame();
		button.OnPointerDown(new PointerEventData(null));
		// The test never adds an AudioSource, so the one found here was added by the button
		// itself. A pointer down plays the assigned clip on it.
		AudioSource source = button.GetComponent<AudioSource>();
		Assert.True(source.isPlaying);
		Assert.Same(button.click, source.clip);
	}

	[Fact]
	public void SoundsFollowTheSettingsAndTimeFreezeMutesOnlyFlaggedSources()
	{
		SoundSetting_AudioSource sounds = Make<SoundSetting_AudioSource>("Sounds");
		AudioSource engine = Make<AudioSource>("Engine", sounds);
		sounds.items.Add(engine);
		// autoDetectSelfChild makes sources that are added under this object later get managed
		// too, as the Horn is.
		sounds.autoDetectSelfChild = true;
		SoundSetting_AudioSource music = Make<SoundSetting_AudioSource>("Music");
		music.isMusicList = true;
		AudioSource theme = music.gameObject.AddComponent<AudioSource>();
		music.items.Add(theme);
		ButtonSoundOnClick button = Make<ButtonSoundOnClick>("Button");
		EngineHost.RunFrame();
		AudioSource click = button.GetComponent<AudioSource>();
		Assert.False(engine.mute || theme.mute || click.mute);

		// With time frozen, only the sources in the non-music list mute; the button click and the
		// music keep sounding.
		TimeManager.scale = 0;
		AudioSource horn = Make<AudioSource>("Horn", sounds); // picked up as a new child
		EngineHost.RunFrame();
		Assert.True(engine.mute && horn.mute);
		Assert.False(click.mute || theme.mute);

		TimeManager.scale = 1;
		// Turning sound off mutes the click and the effects but not the music, which has its own
		// key.
		PlayerPrefs.SetInt(SoundSetting.soundKey, 0);
		EngineHost.RunFrame();
		Assert.True(click.mute && horn.mute);
		Assert.False(theme.mute);
		PlayerPrefs.SetInt(SoundSetting.musicKey, 0);
		EngineHost.RunFrame();
		Assert.True(theme.mute);
	}

	// ---- skills ----

	static SkillInfo BuildSkills()
	{
		// Builds the skill window from profile data. It uses one SkillItem template with five
		// level pips under levelRoot and every empty UI field filled, plus four price strings with
		// matching keys, then runs one frame so the window lists skills.
		Main.Sington();
		SkillInfo info = Make<SkillInfo>("SkillW");
		SkillItem item = Fill(Make<SkillItem>("SkillItem", Child("List", info)));
		item.skillLevels = new GameObject[5];
		for (int i = 0; i < 5; i++) item.skillLevels[i] = Child("Pip" + i, item.levelRoot);
		info.skillItem = item.gameObject;
		// Fill returns info, so nowExp already exists at this point and can take a FillLerp for
		// the animated exp bar.
		Fill(info).nowExpLerp = info.nowExp.gameObject.AddComponent<FillLerp>();
		info.unlockMoney = new[] { "0.99", "1.99", "2.99", "3.99" };
		info.unlockMoneyKey = new[] { "skill_a", "skill_b", "skill_c", "skill_d" };
		EngineHost.RunFrame();
		return info;
	}

	[Fact]
	public void SkillsListFromDataUnlockWithDiamondsOrAdsAndUpgradeWithExp()
	{
		// The window lists skill1 to skill3, with the first one selected and its description
		// shown.
		SkillInfo info = BuildSkills();
		Assert.Equal(new[] { "skill1", "skill2", "skill3" }, info.skillItems.ConvertAll(i => i.name));
		Assert.True(info.skillItems[0].selectImage.gameObject.activeSelf);
		Assert.Equal("Mission reward +5%", info.skillDetailDescrible.text);

		// skill3 is locked and shows a price of 180. One completed unlock ad lowers that price by
		// 2, to 178.
		SkillItem trailer = info.skillItems[2];
		trailer.ItemButtonClicked();
		Assert.Equal("Trailer", info.skillDetailName.text);
		Assert.True(trailer.skillLocked.gameObject.activeSelf);
		Assert.Equal("180", info.needGold.text);
		Assert.Equal("$0.99", info.unlockMoneyShow.text);
		info.UnlockButtonClicked(); // 10 diamonds
		Assert.False(trailer.skillItemData.IsUnlocked);
		// The refusal appears in the info window, and the skill stays locked.
		Assert.Contains("钻石", InfoWindowsCtrl.sington.info.text);
		info.WatchUnlockAd();
		SDKManager.Instance().CompleteRewardAdForTest();
		Assert.Equal("178", info.needGold.text);
		info.UnlockButtonClickedByMoney(); // the store never answers
		Assert.False(trailer.skillItemData.IsUnlocked);

		// With 200 diamonds, the unlock charges 178 and leaves 22, then the exp group appears.
		User.diamond = 200;
		info.UnlockButtonClicked();
		Assert.Equal(22, User.diamond);
		Assert.False(trailer.skillLocked.gameObject.activeSelf);
		Assert.True(info.expGroup.activeSelf);

		// 150 exp buys one level at 100, which leaves 50, shown as 50/100. The bar then lerps
		// toward 0.5.
		User.exp = 150;
		info.UpgrateButtonClicked();
		Assert.Equal(1, "skill3".TryGetCustom<GDESkillData>().NowSkillLevel);
		Assert.True(trailer.skillLevels[0].activeSelf);
		Assert.False(trailer.skillLevels[1].activeSelf);
		Assert.Equal("50/100", info.expShow.text);
		EngineHost.RunSeconds(2f);
		Assert.InRange(info.nowExp.fillAmount, 0.45f, 0.5f);
		info.UpgrateButtonClicked(); // 50 exp
		Assert.Equal(1, trailer.skillItemData.NowSkillLevel);
		Assert.Contains("经验", InfoWindowsCtrl.sington.info.text);
	}

	[Fact]
	public void SkillPriceNeverChargesBelowZeroAndRisesWithEachUnlock()
	{
		PlayerPrefs.SetInt("HasWatchAdNum", 100); // 180 - 100 * 2
		SkillInfo info = BuildSkills();
		info.skillItems[2].ItemButtonClicked();
		// 180 - 200 is clamped to 0, so the unlock costs nothing and the ad button hides. The
		// user's 10 diamonds stay.
		Assert.Equal("0", info.needGold.text);
		Assert.False(info.watchAdButton.activeSelf);
		info.UnlockButtonClicked();
		Assert.True(info.skillItems[2].skillItemData.IsUnlocked);
		Assert.Equal(10, User.diamond);
		Assert.Equal("500", info.needGold.text); // fourth unlock, ad count reset
		Assert.True(info.watchAdButton.activeSelf);
		Assert.Equal("$1.99", info.unlockMoneyShow.text);
	}

	// ---- idle car earnings ----

	static void ClaimedAt(DateTime claim)
	{
		// Stores the claim moment for every car as text holding seconds since DateTime.MinValue,
		// for both coins and diamonds.
		string seconds = (claim - DateTime.MinValue).TotalSeconds.ToString();
		foreach (string car in new[] { "car1", "car2", "car3" })
		{
			PlayerPrefs.SetString(car + "_lastGetMoneyTime", seconds);
			PlayerPrefs.SetString(car + "_lastGetDiamondTime", seconds);
		}
	}

	/// <summary>
	/// Joins the names of the active digit images' sprites, minus the first five characters, which
	/// gives the number the image font shows.
	/// </summary>
	static string Shown(ImageNumberFont font)
	{
		string shown = string.Empty;
		foreach (Image image in font.images)
			if (image.gameObject.activeSelf) shown += image.sprite.name.Substring(5);
		return shown;
	}

	/// <summary>Cars from the data: car1 1 coin/s, car2 2 coins/s and 0.05 diamonds/s, car3 locked.</summary>
	static CarSkillCoin BuildIdle()
	{
		// Car index 1 is set in the garage, and its share is the one castText shows. diamonToCoin
		// and the ten digit sprites are wired before the first frame.
		Main.Sington();
		Garage garage = Make<Garage>("Garage");
		garage.nowCar = 1;
		CarSkillCoin idle = Fill(Make<CarSkillCoin>("CarSkill"));
		idle.diamonToCoin = 100;
		for (int d = 0; d < 10; d++) idle.castText.numberSprites[d] = Resources.Load<Sprite>("digit" + d);
		return idle;
	}

	[Fact]
	public void IdleCarsEarnOverTimeAndPayOnceOrDoubleAfterAnAd()
	{
		// All cars claimed 10500 s ago, so the raw totals follow from the per-second rates in the
		// BuildIdle summary.
		ClaimedAt(DateTime.Now.AddSeconds(-10500));
		CarSkillCoin idle = BuildIdle();
		EngineHost.RunSeconds(1.1f);
		Assert.Equal("180", idle.minMoneyText.text);
		Assert.Equal("31", idle.nowMoneyText.text); // (10500 + 21000) / 1000
		Assert.Equal("5", idle.nowDiamondText.text); // 525 / 100
		Assert.Equal("21", Shown(idle.castText));    // car2's own share
		Assert.Equal(Vector3.one, idle.root.localScale);

		// Claiming puts the amount in the info window. Cancel takes the single reward: 1000 + 31
		// money and 10 + 5 diamonds.
		idle.GetRewardClicked();
		Assert.Equal("31", InfoWindowsCtrl.sington.info.text);
		InfoWindowsCtrl.sington.cancelButton.onClick.Invoke();
		Assert.Equal(1031, User.money);
		Assert.Equal(15, User.diamond);
		EngineHost.RunFrame();
		// After payout the claim panel shrinks to zero scale, and GetAllBaseReward then finds
		// nothing left to pay.
		Assert.Equal(Vector3.zero, idle.root.localScale);
		idle.GetAllBaseReward();
		Assert.Equal(1031, User.money);

		ClaimedAt(DateTime.Now.AddSeconds(-10500)); // leftovers kept: 500 raw coins on car1, 25 raw diamonds on car2
		EngineHost.RunFrame();
		idle.GetRewardClicked();
		// Ok asks for the double-reward ad, and nothing is paid until the success event arrives.
		// The leftover gives (500 + 10500 + 21000) / 1000 = 32 coins, doubled.
		InfoWindowsCtrl.sington.okButton.onClick.Invoke(); // no ad ready
		Assert.Equal(1031, User.money);
		EventManager.GetInstance.DispatchEvent("double_mfzs#1_video_success", null);
		Assert.Equal(1031 + 2 * 32, User.money);
		Assert.Equal(15 + 2 * 5, User.diamond);
		idle.RemoveEvent();
	}

	[Fact]
	public void IdleEarningsClaimedLastYearStopAtTheEightHourCapAndOpenTheClaim()
	{
		// A claim dated last December lies far beyond eight hours back, so every total stops at
		// the cap: 3/s * 28800 s = 86400 raw coins, shown as 86.
		ClaimedAt(new DateTime(DateTime.Now.Year - 1, 12, 30));
		CarSkillCoin idle = BuildIdle();
		idle.RemoveEvent();
		EngineHost.RunSeconds(1.1f);
		Assert.Equal("86", idle.nowMoneyText.text);  // 3/s * 8 h / 1000
		Assert.Equal("14", idle.nowDiamondText.text); // 0.05/s * 8 h / 100
		Assert.Equal("57", Shown(idle.castText));      // car2's full share
		// Once both totals are capped, counting stops and the claim window opens without a click.
		Assert.False(idle.uiTweenCash.activeSelf);
		Assert.False(idle.canUpdateMoney);
		Assert.True(InfoWindowsCtrl.sington != null); // both capped: the claim opened by itself
		Assert.Equal("86", InfoWindowsCtrl.sington.info.text);
	}
}
