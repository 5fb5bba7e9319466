/*
 * Builds mission-mode scenes by hand, runs the engine host frame by frame, and checks the saved
 * car info, the clock, fuel and the state of the UI. The helpers stack on each other: Go and Add
 * create objects, Car adds the player's car and its game rule, UICtrl fills the in-game UI, Drive
 * adds the mission manager and both trailers on top of that, and Board adds the mission board on
 * top of Drive. Stop and StopIn register a stop point with its park area in a manager, and Park
 * drives the park cube into it. Singletons such as CarInfo, TimeSystem and ModeInfo carry state
 * between objects, so several tests destroy them or reload the scene to check what is read back
 * from saved preferences.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Mission mode: the mission board, the saved drive, fuel, mission entries, the in-game clock, the saved car state, parking and stop
/// points, riding and the in-game UI, built as the ingame scene holds them.
/// </summary>
public class MissionTests : EngineTest
{
	/// <summary>The chosen mode outlives a test; each starts outside mission mode.</summary>
	public MissionTests() { ModeInfo.GetSington().NowModeInfo = ModeInfo.ModeType.Career; }

	/// <summary>Stands in for the listeners of the posted notifications.</summary>
	class Listener : MonoBehaviour
	{
		/// <summary>
		/// Notification names in the order they arrived; ride entries also carry the name of the
		/// component passed under the RideCar key.
		/// </summary>
		public List<string> got = new List<string>();
		void OnBuyOil() { got.Add("OnBuyOil"); }
		/// <summary>
		/// Casts the RideCar entry to Component, so a payload without that key would throw here;
		/// the ride test expects the trigger's own name, Driver.
		/// </summary>
		void RideCar(Hashtable h) { got.Add("Ride " + ((Component)h["RideCar"]).name); }
		void UnRideCar(Hashtable h) { got.Add("UnRide " + ((Component)h["RideCar"]).name); }
	}

	/// <summary>
	/// SetParent keeps the world position, so a new object stays at the origin until a test moves
	/// it.
	/// </summary>
	static GameObject Go(string name, Component parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		return go;
	}

	/// <summary>
	/// Each component gets its own new object, named after its role or field, and the by-name
	/// lookups and tweens depend on that name.
	/// </summary>
	static T Add<T>(string name, Component parent = null) where T : Component { return Go(name, parent).AddComponent<T>(); }

	static GameObject Find(string name)
	{
		// FindObjectsOfType skips inactive objects, so hidden or destroyed objects give null,
		// which tests use to check that clones were removed. With duplicate names, the first
		// object found wins.
		return Object.FindObjectsOfType<GameObject>().FirstOrDefault(go => go.name == name);
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		// The 0.01 tolerance absorbs float error, such as an angle of 90 read back as 89.99999.
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
	}

	static Listener Listen(params string[] names)
	{
		// Each call makes a new Listener object and registers it under each name, so the center
		// calls the method of that name.
		Listener l = Add<Listener>("Listener");
		foreach (string n in names) NotificationCenter.DefaultCenter.AddObserver(l, n);
		return l;
	}

	/// <summary>The player's car under the level rule.</summary>
	static VehicleController Car(Vector3 at)
	{
		// Every call also creates a game rule that holds this car as userCar, which other code
		// reaches through CarParkGameRule.single.
		VehicleController car = Add<VehicleController>("Car");
		car.gameObject.AddComponent<Rigidbody>();
		car.transform.position = at;
		Add<CarParkGameRule>("GameRule").userCar = car;
		return car;
	}

	/// <summary>Gives each unset Text, Image and GameObject field of c a child of its name (a GameObject
	/// as a tween panel, so the static UITween calls reach it by that name).</summary>
	static void Fill(Component c)
	{
		// GetFields with no flags returns only public fields, so private fields are never filled.
		foreach (var f in c.GetType().GetFields())
		{
			// Fields that are already set keep their values, which lets Entry assign timeHide and
			// skillPrefab before filling.
			if (f.GetValue(c) != null) continue;
			if (f.FieldType == typeof(Text)) f.SetValue(c, Add<Text>(f.Name, c));
			if (f.FieldType == typeof(Image)) f.SetValue(c, Add<Image>(f.Name, c));
			// The checks are separate, but the field types exclude each other, so each field gets
			// at most one child.
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, Add<UITween>(f.Name, c).gameObject);
		}
	}

	/// <summary>A mission entry: the board's inactive template, or its current-mission entry.</summary>
	static MissionItem Entry(Component parent, bool isShowItem = false)
	{
		GameObject go = Go(isShowItem ? "Current" : "Template", parent);
		// The object stays inactive while it is built, so MissionItem's start-up code runs only
		// once every field is assigned. The template never activates.
		go.SetActive(false);
		go.AddComponent<Image>();
		go.AddComponent<Button>();
		MissionItem item = go.AddComponent<MissionItem>();
		item.isShowItem = isShowItem;
		item.selectedBg = Resources.Load<Sprite>("Bg/selected");
		item.unselectedBg = Resources.Load<Sprite>("Bg/unselected");
		// The test expects this child to show for a mission with a time limit and to hide for one
		// without.
		item.timeHide = new[] { Go("TimeLabel", item) };
		// The skill row sits under a Skills child and becomes skillPrefab; it is filled first so
		// that it has its own texts and lack image.
		MissionSkillInfo row = Add<MissionSkillInfo>("SkillRow", Go("Skills", item).transform);
		Fill(row);
		item.skillPrefab = row.gameObject;
		// Runs after skillPrefab and timeHide are set, so only the remaining public Text, Image
		// and GameObject fields get children.
		Fill(item);
		go.SetActive(isShowItem);
		return item;
	}

	/// <summary>The ingame scene in mission mode: the in-game UI, the car, and the mission manager with
	/// the trailers "1" and "2" (2.5 fuel a metre).</summary>
	static CarParkUICtrl Drive()
	{
		// The mode is set before UICtrl so the UI starts up in mission mode.
		ModeInfo.GetSington().NowModeInfo = ModeInfo.ModeType.Mission;
		CarParkUICtrl ui = UICtrl();
		MissionManager missions = Add<MissionManager>("MissionManager");
		missions.loader = Add<TrailerLoader>("Loader");
		// The trailer names are what a mission's trailer resolves to. mission1 hitches "1" and
		// mission2 hitches "2", as the accept and fuel-cost tests check.
		missions.loader.itemLoaders = new[] { Add<TrailerItem>("1"), Add<TrailerItem>("2") };
		// Only trailer "2" costs fuel, 2.5 per metre; trailer "1" keeps the default 0.
		missions.loader.itemLoaders[1].oilCost = 2.5f;
		return ui;
	}

	/// <summary>The mission board in that scene: Accept, the watch-ad group, the map with both points,
	/// the entry template and the current-mission entry.</summary>
	static MissionUIManager Board()
	{
		// Every call runs Drive again, so each board comes with a fresh UI, car, game rule and
		// mission manager, including after a scene reload.
		Drive();
		MissionUIManager ui = Add<MissionUIManager>("MissionUI");
		ui.acceptButton = Add<Button>("Accept");
		ui.watchAdGroup = Go("WatchAd");
		ui.map = Add<RectTransform>("Map");
		// The map scrolls to the negated local position of the selected mission's point. For
		// example, point2 at (200, 50) puts the map at (-200, -50).
		ui.mapPoints = new[] { Add<RectTransform>("point1", ui.map), Add<RectTransform>("point2", ui.map) };
		ui.mapPoints[0].localPosition = new Vector3(100, 50, 0);
		ui.mapPoints[1].localPosition = new Vector3(200, 50, 0);
		// The template sits under List, and the built entries become its siblings, which is where
		// the first test looks for them.
		ui.itemTemplate = Entry(Go("List").transform);
		// The current-mission entry shows this root tween by name, and the accept test checks that
		// it is active.
		new GameObject("NoSkill").AddComponent<UITween>();
		ui.showItem = Entry(ui, true);
		// Two frames let the board's start-up and list building run before anything reads it.
		EngineHost.RunFrames(2);
		return ui;
	}

	[Fact]
	public void MissionUIManager_ListsTheDataFileMissionsAndSelectingOneUpdatesTheBoard()
	{
		MissionUIManager ui = Board();
		// GetComponentsInChildren skips the inactive template, so only the built entries are
		// counted.
		MissionItem[] list = ui.itemTemplate.transform.parent.GetComponentsInChildren<MissionItem>();
		// The board picks the data file's missions and saves their keys, comma-joined, in
		// MissionItems.
		Assert.Equal("mission1,mission2", CarInfo.GetSingle().MissionItems);
		Assert.Equal(2, list.Length);
		// The entries follow the order of MissionItems: mission1 is Steel Delivery, mission2 is
		// Container Run.
		MissionItem steel = list[0], container = list[1];
		Assert.Same(steel, ui.missionItemSelected); // the first entry starts selected
		Assert.True(ui.acceptButton.enabled);

		// Fields in order: name, point name, logo sprite taken from point2, reward, and "0h" for a
		// mission without a time limit.
		Assert.Equal("Container Run|Harbour Depot|point2|1200|0h", string.Join("|", container.missionName.text,
			container.pointName.text, container.pointLogo.sprite.name, container.rewardPrice.text, container.timeLimit.text));
		Assert.True(steel.timeHide[0].activeSelf);
		Assert.False(container.timeHide[0].activeSelf); // mission2 has no time limit
		MissionSkillInfo[] rows = container.GetComponentsInChildren<MissionSkillInfo>();
		Assert.Equal(new[] { "skill1 Driving Lv.2", "skill2 Economy Lv.1" },
			rows.Select(r => r.name + " " + r.skillName.text + " " + r.levelText.text));
		// Container Run needs Driving 2 and Economy 1 against the player's 1 and 0, so both rows
		// show the lack image.
		Assert.All(rows, r => Assert.True(r.lackImage.activeSelf)); // Driving is level 1, Economy 0

		// The mission the player lacks the skills for cannot be accepted: the watch-ad group shows.
		Assert.True(container.cantAcceptImage.activeSelf);
		container.GetComponent<Button>().onClick.Invoke();
		Assert.Same(container, ui.missionItemSelected);
		Assert.Same(container.itemData, MissionManager.single.nowMission);
		Assert.False(ui.acceptButton.enabled);
		Assert.True(ui.watchAdGroup.activeSelf);
		Assert.Same(container.selectedBg, container.GetComponent<Image>().sprite);
		// point2 is at (200, 50), so the map moves to (-200, -50).
		Assert.Equal(new Vector3(-200, -50, 0), ui.map.localPosition);

		// mission1 needs Driving 1, which the player has.
		Assert.False(steel.cantAcceptImage.activeSelf);
		steel.GetComponent<Button>().onClick.Invoke();
		Assert.True(ui.acceptButton.enabled);
		// The two flags are ORed, so both must be false.
		Assert.False(ui.watchAdGroup.activeSelf || container.selectImage.gameObject.activeSelf);
		Assert.Equal(new Vector3(-100, -50, 0), ui.map.localPosition);

		// The picked missions stay until a refresh is due.
		CarInfo.GetSingle().MissionItems = "mission2";
		// Loading the level clears the scene objects; one frame lets the load finish before the
		// board is rebuilt.
		Application.LoadLevel("ingame");
		EngineHost.RunFrame();
		Assert.Equal("Container Run", Board().missionItemSelected.missionName.text);

		// The last pick was last December: a refresh is due.
		PlayerPrefs.SetString("lastFreashTime", (new System.DateTime(System.DateTime.Now.Year - 1, 12, 30) - System.DateTime.MinValue).TotalSeconds.ToString());
		Application.LoadLevel("ingame");
		EngineHost.RunFrame();
		Board();
		Assert.Equal("mission1,mission2", CarInfo.GetSingle().MissionItems);
	}

	[Fact]
	public void MissionUIManager_AcceptSavesTheMissionShowsItsTimeLeftAndHitchesItsTrailer()
	{
		MissionUIManager ui = Board();
		ui.acceptButton.onClick.Invoke(); // Steel Delivery, selected first
		CarInfo info = CarInfo.GetSingle();
		// Accepting saves the mission, its source point point1 and the hitched-loader flag.
		Assert.Equal("True mission1 point1 True", string.Join(" ", info.IsHaveMission, info.NowMissionKey, info.NowSourcePointKey, info.IsHaveLoader));
		Assert.Equal("1", MissionManager.single.trailer.name);
		// One second lets the current-mission entry refresh; it shows mission1's limit as
		// hours:minutes.
		EngineHost.RunSeconds(1f);
		MissionItem current = ui.showItem;
		Assert.Equal("Steel Delivery 02:00", current.missionName.text + " " + current.timeRemain.text);
		Assert.True(current.needskillText.activeSelf && Find("NoSkill").activeSelf);
		// Clicking it leaves the selection on the board's own entry, because isShowItem is set.
		current.GetComponent<Button>().onClick.Invoke(); // the current-mission entry is not selectable
		Assert.NotSame(current, ui.missionItemSelected);
	}

	/// <summary>Saves the mission with its trailer as accepted, as the Accept button does.</summary>
	static CarInfo Accepted(string key)
	{
		CarInfo info = CarInfo.GetSingle();
		// The chained assignment sets both flags to true; the source point is left unset.
		info.IsHaveMission = info.IsHaveLoader = true;
		info.NowMissionKey = key;
		return info;
	}

	[Fact]
	public void MissionManager_DrivingWithTheTrailerUsesFuelExceptAtTheGasStationUntilTheTankIsEmpty()
	{
		// Saved before Drive, so the new manager finds the accepted mission2 at start-up and
		// hitches trailer "2" at 2.5 per metre.
		Accepted("mission2");
		Drive();
		// Only a usable car responds to the vertical axis.
		CarParkGameRule.single.userCar.isCanUse = true;
		EngineHost.SetAxis("Vertical", 1);
		EngineHost.RunSeconds(1f); // 10 metres at 2.5 a metre
		// A full tank of 100 less the 25 used leaves about 75.
		Assert.InRange(Main.Sington().GetUserData().gameOil, 74f, 76f);

		// At the gas station no fuel is used; leaving it, driving uses fuel again.
		SavePoint station = StopIn(MissionManager.single, SavePoint.StopItemType.oilstation);
		Park(station);
		EngineHost.RunSeconds(1f);
		Assert.InRange(Main.Sington().GetUserData().gameOil, 74f, 76f);
		// Park created the ParkCube collider; it is found by name to leave with the same collider.
		station.SendMessage("OnTriggerExit", Find("ParkCube").GetComponent<Collider>());
		EngineHost.RunSeconds(1f);
		// Another 10 metres uses another 25 fuel, leaving about 50.
		Assert.InRange(Main.Sington().GetUserData().gameOil, 49f, 51f);
		EngineHost.RunSeconds(3f);
		// Three more seconds would use 75, but the fuel stops at 0 instead of going negative.
		Assert.Equal(0f, Main.Sington().GetUserData().gameOil);
		Assert.False(OilAdder.GetSington().OilIsEnough());
	}

	[Fact]
	public void MissionManager_AfterReloadingTheCarAndTrailerStandWhereSavedAndTheMaskFades()
	{
		CarInfo info = Accepted("mission1");
		// A two-hour limit, set before the reload, is expected to read back as 02:00 afterwards.
		TimeSystem.GetSingle().SetTargetTime(2);
		info.CarPosition = new Vector3(1, 0, 2);
		info.CarAngle = new Vector3(0, 90, 0);
		info.TrailerPosition = new Vector3(-4, 0, 2);
		info.TrailerAngle = new Vector3(0, 80, 0);
		Application.LoadLevel("ingame");
		EngineHost.RunFrame();
		// Drive rebuilds the scene after the reload; the next frame lets the manager place the car
		// and the hitched trailer from CarInfo.
		CarParkUICtrl ui = Drive();
		EngineHost.RunFrame();
		Transform car = CarParkGameRule.single.userCar.transform, trailer = MissionManager.single.trailer;
		Near(new Vector3(1, 0, 2), car.position);
		Near(new Vector3(0, 90, 0), car.eulerAngles);
		Assert.Equal("1", trailer.name);
		Near(new Vector3(-4, 0, 2), trailer.position);
		Near(new Vector3(0, 80, 0), trailer.eulerAngles);
		Assert.Equal("mission1 02:00", MissionManager.single.nowMission.Key + " " + TimeSystem.GetSingle().GetLimitTime());
		// The mask starts shown in mission mode and is gone about two seconds later.
		Assert.True(ui.blackmask.activeSelf);
		EngineHost.RunSeconds(2.1f);
		Assert.False(ui.blackmask.activeSelf);
	}

	[Fact]
	public void TimeSystem_RunsOnlyInMissionModeInTheIngameSceneAndSavesItself()
	{
		ModeInfo.GetSington().NowModeInfo = ModeInfo.ModeType.Mission;
		Scene("ingame");
		TimeSystem clock = TimeSystem.GetSingle();
		Assert.Equal("09:00", clock.GetTodayTime()); // a new game starts at 9 in the morning
		EngineHost.RunSeconds(10f);
		Assert.Equal("09:10", clock.GetTodayTime()); // one game minute a second
		double saved = clock.nowTime;
		// The clock saves nowTime under Lastime as its double printed as a string.
		Assert.Equal(saved.ToString(), PlayerPrefs.GetString("Lastime"));

		Scene("Garage");
		clock = TimeSystem.GetSingle(); // the clock went with the scene and reads the saved time back
		EngineHost.RunSeconds(2f);
		Assert.Equal(saved, clock.nowTime); // and stands still outside the ingame scene
	}

	[Fact]
	public void TimeSystem_DayWeekTimeOfDayLightAndLimitRules()
	{
		TimeSystem clock = TimeSystem.GetSingle();
		// 86399 seconds is the last second of day 1. Days count from 1, and the seconds are
		// dropped, so the display reads 23:59.
		clock.nowTime = 86399;
		Assert.Equal("1 23:59", clock.GetNowDay() + " " + clock.GetTodayTime());
		clock.nowTime = 86400;
		Assert.Equal("2 00:00", clock.GetNowDay() + " " + clock.GetTodayTime());
		// GetWeek wraps every 7 days, so day 8 is a Monday like day 1.
		Assert.Equal("Monday Sunday Monday", string.Join(" ", clock.GetWeek(1), clock.GetWeek(7), clock.GetWeek(8)));
		clock.nowTime = 6 * 86400 + 20 * 3600; // day 7, 20:00
		// Day 7 at 20:00 plus 4 hours reaches 24:00, which is day 8, a Monday. Plus 3 hours gives
		// 23:00, still Sunday.
		Assert.Equal(8, clock.GetTargetDayAddHourses(4));
		Assert.Equal("Sunday Monday", clock.GetTargetWeekAddHourses(3) + " " + clock.GetTargetWeekAddHourses(4));

		// Day from 6:00 to 18:00; the lights are off from 1:30 to 20:00.
		var cases = new[] { (5.9, false, true), (6.0, true, true), (18.0, true, true), (18.1, false, true),
			(20.0, false, true), (20.1, false, false), (1.4, false, false), (1.5, false, true) };
		foreach (var (hour, day, lightsOff) in cases)
		{
			// Day 4 is arbitrary; only the time of day decides these flags.
			clock.nowTime = 3 * 86400 + hour * 3600;
			Assert.True(day == clock.IsDay && lightsOff == clock.IsCloseLight, "at " + hour);
		}

		clock.nowTime = 36000;
		// From 10:00, a two-hour limit ends at 43200 seconds, the value recovered below.
		clock.SetTargetTime(2);
		Assert.Equal("02:00", clock.GetLimitTime());
		// 5400 seconds is 90 minutes, leaving 30 minutes.
		clock.nowTime += 5400;
		Assert.Equal("00:30", clock.GetLimitTime());
		Assert.False(clock.MissionIsPass);
		// 1801 more seconds puts the clock one second past the limit.
		clock.nowTime += 1801;
		Assert.Equal("00:00", clock.GetLimitTime()); // past the limit shows zero, not a negative time
		Assert.True(clock.MissionIsPass);
		// Destroying the clock makes GetSingle create a new one; the recovered target proves the
		// limit was saved, not just held in memory.
		Object.Destroy(clock.gameObject);
		EngineHost.RunFrame();
		TimeSystem.GetSingle().RecovyMissionTimeLimit();
		Assert.Equal(43200d, TimeSystem.GetSingle().missionTargetTime);
	}

	[Fact]
	public void CarInfo_SavesAndRestoresTheCarAndOnlyAHitchedTrailer()
	{
		VehicleController car = Car(new Vector3(1, 2, 3));
		car.transform.eulerAngles = new Vector3(0, 90, 0);
		MissionManager missions = Add<MissionManager>("MissionManager");
		missions.trailer = Go("Trailer").transform;
		missions.trailer.position = new Vector3(4, 5, 6);
		missions.trailer.eulerAngles = new Vector3(0, 45, 0);
		// A fresh CarInfo has nothing saved.
		Assert.False(CarInfo.GetSingle().CarHasSaved);
		missions.SaveCarPosition();
		missions.SaveTrailerPosition(); // no trailer hitched: nothing saved
		Assert.Equal(Vector3.zero, CarInfo.GetSingle().TrailerPosition);
		// Only once the loader flag is set does SaveTrailerPosition store the trailer.
		CarInfo.GetSingle().IsHaveLoader = true;
		missions.SaveTrailerPosition();

		// A new CarInfo, made after the old one is destroyed, has to read everything back from
		// saved state.
		Object.Destroy(CarInfo.single.gameObject);
		EngineHost.RunFrame();
		CarInfo info = CarInfo.GetSingle();
		Assert.True(info.CarHasSaved && info.IsHaveLoader);
		Near(new Vector3(1, 2, 3), info.CarPosition);
		Near(new Vector3(0, 90, 0), info.CarAngle);
		Near(new Vector3(4, 5, 6), info.TrailerPosition);
		Near(new Vector3(0, 45, 0), info.TrailerAngle);
	}

	/// <summary>A stop point with its park area, in a scene with the car and the mission manager.</summary>
	static SavePoint Stop(SavePoint.StopItemType type, float hours = 0)
	{
		// The park test expects this position, (3, 0, 4), to be saved on parking.
		Car(new Vector3(3, 0, 4));
		MissionManager missions = Add<MissionManager>("MissionManager");
		missions.loader = Add<TrailerLoader>("Loader");
		return StopIn(missions, type, hours);
	}

	/// <summary>A stop point with its park area, added to the scene's mission manager.</summary>
	static SavePoint StopIn(MissionManager missions, SavePoint.StopItemType type, float hours = 0)
	{
		// unrealtime is the stop's game time in seconds, for example 2 hours becomes 7200; the
		// dialog and load bar show it in hours.
		missions.loader.pointloader.Add(new SavePoint.PointnfoClass
		{
			itemType = type, itemSprite = Resources.Load<Sprite>("Icon/bg"), time = 1, unrealtime = hours * 3600
		});
		ParkArea area = Add<ParkArea>("ParkArea");
		// The Center trigger is the child that receives the park messages.
		area.center = Add<ParkTriger>("Center", area);
		missions.saveparkList.Add(area);
		SavePoint stop = Add<SavePoint>(type.ToString());
		stop.parckAre = area;
		stop.thisItemType = type;
		// One frame lets the stop point start up before it is used.
		EngineHost.RunFrame();
		return stop;
	}

	static void Park(SavePoint stop)
	{
		// Calls OnTriggerEnter directly with a new collider named ParkCube, so each Park adds
		// another ParkCube object.
		stop.parckAre.center.SendMessage("OnTriggerEnter", Add<Collider>("ParkCube"));
		EngineHost.RunFrame();
	}

	[Fact]
	public void ParkTriger_CountsOnlyTheParkCubeAndTheGasStationActsOncePerStop()
	{
		Listener shop = Listen("OnBuyOil");
		SavePoint stop = Stop(SavePoint.StopItemType.oilstation);
		ParkArea area = stop.parckAre;
		// A collider with any other name, such as Wheel, leaves the hit count at 0.
		area.center.SendMessage("OnTriggerEnter", Add<Collider>("Wheel"));
		EngineHost.RunFrame();
		Assert.Equal(0, area.center.hitCount);
		Assert.True(area.gameObject.activeSelf);

		Collider cube = Add<Collider>("ParkCube");
		area.center.SendMessage("OnTriggerEnter", cube);
		// The target is recorded at once on entry, but the success handling waits for the next
		// frame.
		Assert.Same(cube.transform, area.center.target);
		EngineHost.RunFrame();
		Assert.True(area.succeed && !area.gameObject.activeSelf && CarInfo.GetSingle().PreIsSave);
		Near(new Vector3(3, 0, 4), CarInfo.GetSingle().CarPosition);
		Assert.True(OilAdder.GetSington().isInGasStation && !OilAdder.GetSington().decreaseOil);
		// Three frames pass, yet OnBuyOil arrives only once for this stop.
		EngineHost.RunFrames(3);
		Assert.Equal(new[] { "OnBuyOil" }, shop.got);

		// A non-cube collider leaving does not reopen the area.
		stop.SendMessage("OnTriggerExit", Add<Collider>("Wheel"));
		Assert.False(area.gameObject.activeSelf);
		stop.SendMessage("OnTriggerExit", cube);
		Assert.True(area.gameObject.activeSelf && stop.isActive);
		// Once the cube leaves, the counters and success reset and fuel use resumes.
		Assert.Equal("0 False 0 False True", string.Join(" ", area.center.hitCount, area.succeed, area.time, OilAdder.GetSington().isInGasStation, OilAdder.GetSington().decreaseOil));
	}

	[Fact]
	public void SavePoint_MotelAsksForTheTimeThenTheLoadBarMovesTheClockOn()
	{
		GameObject bar = new GameObject("motel");
		// The load bar prefab is registered at the motel's path, so the shown bar is named
		// motel(Clone).
		EngineHost.RegisterResource("Icon/Loadbar/motel", bar);
		ParkInfo barInfo = bar.AddComponent<ParkInfo>();
		barInfo.barBg = Add<Image>("Bg", barInfo);
		barInfo.fillBar = Add<Image>("Fill", barInfo);
		barInfo.timeText = Add<Text>("Time", barInfo);
		SavePoint stop = Stop(SavePoint.StopItemType.motel, 2);
		Park(stop);
		// The game is paused while the dialog asks for the stop's time.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("需要游戏内2个小时", InfoWindowsCtrl.sington.info.text);

		InfoWindowsCtrl.sington.okButton.onClick.Invoke();
		EngineHost.RunFrame();
		Assert.Equal(1, Time.timeScale);
		ParkInfo shown = Find("motel(Clone)").GetComponent<ParkInfo>();
		// "2h" comes from the 7200 seconds, and the background is the point's itemSprite named bg.
		Assert.Equal("2h bg", shown.timeText.text + " " + shown.barBg.sprite.name);
		EngineHost.RunSeconds(0.5f);
		// The bar fills over about one second, while the clock holds at 09:00 until the bar
		// finishes and then jumps by two hours.
		Assert.InRange(shown.fillBar.fillAmount, 0.4f, 0.6f);
		Assert.Equal("09:00", TimeSystem.GetSingle().GetTodayTime());
		EngineHost.RunSeconds(0.6f);
		Assert.Null(Find("motel(Clone)"));
		Assert.Equal("11:00", TimeSystem.GetSingle().GetTodayTime());

		// A stop with no time set up: the dialog asks for 0 hours and Close only resumes the game.
		stop.SendMessage("OnTriggerExit", Add<Collider>("ParkCube"));
		// No point info is registered for restaurant, so the dialog asks for 0 hours.
		stop.thisItemType = SavePoint.StopItemType.restaurant;
		Park(stop);
		Assert.Equal("需要游戏内0个小时", InfoWindowsCtrl.sington.info.text);
		InfoWindowsCtrl.sington.cancelButton.onClick.Invoke();
		EngineHost.RunFrame();
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("restaurant(Clone)"));
	}

	[Fact]
	public void SavePoint_CinemaMovesTheClockOnlyAfterTheAdAndTheBarOpensTheSpin()
	{
		SavePoint stop = Stop(SavePoint.StopItemType.cinema, 1);
		Park(stop);
		// Parking at the cinema saves the car before any ad plays.
		Assert.True(CarInfo.GetSingle().CarHasSaved);
		Assert.Equal("09:00", TimeSystem.GetSingle().GetTodayTime()); // no ad is ready
		// The clock moves on by the stop's one hour only when a reward ad completes.
		SDKManager.Instance().CompleteRewardAdForTest();
		Assert.Equal("10:00", TimeSystem.GetSingle().GetTodayTime());

		// The bar stop opens this registered prefab, shown as Spin(Clone).
		EngineHost.RegisterResource("UIPrefab/Spin", new GameObject("Spin"));
		stop.SendMessage("OnTriggerExit", Add<Collider>("ParkCube"));
		stop.thisItemType = SavePoint.StopItemType.bar;
		Park(stop);
		Assert.NotNull(Find("Spin(Clone)"));
	}

	[Fact]
	public void TrailerLoader_FuelCostAndTrailerLookFollowTheCurrentMission()
	{
		Main.Sington();
		MissionManager missions = Add<MissionManager>("MissionManager");
		// The mission data is looked up by its key; the cost follows whichever mission is current
		// when it is read.
		missions.nowMission = "mission2".TryGetCustom<GDEMissionItemData>();
		TrailerItem flatbed = Add<TrailerItem>("1");
		flatbed.oilCost = 1.5f;
		// The flatbed's look comes from its object group and the tanker's from its textures, so
		// each leaves the other list empty.
		flatbed.textures = new Texture[0];
		flatbed.group = new[] { Go("A"), Go("B"), Go("C") };
		TrailerItem tanker = Add<TrailerItem>("2");
		tanker.oilCost = 2.5f;
		tanker.group = new GameObject[0];
		tanker.textures = new[] { Resources.Load<Texture>("Trailer/red"), Resources.Load<Texture>("Trailer/blue") };
		tanker.trailBody = new Material();
		TrailerLoader loader = Add<TrailerLoader>("Loader");
		loader.itemLoaders = new[] { flatbed, tanker };

		// With no loader hitched the cost is 0, whatever the mission.
		Assert.Equal(0, loader.GetTrailOilCost()); // no trailer hitched
		CarInfo.GetSingle().IsHaveLoader = true;
		Assert.Equal(2.5f, loader.GetTrailOilCost());
		missions.nowMission = "mission1".TryGetCustom<GDEMissionItemData>();
		Assert.Equal(1.5f, loader.GetTrailOilCost());

		// For a trailer with groups, key "2" leaves only B, the second group, active. For one with
		// textures, "blue" sets the blue texture as the body's _MainTex.
		flatbed.SetMaterail("2");
		Assert.Equal(new[] { false, true, false }, flatbed.group.Select(g => g.activeSelf));
		tanker.SetMaterail("blue");
		Assert.Same(tanker.textures[1], tanker.trailBody.GetTexture("_MainTex"));
	}

	[Fact]
	public void RideTriger_VGetsInAndDrivesCGetsOutEvenWithoutAController()
	{
		DarkTonic.MasterAudio.MasterAudio audio = Add<DarkTonic.MasterAudio.MasterAudio>("MasterAudio");
		// The ride sound is expected to play from this child named Ride under MasterAudio.
		AudioSource rideSound = Add<AudioSource>("Ride", audio);
		VehicleController car = Car(Vector3.zero);
		RideTriger driver = Add<RideTriger>("Driver");
		driver.car = car.gameObject;
		VehicleController parked = Add<VehicleController>("Parked");
		RideTriger away = Add<RideTriger>("Away");
		away.car = parked.gameObject;
		Listener hud = Listen("RideCar", "UnRideCar");
		EngineHost.RunFrame();

		// Only the trigger the player stands in rides its car.
		driver.SendMessage("OnTriggerEnter", Add<Collider>("Player"));
		EngineHost.PressKey(KeyCode.V);
		EngineHost.RunFrame();
		Assert.True(rideSound.isPlaying);
		// The ride happens after a fade of about one second.
		Assert.False(CarParkGameRule.single.isInCar); // the screen fades first
		EngineHost.RunSeconds(1.1f);
		Assert.True(CarParkGameRule.single.isInCar);
		Assert.False(parked.isCanUse);
		Object.Destroy(away.gameObject);
		EngineHost.SetAxis("Vertical", 1);
		EngineHost.RunSeconds(1f);
		// At full axis the car covers about 10 metres in a second.
		Assert.InRange(car.transform.position.z, 9f, 11f);

		// Getting out with C takes about a second; after that the car no longer moves under the
		// axis.
		EngineHost.PressKey(KeyCode.C);
		EngineHost.RunSeconds(1.2f);
		Assert.False(car.isCanUse);
		float z = car.transform.position.z;
		EngineHost.RunSeconds(0.5f);
		Assert.Equal(z, car.transform.position.z);

		// Destroys only the VehicleController component and keeps the object, yet a second C still
		// posts UnRideCar.
		Object.Destroy(car);
		EngineHost.PressKey(KeyCode.C);
		EngineHost.RunSeconds(1.2f);
		// Each notification carries the trigger itself, so all three entries name Driver.
		Assert.Equal(new[] { "Ride Driver", "UnRide Driver", "UnRide Driver" }, hud.got);
	}

	[Fact]
	public void RoadPoint_AnUnlinkedPointTakesOverAnotherThenAllAreRemoved()
	{
		RoadPoint[] p = new[] { "A", "B", "C", "D", "E" }.Select(n => Add<RoadPoint>(n)).ToArray();
		Collider[] c = p.Select(r => r.gameObject.AddComponent<Collider>()).ToArray();
		p[1].next = p[2];
		p[3].next = p[4];
		// A has no next, so touching B makes A take B's next, C. Touching D afterwards changes
		// nothing because A is already linked.
		p[0].SendMessage("OnTriggerEnter", c[1]);
		p[0].SendMessage("OnTriggerEnter", c[3]); // A is linked now
		Assert.Same(p[2], p[0].next);
		EngineHost.RunFrame();
		// Unity's overloaded == treats destroyed objects as null; after one frame all five points
		// are gone.
		Assert.All(p, r => Assert.True(r == null));
	}

	[Fact]
	public void Replace_PutsTheReplacementInItsPlace()
	{
		GameObject tree = new GameObject("Tree");
		EngineHost.RegisterResource("Props/Tree", tree);
		Transform street = Go("Street").transform;
		GameObject spot = Go("Spot", street);
		// The spot stays inactive until replaceObj is set, so Replace starts with the replacement
		// already assigned.
		spot.SetActive(false);
		spot.transform.position = new Vector3(1, 2, 3);
		spot.transform.eulerAngles = new Vector3(0, 90, 0);
		spot.AddComponent<Replace>().replaceObj = tree;
		spot.SetActive(true);
		EngineHost.RunFrame();
		// Only the clone remains under Street, at the spot's position and rotation; the spot
		// itself is no longer a child.
		Assert.Equal("1 Tree(Clone)", street.childCount + " " + street.GetChild(0).name);
		Near(new Vector3(1, 2, 3), street.GetChild(0).position);
		Near(new Vector3(0, 90, 0), street.GetChild(0).eulerAngles);
	}

	[Fact]
	public void DancePeople_DancesThenWalksThePathAndDisappears()
	{
		DancePeople dancer = Add<DancePeople>("Dancer");
		Animator anim = dancer.gameObject.AddComponent<Animator>();
		dancer.transform.position = new Vector3(-1, 1, 0);
		EngineHost.RunFrame();
		Assert.Equal("dance", anim.CurrentStateName);

		Transform[] path = { Go("P0").transform, Go("P1").transform };
		path[1].position = new Vector3(0, 0, 2);
		// The dancer moves to P0 at the origin but keeps its height, ending at (0, 1, 0).
		dancer.WalkToTarget(path);
		Assert.Equal("IdleWalk", anim.CurrentStateName);
		Near(new Vector3(0, 1, 0), dancer.transform.position);
		EngineHost.RunSeconds(1f);
		// On its way to P1 it switches to an uphill walk and rises above a height of 1.2.
		Assert.Equal("UphillWalk", anim.CurrentStateName);
		Assert.True(dancer.transform.position.y > 1.2f);
		EngineHost.RunSeconds(2f);
		// After the path ends, the dancer's object is deactivated.
		Assert.False(dancer.gameObject.activeSelf);
	}

	/// <summary>The in-game UI with every text and panel it fills.</summary>
	static CarParkUICtrl UICtrl()
	{
		Main.Sington();
		Car(Vector3.zero);
		GameObject go = new GameObject("UI");
		// The UI object stays inactive until its fields are filled and wired, so its start-up code
		// sees them set.
		go.SetActive(false);
		CarParkUICtrl ui = go.AddComponent<CarParkUICtrl>();
		Fill(ui);
		// The panels are renamed so that tweens and lookups reach them by these names.
		ui.pause.name = "Pause"; ui.fail.name = "Fail"; ui.result.name = "Result";
		ui.blackmask.AddComponent<CanvasGroup>();
		ui.gameRule = CarParkGameRule.single;
		ui.gameRule.uiCtrl = ui;
		ui.gameRule.parkArea = Add<ParkArea>("ParkArea");
		ui.gameRule.parkArea.center = Add<ParkTriger>("Center", ui.gameRule.parkArea);
		ui.daySprite = Resources.Load<Sprite>("Icon/day");
		ui.nightSprite = Resources.Load<Sprite>("Icon/night");
		ui.materialLight = new[] { new Material() };
		// Starts at 0.5, so both the night value 0.7 and the day value 0 show up as changes.
		ui.materialLight[0].SetFloat("_LightValue", 0.5f);
		// Three control layouts; the saved CtrlType 2 activates only the third, Tilt.
		Add<CarControlUI>("Controls").ctrlPanels = new[] { Go("Wheel"), Go("Buttons"), Go("Tilt") };
		Go("FreeModeTip").AddComponent<UITween>();
		go.SetActive(true);
		return ui;
	}

	[Fact]
	public void CarParkUICtrl_MissionModeShowsTheClockDayNightIconLightsAndControls()
	{
		ModeInfo.GetSington().NowModeInfo = ModeInfo.ModeType.Mission;
		// 21 × 3600 = 75600 seconds, read back as 21:00.
		PlayerPrefs.SetString("Lastime", (21 * 3600).ToString());
		PlayerPrefs.SetInt("CtrlType", 2);
		CarParkUICtrl ui = UICtrl();
		EngineHost.RunSeconds(1.1f);
		Assert.Equal("21:00", ui.timeShow.text);
		Assert.Same(ui.nightSprite, ui.dayImage.sprite);
		// Night sets the light value to 0.7; daytime sets it to 0.
		Assert.Equal(0.7f, ui.materialLight[0].GetFloat("_LightValue"));
		Assert.Equal(new[] { false, false, true }, Object.FindObjectOfType<CarControlUI>().ctrlPanels.Select(p => p.activeSelf));
		Assert.True(Find("FreeModeTip").activeSelf);
		Assert.True(ui.blackmask.activeSelf); // mission mode keeps the mask for the scene to lift

		TimeSystem.GetSingle().nowTime = 10 * 3600;
		EngineHost.RunSeconds(1f);
		Assert.Equal("10:00", ui.timeShow.text);
		Assert.Same(ui.daySprite, ui.dayImage.sprite);
		Assert.Equal(0f, ui.materialLight[0].GetFloat("_LightValue"));

		// Extra clock speed cycles 1, 2, 4, 8, 16, 0, 1.
		string seen = ui.timeAdditionScaleValue.text;
		// The first text is read before any press; six presses complete the cycle back to x 1.
		for (int i = 0; i < 6; i++) { ui.ChangeTimeAddtiionScale(); seen += ";" + ui.timeAdditionScaleValue.text; }
		Assert.Equal("x 1;x 2;x 4;x 8;x 16;x 0;x 1", seen);
	}

	[Fact]
	public void CarParkUICtrl_TimerPanelsAndRewardCounters()
	{
		ModeInfo.GetSington().NowModeInfo = ModeInfo.ModeType.Career;
		CarParkUICtrl ui = UICtrl();
		EngineHost.RunFrame();
		// 125.9 seconds shows as 02:05 because the fraction is dropped.
		CarParkGameRule.single.time = 125.9f;
		EngineHost.RunFrame();
		Assert.Equal("02:05", ui.gameTimeText.text);
		CarParkGameRule.single.userCar.isCanUse = true;
		CarParkGameRule.single.time = 59.9f;
		EngineHost.RunFrame();
		// With the car usable, the second text shows the time: 59.9 becomes 00:59.
		Assert.Equal("00:59", ui.gameTimeText2.text);
		EngineHost.RunSeconds(2.1f);
		Assert.False(ui.blackmask.activeSelf);
		Assert.Equal(0f, ui.materialLight[0].GetFloat("_LightValue")); // lights off outside mission mode

		ui.OpenPause();
		EngineHost.RunFrame();
		Assert.True(ui.pause.activeSelf);
		ui.ClosePause();
		EngineHost.RunSeconds(1.1f);
		Assert.False(ui.pause.activeSelf);
		ui.OpenFail();
		Assert.True(ui.fail.activeSelf);
		ui.fail.SetActive(false);
		// The fail panel opens only the first time.
		ui.OpenFail(); // already shown once
		Assert.False(ui.fail.activeSelf);

		ui.OpenWin(); // no reward ad: only the plain claim panel
		Assert.True(ui.win.activeSelf);
		Assert.Equal(Vector3.one, ui.winAll.transform.localScale);
		Assert.Equal(Vector3.zero, ui.winCompare.transform.localScale);
		// Total exp is 100 + 50 = 150.
		ui.SetWinInfo(3, 100, 50, "3 stars", "fast", "guide");
		Assert.Equal("150 150 500 3", string.Join(" ", ui.totalExp.text, ui.totalExp1.text, ui.totalExp2.text, ui.toatlDiamond.text));
		int exp = Main.Sington().GetUserData().exp;
		ui.ClaimAfterWatch();
		// Claiming adds 350, the gap between the 150 shown and the 500 total.
		Assert.Equal(exp + 350, Main.Sington().GetUserData().exp);
		EngineHost.RunSeconds(1.25f);
		// The counter climbs from 150 towards 500 over about two seconds.
		Assert.InRange(int.Parse(ui.totalExp.text), 200, 450);
		EngineHost.RunSeconds(1f);
		Assert.Equal("500", ui.totalExp.text);

		ui.OpenPause();
		// Opening the result panel also closes the pause panel.
		ui.OpenResult();
		Assert.True(ui.result.activeSelf);
		Assert.False(ui.pause.activeSelf);
	}

	/// <summary>A career level with the win and fail panels closed; its time is level1's 90 s.</summary>
	static CarParkUICtrl CareerLevel()
	{
		ModeInfo.GetSington().NowModeInfo = ModeInfo.ModeType.Career;
		CarParkUICtrl ui = UICtrl();
		ui.win.SetActive(false);
		ui.fail.SetActive(false);
		// 60 of the level's 90 seconds pass, leaving 30.
		EngineHost.RunSeconds(60);
		Assert.InRange(CarParkGameRule.single.time, 29.9f, 30.1f);
		return ui;
	}

	[Fact]
	public void CarParkGameRule_CareerLevelParkedInTimeIsWonOnce()
	{
		CarParkUICtrl ui = CareerLevel();
		// Parks with 30 seconds still left.
		CarParkGameRule.single.parkArea.center.SendMessage("OnTriggerEnter", Add<Collider>("ParkCube"));
		EngineHost.RunFrames(2);
		Assert.True(ui.win.activeSelf);
		// The remaining time runs out after the win, but the fail panel stays hidden.
		EngineHost.RunSeconds(31);
		Assert.False(ui.fail.activeSelf);
	}

	[Fact]
	public void CarParkGameRule_CareerLevelOutOfTimeIsLost()
	{
		CarParkUICtrl ui = CareerLevel();
		// 0.2 seconds remain, so the extra 0.3 seconds cross zero and open the fail panel.
		EngineHost.RunSeconds(29.8f);
		Assert.False(ui.fail.activeSelf);
		EngineHost.RunSeconds(0.3f);
		Assert.True(ui.fail.activeSelf);
		Assert.False(ui.win.activeSelf);
	}
}
