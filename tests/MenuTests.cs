/*
 * Tests the title, garage and small menu components by building their objects in code and
 * advancing EngineHost through frames or seconds. Results are read from
 * Application.loadedLevelName, PlayerPrefs, the singletons' state and the console. SDK requests
 * are seen only as console lines captured by Log. A purchase stays pending until
 * SDKManager.Instance().CompletePurchaseForTest() completes it, and only then do unlocks, coins or
 * scene changes happen. Scene() sets the current scene before each build.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
	/// <summary>Stands in for the oil shop that listens for "OnBuyOil".</summary>
	class OilShopProbe : MonoBehaviour
	{
		/// <summary>
		/// Counts the OnBuyOil messages the oil shop's NotificationCenter entry receives.
		/// </summary>
		public int calls;
		void OnBuyOil() { calls++; }
	}

	/// <summary>
	/// Sends Console.Out to a buffer while the action runs and restores the old writer in finally,
	/// even when the action throws. The return value is all the console text the action printed.
	/// </summary>
	static string Log(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); } finally { Console.SetOut(old); }
		return log.ToString();
	}

	/// <summary>
	/// Every panel carries a UITween. The tests refer to panels by their GameObject names, as
	/// UITween.SetTweenHide does.
	/// </summary>
	static GameObject Panel(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<UITween>();
		return go;
	}

	/// <summary>
	/// Replaced on every BuildModeScene call, so Shown always reads the panels of the latest build.
	/// </summary>
	Dictionary<string, GameObject> panels;

	/// <summary>The objects the title or garage scene holds: the named panels and the mode buttons.</summary>
	T BuildModeScene<T>(params string[] extraPanels) where T : SDKComponent
	{
		panels = new Dictionary<string, GameObject>();
		foreach (string name in new[] { "Social", "UnlockPanel", "ShowPlayButton", "ModelPanel" }.Concat(extraPanels))
			panels[name] = Panel(name);
		GameObject host = new GameObject(typeof(T).Name);
		// The host starts inactive so all fields are set before the menu's startup code runs at
		// SetActive(true) and the following frame.
		host.SetActive(false);
		T menu = host.AddComponent<T>();
		// The fields are set by name through dynamic, so the same builder serves both Cover and
		// ModeSelect.
		dynamic d = menu;
		d.missionButton = new GameObject("MissionButton");
		d.freeRunButton = new GameObject("FreeRunButton");
		d.careerButton = new GameObject("CareerButton");
		d.describleText = new GameObject("DescribleText").AddComponent<Text>();
		// These keys appear in the "BillItem ..." console lines when a mode is bought.
		d.freeUnlockKey = "modeUnlock2";
		d.careerUnlockKey = "modeUnlock1";
		host.SetActive(true);
		EngineHost.RunFrame();
		return menu;
	}

	/// <summary>Active mode buttons, then which panel shows (unlock offer or play button), then the text.</summary>
	string Shown(dynamic menu)
	{
		// Reads like "C unlock: Unlock Level Mode Now?": only the career button is active, and the
		// unlock offer is showing.
		string s = "";
		if (menu.missionButton.activeSelf) s += "M";
		if (menu.freeRunButton.activeSelf) s += "F";
		if (menu.careerButton.activeSelf) s += "C";
		if (panels["UnlockPanel"].activeSelf) s += " unlock";
		if (panels["ShowPlayButton"].activeSelf) s += " play";
		return s + ": " + menu.describleText.text;
	}

	[Fact]
	public void Cover_StartHidesSocialAndOpensItOnlyOnTheFirstLaunch()
	{
		// Runs the Cover startup twice. The first build records FirstOpen = 1 and opens Social.
		// The second build finds FirstOpen set and keeps Social hidden.
		Scene("Cover");
		Cover cover = BuildModeScene<Cover>();
		Assert.True(panels["Social"].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstOpen"));
		// Career is locked, so it is preselected with its unlock offer.
		Assert.Equal(Cover.ModeType.Career, cover.selectedType);
		Assert.Equal("C unlock: Unlock Level Mode Now?", Shown(cover));

		Scene("Cover");
		BuildModeScene<Cover>();
		Assert.False(panels["Social"].activeSelf);
	}

	[Fact]
	public void Cover_SelectingAModeShowsOnlyItsButtonAndItsOfferOrPlayButton()
	{
		Cover cover = BuildModeScene<Cover>();

		cover.MissionSelected();
		Assert.Equal("M play: Mission Mode Unlocked", Shown(cover));
		// Selecting a mode saves it at once: mission saves 0 and career saves 2.
		Assert.Equal(0, PlayerPrefs.GetInt("LastChooseModeType", -1));

		cover.FreeRunSelected();
		Assert.Equal("F unlock: Unlock Free Run Mode Now?", Shown(cover));

		cover.CareerSelected();
		Assert.Equal("C unlock: Unlock Level Mode Now?", Shown(cover));
		Assert.Equal(2, PlayerPrefs.GetInt("LastChooseModeType"));
	}

	[Fact]
	public void Cover_UnlockStaysLockedUnpaidAndOnlyAPaidPurchaseUnlocksTheShownMode()
	{
		Cover cover = BuildModeScene<Cover>();
		cover.FreeRunSelected();

		// UnlockMoneyByMoney only logs a bill request. Three frames later free run is still
		// locked, and the unlock offer still shows.
		string log = Log(cover.UnlockMoneyByMoney);
		Assert.Contains("BillItem modeUnlock2", log);
		EngineHost.RunFrames(3);
		Assert.False(ModeInfo.GetSington().FreeModeIsUnlock);
		Assert.Equal("F unlock: Unlock Free Run Mode Now?", Shown(cover));

		// Completing the pending purchase unlocks free run, the mode shown at that moment. The
		// Cover's startup also showed the career offer, and that does not count.
		SDKManager.Instance().CompletePurchaseForTest();
		Assert.True(ModeInfo.GetSington().FreeModeIsUnlock);
		// The career offer shown at start was replaced, so career stays locked.
		Assert.False(ModeInfo.GetSington().CareerModeIsUnlock);
		Assert.Equal("F play: Free Run Mode Unlocked", Shown(cover));
	}

	[Fact]
	public void Cover_PlayGoesThroughLoadingToLevel1OnTheFirstPlayAndToTheGarageLater()
	{
		Scene("Cover");
		Cover cover = BuildModeScene<Cover>();
		// Set to 5 so the later first-play path can be seen resetting it to 1.
		Main.Sington().GetUserData().nowlevel = 5;

		// Free run, once bought, never takes the first-play shortcut.
		cover.FreeRunSelected();
		cover.UnlockMoneyByMoney();
		SDKManager.Instance().CompletePurchaseForTest();
		cover.PlayButtonClicked();
		EngineHost.RunFrame();
		Assert.Equal("Loading", Application.loadedLevelName);
		EngineHost.RunFrames(5);
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Equal(ModeInfo.ModeType.Free, ModeInfo.GetSington().NowModeInfo);
		// The free-run play leaves FristTime at 0. The first-play shortcut is still open for
		// career.
		Assert.Equal(0, PlayerPrefs.GetInt("FristTime"));

		Scene("Cover");
		cover = BuildModeScene<Cover>();
		// In the new Cover, career is preselected again because it is still locked, so this
		// purchase unlocks career.
		cover.UnlockMoneyByMoney();
		SDKManager.Instance().CompletePurchaseForTest();
		Assert.Equal("C play: Level Mode Unlocked", Shown(cover));
		cover.PlayButtonClicked();
		EngineHost.RunFrames(6);
		Assert.Equal("ingame", Application.loadedLevelName);
		// The first career play goes through six frames to "ingame" and resets the level from 5 to
		// 1.
		Assert.Equal(1, Main.Sington().GetUserData().nowlevel);
		Assert.Equal(ModeInfo.ModeType.Career, ModeInfo.GetSington().NowModeInfo);

		Scene("Cover");
		cover = BuildModeScene<Cover>();
		// Career is already unlocked from the build before. Since the first play has happened,
		// Play goes through Loading to the Garage, and the level stays 4.
		Main.Sington().GetUserData().nowlevel = 4;
		cover.PlayButtonClicked();
		EngineHost.RunFrame();
		Assert.Equal("Loading", Application.loadedLevelName);
		EngineHost.RunFrames(5);
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Equal(4, Main.Sington().GetUserData().nowlevel);
	}

	[Fact]
	public void ModeSelect_ShowsTheChosenModeAndAPaidUnlockStartsItsPlay()
	{
		Scene("Garage");
		ModeSelect select = BuildModeScene<ModeSelect>();
		Assert.Equal(ModeSelect.ModeType.Mission, select.selectedType);
		// ModeSelect compares its own texts, in the language the component sets.
		Assert.Equal("M unlock: 现在解锁职业生涯?", Shown(select));

		select.CareerSelected();
		Assert.Equal("C play: 任务模式已解锁", Shown(select));

		select.MissionSelected();
		// In ModeSelect, buying mission asks for modeUnlock1.
		Assert.Contains("BillItem modeUnlock1", Log(select.UnlockMoneyByMoney));
		EngineHost.RunFrames(3);
		Assert.False(ModeInfo.GetSington().MissionModeIsUnlock);
		// Nothing changes before the purchase completes: mission stays locked, and the scene stays
		// Garage.
		Assert.Equal("Garage", Application.loadedLevelName);

		// Completing the purchase unlocks mission, makes it the current mode and starts play. Six
		// frames later the scene is "ingame".
		SDKManager.Instance().CompletePurchaseForTest();
		Assert.True(ModeInfo.GetSington().MissionModeIsUnlock);
		Assert.False(ModeInfo.GetSington().FreeModeIsUnlock);
		Assert.Equal(ModeInfo.ModeType.Mission, ModeInfo.GetSington().NowModeInfo);
		EngineHost.RunFrames(6);
		Assert.Equal("ingame", Application.loadedLevelName);
	}

	[Fact]
	public void ModeSelect_PlayWithNoFuelRefusesWithADialogThatLeadsToTheOilShop()
	{
		Scene("Garage");
		OilShopProbe shop = new GameObject("OilShop").AddComponent<OilShopProbe>();
		// Registered before the menu is built, so the dialog's OK button can reach it through
		// NotificationCenter.
		NotificationCenter.DefaultCenter.AddObserver(shop, "OnBuyOil");
		ModeSelect select = BuildModeScene<ModeSelect>();
		// With an empty tank, the play that follows the paid unlock is refused, and a dialog opens
		// instead of a scene load.
		OilAdder.GetSington().oil = 0;

		// The paid unlock presses play.
		select.UnlockMoneyByMoney();
		SDKManager.Instance().CompletePurchaseForTest();
		EngineHost.RunFrame();
		Assert.Equal("Garage", Application.loadedLevelName);
		// Exactly one InfoWindowsCtrl exists, which shows that the refused play opened a single
		// dialog.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<InfoWindowsCtrl>());
		InfoWindowsCtrl dialog = InfoWindowsCtrl.sington;
		Assert.Equal("这辆卡车油量不足!", dialog.info.text);

		// OK sends one OnBuyOil message, closes the dialog so the sington field is null again, and
		// leaves the scene as it is.
		dialog.okButton.onClick.Invoke();
		EngineHost.RunFrame();
		Assert.Equal(1, shop.calls);
		Assert.Null(InfoWindowsCtrl.sington);
		Assert.Equal("Garage", Application.loadedLevelName);
	}

	[Fact]
	public void ModeSelect_PlayOpensLevelSelectForCareerOrLoadsTheIngameScene()
	{
		Scene("Garage");
		ModeSelect select = BuildModeScene<ModeSelect>("LevelSelect");
		// LevelSelect starts hidden, so the later check that it is active shows that Play opened
		// it.
		UITween.SetTweenHide("LevelSelect");
		Main.Sington().GetUserData().nowlevel = 3;

		// Career goes to level select even with an empty tank.
		OilAdder.GetSington().oil = 0;
		select.CareerSelected();
		select.PlayButtonClicked();
		Assert.True(panels["LevelSelect"].activeSelf);
		Assert.Equal(ModeInfo.ModeType.Career, ModeInfo.GetSington().NowModeInfo);
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Null(InfoWindowsCtrl.sington);

		// With fuel, the paid free-run unlock plays at once: Loading after one frame, "ingame"
		// after five more. nowlevel goes from 3 back to 1.
		OilAdder.GetSington().oil = 100;
		select.FreeRunSelected();
		select.UnlockMoneyByMoney();
		SDKManager.Instance().CompletePurchaseForTest();
		EngineHost.RunFrame();
		Assert.Equal("Loading", Application.loadedLevelName);
		EngineHost.RunFrames(5);
		Assert.Equal("ingame", Application.loadedLevelName);
		Assert.Equal(ModeInfo.ModeType.Free, ModeInfo.GetSington().NowModeInfo);
		Assert.Equal(1, Main.Sington().GetUserData().nowlevel);
	}

	[Fact]
	public void LevelAndScenePanelControl_ShowsHidesAndItsButtonSwapsToTheModePanel()
	{
		GameObject levelPanel = Panel("LevelSelect");
		LevelAndScenePanelControl control = levelPanel.AddComponent<LevelAndScenePanelControl>();
		// The control tweens through this array. Its Hide and Show each finish within the 0.5 s
		// the test waits.
		control.uitween = new[] { levelPanel.GetComponent<UITween>() };
		EngineHost.RunFrame();

		control.Hide();
		EngineHost.RunSeconds(0.5f);
		Assert.False(levelPanel.activeSelf);
		control.Show();
		EngineHost.RunSeconds(0.5f);
		Assert.True(levelPanel.activeSelf && control.isShow);

		WidgetManager manager = new GameObject("Widgets").AddComponent<WidgetManager>();
		Widget levelWidget = new GameObject("LevelWidget").AddComponent<Widget>();
		levelWidget.widgetName = WidgetName.LevelSelectPanel;
		Widget modeWidget = new GameObject("ModeWidget").AddComponent<Widget>();
		modeWidget.widgetName = WidgetName.ModeselectPanel;
		modeWidget.gameObject.SetActive(false);
		manager.widgets.AddRange(new[] { levelWidget, modeWidget });
		// The level-select widget is pushed, so ButtonClicked finds it as the current widget and
		// swaps to the mode-select widget.
		manager.Push(WidgetName.LevelSelectPanel, true, false, false, false);

		control.ButtonClicked();
		Assert.False(levelWidget.gameObject.activeSelf);
		Assert.True(modeWidget.gameObject.activeSelf);
		// After the swap the level panel is left at scale zero as well as its widget being hidden.
		Assert.Equal(Vector3.zero, levelPanel.transform.localScale);
	}

	[Fact]
	public void Coins_ShowsTheMoneyAndItsShopButtonChangesSceneAfterTwoSeconds()
	{
		// Money is set before Coins starts, so the first shown value is 250. The 300 shown within
		// half a second shows the text refreshes while running.
		Main.Sington().GetUserData().money = 250;
		Coins coins = new GameObject("Coins").AddComponent<Coins>();
		coins.text = new GameObject("Text").AddComponent<Text>();
		EngineHost.RunFrames(2);
		Assert.Equal("250", coins.text.text);
		Main.Sington().GetUserData().money = 300;
		EngineHost.RunSeconds(0.5f);
		Assert.Equal("300", coins.text.text);

		coins.OnShop();
		EngineHost.RunSeconds(1.5f);
		// No Scene() call was made, so the level name is still empty 1.5 s after OnShop. It
		// becomes "Shop" between 1.5 and 2.1 s.
		Assert.Equal("", Application.loadedLevelName);
		EngineHost.RunSeconds(0.6f);
		Assert.Equal("Shop", Application.loadedLevelName);
	}

	[Fact]
	public void CtrlChoose_ShowsTheSavedSchemeAndSavesANewChoice()
	{
		PlayerPrefs.SetInt("CtrlType", 2);
		CtrlChoose choose = new GameObject("CtrlChoose").AddComponent<CtrlChoose>();
		choose.yess = new[] { new GameObject("Yes1"), new GameObject("Yes2"), new GameObject("Yes3") };
		EngineHost.RunFrame();
		// A saved CtrlType of 2 shows the third mark, so the marks are indexed from zero. Choose1
		// then saves 0.
		Assert.Equal(new[] { false, false, true }, choose.yess.Select(y => y.activeSelf));

		choose.Choose1();
		Assert.Equal(0, PlayerPrefs.GetInt("CtrlType", -1));
		Assert.Equal(new[] { true, false, false }, choose.yess.Select(y => y.activeSelf));
	}

	[Fact]
	public void CheckExitGame_EscapeOpensOneExitDialogButNotInALoadingScene()
	{
		GameObject prefab = new GameObject("ExitDialog");
		// The prefab is registered under "ExitDialog". Open dialogs are counted by the name
		// "ExitGame", and the go != null check skips destroyed objects.
		EngineHost.RegisterResource("ExitDialog", prefab);
		Scene("Cover");
		CheckExitGame check = new GameObject("Exit").AddComponent<CheckExitGame>();
		check.exitGamePrefab = prefab;
		Func<int> dialogs = () => UnityEngine.Object.FindObjectsOfType<GameObject>().Count(go => go != null && go.name == "ExitGame");

		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.RunFrame();
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.RunFrame();
		// Two Escape presses in the Cover scene leave one dialog. In the Loading scene Escape
		// opens none.
		Assert.Equal(1, dialogs());


		Scene("Loading");
		check = new GameObject("Exit").AddComponent<CheckExitGame>();
		check.exitGamePrefab = prefab;
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.RunFrame();
		Assert.Equal(0, dialogs());
	}

	[Fact]
	public void SpecialOffer_GrantsCoinsAndDisappearsOnlyAfterAPaidPurchase()
	{
		Main.Sington().GetUserData().money = 10;
		SpecialOffer offer = new GameObject("Offer").AddComponent<SpecialOffer>();
		offer.key = "specialOffer";
		offer.AddCoin = 500;

		offer.ClickBuy();
		EngineHost.RunFrame();
		// Before the purchase completes, the money stays 10 and the offer object stays.
		Assert.Equal(10, Main.Sington().GetUserData().money);
		Assert.True(offer != null);

		SDKManager.Instance().CompletePurchaseForTest();
		EngineHost.RunFrame();
		Assert.Equal(510, Main.Sington().GetUserData().money);
		// After the purchase, 500 coins are added (10 + 500 = 510), and the offer destroys itself.
		// Unity's == reports a destroyed object as null.
		Assert.True(offer == null);
	}

	[Fact]
	public void RestorePurchaseAndTwitterButtons_AskTheSdkOnPointerUp()
	{
		RestorePurchaseButton hidden = new GameObject("Restore").AddComponent<RestorePurchaseButton>();
		RestorePurchaseButton shown = new GameObject("Restore2").AddComponent<RestorePurchaseButton>();
		shown.hideButtonOnAndroid = false;
		TwitterButton twitter = new GameObject("Twitter").AddComponent<TwitterButton>();
		EngineHost.RunFrame();
		// The button left with its default hideButtonOnAndroid hides itself under this harness.
		// The one set to false stays visible.
		Assert.False(hidden.gameObject.activeSelf);
		Assert.True(shown.gameObject.activeSelf);

		// An event with no EventSystem is enough. The buttons only print their SDK call, which Log
		// captures.
		PointerEventData click = new PointerEventData(null);
		Assert.Contains("RestoreTransactions", Log(() => shown.OnPointerUp(click)));
		Assert.Contains("OpenTwitter", Log(() => twitter.OnPointerUp(click)));
	}

	[Fact]
	public void MoreGameAnimation_ShowsTheNoPromotionStateAndNeverPlaysWithoutAList()
	{
		GameObject shake = Panel("melteviaShake");
		UITween.SetTweenHide("melteviaShake");
		MoreGameAnimation more = new GameObject("MoreGame").AddComponent<MoreGameAnimation>();
		more.hasObject = new GameObject("Has");
		more.noObject = new GameObject("No");
		more.noObject.SetActive(false);
		more.timeDuration = 0.1f;
		more.yoAnimation = new GameObject("Yo").AddComponent<UiAnimation>();
		more.yoAnimation.duration = 0.1f;

		// With no promotion list, one second of updates shows the no-promotion object, hides the
		// other, and never shows the shake panel.
		EngineHost.RunSeconds(1f);
		Assert.False(more.hasObject.activeSelf);
		Assert.True(more.noObject.activeSelf);
		Assert.False(shake.activeSelf);
	}

	[Fact]
	public void SDKDemoScene_MovesTheDotToAClickSwitchesScenesShowsTheTimeScaleAndCompletesALevel()
	{
		// count is static and survives between tests. It is reset so the first scene change logs
		// "Count:0".
		SDKDemoScene.count = 0;
		Scene("Cover");
		GameObject go = new GameObject("Demo");
		go.SetActive(false);
		SDKDemoScene demo = go.AddComponent<SDKDemoScene>();
		demo.coverSceneName = "Cover";
		demo.gameScenName = "ingame";
		demo.timeScaleText = new GameObject("Scale").AddComponent<Text>();
		demo.levelInputField = new GameObject("Level").AddComponent<InputField>();
		demo.levelInputField.text = "Level 3";
		demo.dot = new GameObject("Dot").AddComponent<RectTransform>();
		go.SetActive(true);

		// The demo's first frame logs its scene change. Nothing with PrintLargeMoreMessage is
		// printed.
		string log = Log(() => EngineHost.RunFrame());
		Assert.Contains("Change Scene Cover Count:0", log);
		Assert.DoesNotContain("PrintLargeMoreMessage", log);

		// A click sends the dot towards the mouse at speed; the mouse moving on without a click does not.
		EngineHost.MousePosition = new Vector3(100, 0, 0);
		EngineHost.PressMouseButton(0);
		EngineHost.RunSeconds(1f);
		// One second after the click the dot is near x = 30, so it moves about 30 units a second.
		// It keeps heading for x = 100 after the mouse moves away, reaching about 60 a second
		// later.
		Assert.InRange(demo.dot.position.x, 29f, 31f);
		EngineHost.MousePosition = new Vector3(-100, 0, 0);
		EngineHost.RunSeconds(1f);
		Assert.InRange(demo.dot.position.x, 59f, 61f);

		demo.SetTimeScaleFreeze();
		EngineHost.RunFrame();
		// Freezing the time scale shows "0" one frame later.
		Assert.Equal("0", demo.timeScaleText.text);

		log = Log(demo.TriggerComplete);
		// The level name comes from the input field's text, "Level 3".
		Assert.Contains("CompleteLevel Level 3", log);
		Assert.Contains("Show Winmenu Buttons", log);

		demo.LoadGameScene();
		EngineHost.RunFrame();
		Assert.Equal("ingame", Application.loadedLevelName);
		// Loading the game scene destroys the demo object, so it compares equal to null.
		Assert.True(demo == null);
	}

	SceneLoading BuildSceneLoading(bool withProgress)
	{
		// The scene names are added to the harness's list on every call, and the loader's list is
		// copied from it.
		EngineHost.SceneNames.AddRange(new[] { "Cover", "Garage", "ingame" });
		Scene("Garage");
		SceneLoading loading = new GameObject("SceneLoading").AddComponent<SceneLoading>();
		loading.sceneListPrefa = new SceneLoadingList();
		loading.sceneListPrefa.sceneList.AddRange(EngineHost.SceneNames);
		// One dropdown is wired to the loader. Tests pick scenes through its OnValueChanged index.
		loading.changeButton.Add(new GameObject("Dropdown").AddComponent<DropDownItem>());
		if (withProgress)
		{
			loading.loadingProcessInfoRoot = new GameObject("Progress").transform;
			loading.loadingPercentText = new GameObject("Percent").AddComponent<Text>();
			loading.loadingSprite = new GameObject("Bar").AddComponent<Image>();
			// Preset to 0.5 so the zero check in the progress test shows startup reset the bar.
			loading.loadingSprite.fillAmount = 0.5f;
		}
		EngineHost.RunFrame();
		return loading;
	}

	[Fact]
	public void SceneLoading_DropdownStartsOnTheCurrentSceneAndLoadsTheChosenOne()
	{
		SceneLoading loading = BuildSceneLoading(false);
		DropDownItem dropdown = loading.changeButton[0];
		// The dropdown opens on the current scene. Index 2 in the list is "ingame".
		Assert.Equal("Garage", dropdown.Value);

		dropdown.OnValueChanged(2);
		EngineHost.RunFrame();
		Assert.Equal("ingame", Application.loadedLevelName);

		loading = BuildSceneLoading(false);
		// An empty scene name ends in the Cover scene.
		loading.LoadScene("");
		EngineHost.RunFrame();
		Assert.Equal("Cover", Application.loadedLevelName);
	}

	[Fact]
	public void SceneLoading_AsyncLoadShowsProgressAndHoldsTheSceneForASecond()
	{
		SceneLoading loading = BuildSceneLoading(true);
		Assert.False(loading.loadingProcessInfoRoot.gameObject.activeSelf);
		Assert.Equal(0f, loading.loadingSprite.fillAmount);

		loading.changeButton[0].OnValueChanged(2);
		EngineHost.RunFrame();
		// One frame after the choice, progress reads 30.00% and the progress root is shown.
		Assert.Equal("30.00%", loading.loadingPercentText.text);
		Assert.True(loading.loadingProcessInfoRoot.gameObject.activeSelf);

		EngineHost.RunSeconds(0.8f);
		Assert.Equal("90.00%", loading.loadingPercentText.text);
		Assert.Equal(0.9f, loading.loadingSprite.fillAmount, 3);
		// At 90% the bar's fill is 0.9 and the old scene is still loaded. The new scene arrives
		// only after about another 0.4 s.
		Assert.Equal("Garage", Application.loadedLevelName);

		EngineHost.RunSeconds(0.4f);
		Assert.Equal("ingame", Application.loadedLevelName);
	}
}
