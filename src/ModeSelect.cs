/*
 * Runs a mode-selection panel with three mode buttons, of which only the button for `selectedType`
 * is shown at a time. `Start` picks the initial mode from a first-run flag and the unlock flags in
 * `ModeInfo`. Each selection method then sets `selectedType`, saves its index in `PlayerPrefs` and
 * refreshes the panel. `ShowModeInfo` shows either an unlock offer or the play button, and for a
 * locked mode it stores an `unlockAction` closure that `UnlockedAction` runs after `BuySucceeded`.
 * `PlayButtonClicked` checks the oil level and then routes to the level-select screen or loads the
 * game scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using GameDataEditor;
using milaTor.Widget;

public class ModeSelect : SDKComponent
{
	//上次选择的模式key
	const string lastChooseModeTye = "LastChooseModeType";
	//自由模式解锁内购的key
	public string freeUnlockKey;
	//职业生涯解锁内购的key
	public string careerUnlockKey;
	//解锁后执行的动作
	public UnityAction unlockAction;

	public GameObject missionButton;
	public GameObject freeRunButton;
	public GameObject careerButton;
	//模式描述
	public Text describleText;

	bool useFirstSelectUnlocked;
	//当前选中的模式
	public ModeType selectedType;

	public bool isHide = true;

	List<GameObject> allModeButtons = new List<GameObject>();
	//解锁物品数据的key
	public string missionKey = "modeUnlock1";
	public string freeKey = "modeUnlock2";

	bool actionAfterRewardTip = true;

	void Start()
	{
		SetStartType ();
	}
	//进入关卡选择
	public void OnPlayer()
	{
		WidgetManager.Instance.Pop (true);
		ModeInfo.GetSington ().NowModeInfo = ModeInfo.ModeType.Career;
		UITween.ShowTween ("LevelSelect", true);
	}
	//进入自由模式
	public void OnFreeMode()
	{
		ModeInfo.GetSington ().NowModeInfo = ModeInfo.ModeType.Free;
		Main.Sington ().GetUserData ().nowlevel = 1;
		Loading.LoadScene ("ingame", "Loading");
	}
	//进入任务模式
	public void OnMissionMode()
	{
		WidgetManager.Instance.Pop (true);
		ModeInfo.GetSington ().NowModeInfo = ModeInfo.ModeType.Mission;
		Main.Sington ().GetUserData ().nowlevel = 1;
		Loading.LoadScene ("ingame", "Loading");
	}
	/// <summary>
	/// 设置初始选中的模式
	/// </summary>
	void SetStartType()
	{
		allModeButtons.Add (missionButton);
		allModeButtons.Add (freeRunButton);
		allModeButtons.Add (careerButton);

		// The first-run branch applies only while the "FristTime" value is 0 (also when it is
		// absent) and `useFirstSelectUnlocked` is set. Otherwise the first locked mode is picked,
		// Mission before FreeRun, and Mission is the fallback when both are unlocked.
		if (PlayerPrefs.GetInt ("FristTime", 0) == 0 && useFirstSelectUnlocked) {
			selectedType = ModeType.Mission;
		} else if (!ModeInfo.GetSington ().MissionModeIsUnlock) {
			selectedType = ModeType.Mission;
		} else if (!ModeInfo.GetSington ().FreeModeIsUnlock) {
			selectedType = ModeType.FreeRun;
		} else {
			selectedType = ModeType.Mission;
		}

		if (selectedType == ModeType.Mission) {
			FreshModeButtonState (missionButton);
		} else if (selectedType == ModeType.Career) {
			FreshModeButtonState (careerButton);
		} else {
			FreshModeButtonState (freeRunButton);
		}
	}
	/// <summary>
	/// 只显示选中的模式按钮
	/// </summary>
	void FreshModeButtonState(GameObject selectButton)
	{
		// Every button is hidden before the chosen one is shown, so exactly one of the three stays
		// visible. `selectedType` must already be set because `ShowModeInfo` reads it.
		for (int i = 0; i < allModeButtons.Count; i++) {
			allModeButtons [i].SetActive (false);
		}
		selectButton.SetActive (true);
		ShowModeInfo ();
	}

	public void MissionSelected()
	{
		selectedType = ModeType.Mission;
		// The stored integers 0, 1 and 2 equal the `ModeType` enum values.
		PlayerPrefs.SetInt (lastChooseModeTye, 0);
		FreshModeButtonState (missionButton);
		AnalyticsEvent.LogItemClickEvent ("Mission mode button");
	}

	public void FreeRunSelected()
	{
		selectedType = ModeType.FreeRun;
		PlayerPrefs.SetInt (lastChooseModeTye, 1);
		FreshModeButtonState (freeRunButton);
		AnalyticsEvent.LogItemClickEvent ("FreeRun mode button");
	}

	public void CareerSelected()
	{
		selectedType = ModeType.Career;
		PlayerPrefs.SetInt (lastChooseModeTye, 2);
		FreshModeButtonState (careerButton);
		AnalyticsEvent.LogItemClickEvent ("Career mode button");
	}
	/// <summary>
	/// 显示模式的解锁信息
	/// </summary>
	public void ShowModeInfo()
	{
		// Both panels are hidden first, so after this call only one of "UnlockPanel" or
		// "ShowPlayButton" is shown.
		UITween.SetTweenHide ("UnlockPanel");
		UITween.SetTweenHide ("ShowPlayButton");

		if (selectedType == ModeType.Career) {
			describleText.text = "任务模式已解锁";
			UITween.ShowTween ("ShowPlayButton");
		} else if (selectedType == ModeType.FreeRun) {
			if (!ModeInfo.GetSington ().FreeModeIsUnlock) {
				describleText.text = "现在解锁自由模式?";
				UITween.ShowTween ("UnlockPanel");
				// This replaces any earlier closure, so a later purchase unlocks the mode on
				// display now. The closure sets the unlock flag, looks up the unlock item by
				// `freeKey`, passes it to `SellUnlockItems` and calls `ShowModeInfo` again to
				// switch to the play button.
				unlockAction = null;
				unlockAction = () => {
					ModeInfo.GetSington ().FreeModeIsUnlock = true;
					GDEUnLockItemData unlockData;
					GDEDataExtensions.TryGetCustom<GDEUnLockItemData> (freeKey, out unlockData);
					Main.SellUnlockItems (unlockData);
					ShowModeInfo ();
				};
			} else {
				describleText.text = "自由模式已解锁";
				UITween.ShowTween ("ShowPlayButton");
			}
		} else if (!ModeInfo.GetSington ().MissionModeIsUnlock) {
			describleText.text = "现在解锁职业生涯?";
			UITween.ShowTween ("UnlockPanel");
			unlockAction = null;
			unlockAction = () => {
				ModeInfo.GetSington ().MissionModeIsUnlock = true;
				GDEUnLockItemData unlockData;
				GDEDataExtensions.TryGetCustom<GDEUnLockItemData> (missionKey, out unlockData);
				Main.SellUnlockItems (unlockData);
				ShowModeInfo ();
			};
		} else {
			describleText.text = "职业生涯已解锁";
			UITween.ShowTween ("ShowPlayButton");
		}
	}

	public void ToggleShowpanel(bool flag = true)
	{
		if (flag) {
			AnalyticsEvent.LogItemShowEvent ("Unlock Mode panel");
			UITween.ShowTween ("ModelPanel");
		} else {
			AnalyticsEvent.LogEvent ("Hide Unlock Mode panel");
			UITween.HideTween ("ModelPanel");
		}
	}
	/// <summary>
	/// 开始游戏按钮点击
	/// </summary>
	public void PlayButtonClicked()
	{
		//油量不足提示
		if (!OilAdder.GetSington ().OilIsEnough () && selectedType != ModeType.Career) {
			// Passes this object and the method name `OpenOilCanvas` to the dialog. Career mode
			// skips the oil check entirely.
			InfoWindowsCtrl.AddInfo (gameObject, "这辆卡车油量不足!", "OpenOilCanvas", false, string.Empty, "DialogNoOil");
			return;
		}

		// Career opens level select. Mission and FreeRun both set the level to 1 and load the
		// "ingame" scene.
		if (selectedType == ModeType.Career) {
			OnPlayer ();
		} else if (selectedType == ModeType.Mission) {
			OnMissionMode ();
		} else {
			OnFreeMode ();
		}
	}

	public void OpenOilCanvas()
	{
		NotificationCenter.DefaultCenter.PostNotification (this, "OnBuyOil");
	}
	/// <summary>
	/// 内购解锁模式
	/// </summary>
	public void UnlockMoneyByMoney()
	{
		// The flag is passed by reference together with `PlayButtonClicked`. `UnlockedAction`
		// later reads the flag to decide whether play starts after the purchase.
		FirstPurchaseSingleton.DetectFirstRewardTipFinishCallback (ref actionAfterRewardTip, PlayButtonClicked);
		// With Mission selected this bills `careerUnlockKey`, otherwise it bills `freeUnlockKey`.
		SDKManager.Instance ().BillItem (this, selectedType == ModeType.Mission ? careerUnlockKey : freeUnlockKey);
		AnalyticsEvent.LogUnlockGameModeClick (selectedType == ModeType.Mission ? "Level" : "Free Run", "ByDollar");
	}

	public override void BuySucceeded ()
	{
		UnlockedAction ();
		AnalyticsEvent.LogUnlockItemSuccessEvent (selectedType == ModeType.Mission ? "Level Mode" : "Free Run Mode", "ByDollar");
	}

	public void UnlockedAction()
	{
		// `unlockAction` is set only when `ShowModeInfo` last showed a locked mode, so it can be
		// null here.
		if (unlockAction != null) {
			unlockAction ();
		}
		if (actionAfterRewardTip) {
			PlayButtonClicked ();
		}
	}
	//关闭
	public void OnClose()
	{
		UITween.SetTweenHide ("HideGarage");
		WidgetManager.Instance.Pop (true);
	}

	/// <summary>
	/// These numeric values are what the selection methods write to `PlayerPrefs`.
	/// </summary>
	public enum ModeType
	{
		Mission = 0,
		FreeRun = 1,
		Career = 2,
	}
}
