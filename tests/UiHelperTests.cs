/*
 * Exercises small UI components one at a time: a progress bar, page stepping, a drag pager, a
 * level grid builder, the message box singleton and several widgets. Child builds RectTransform
 * children, while Set and Get reach private serialized fields by reflection to wire them as the
 * inspector would. Tests advance frames, seconds, input axes and GUI clicks through the engine
 * host, often with Time.timeScale at 0 to show that an effect runs on unscaled time.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// UI helpers and effects (progress bar, paging, level grid, message box, small widgets).
/// </summary>
public class UiHelperTests : EngineTest
{
	static T Child<T>(GameObject parent, string name) where T : Component
	{
		// A RectTransform is given at creation so anchored positions can be read. SetParent with
		// false keeps the local values.
		var go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent.transform, false);
		return go.AddComponent<T>();
	}

	// Inspector wiring of [SerializeField] private fields.
	static void Set(object target, string field, object value)
	{
		// Searches only non-public instance fields. A misspelled name makes GetField return null,
		// so the call throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	static T Get<T>(object target, string field)
	{
		return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}

	static PointerEventData Pointer(float x)
	{
		// A dragging pointer at x, with y left at 0 because only horizontal paging is tested.
		return new PointerEventData(null) { position = new Vector2(x, 0), dragging = true };
	}

	[Fact]
	public void ProcessBarSnapsFirstFillThenMovesOnUnscaledTime()
	{
		var bar = new GameObject("Bar").AddComponent<ProcessBar>();
		bar.slotImage = new GameObject("Slot").AddComponent<Image>();
		bar.canvasGroupAlphaIndication = new GameObject("Group").AddComponent<CanvasGroup>();
		bar.tweenMoveSpeed = 1f;

		// The first Fill applies at once, rounded to three decimals, so 0.12345 becomes 0.123.
		bar.Fill(0.12345f);
		Assert.Equal(0.123, bar.slotImage.fillAmount, 4);

		// With timeScale 0 the bar still moves: from 0.123 to 0.243 after 0.1 s, and on to 0.5
		// within a second. The group alpha follows the fill.
		Time.timeScale = 0f;
		EngineHost.RunFrame();
		bar.Fill(0.5f);
		EngineHost.RunSeconds(0.1f);
		Assert.Equal(0.243, bar.slotImage.fillAmount, 3);
		Assert.Equal(0.243, bar.canvasGroupAlphaIndication.alpha, 3);
		EngineHost.RunSeconds(1f);
		Assert.Equal(0.5, bar.slotImage.fillAmount, 4);

		// Out of range, through the list overload with a missing bar in it.
		bar.withoutTween = true;
		ProcessBar.Fill(new List<ProcessBar> { null, bar }, 1.5f);
		Assert.Equal(1f, bar.slotImage.fillAmount);
	}

	[Fact]
	public void PageSelectClampsOrWrapsPages()
	{
		var pages = new GameObject("Pages").AddComponent<PageSelect>();
		int changes = 0;
		pages.pageChangeEvent.AddListener(() => changes++);

		// 25 items at 10 per page round up to 3 pages. Stepping 5 forward stops at the last index,
		// 2.
		pages.SetMaxPage(25, 10);
		Assert.Equal(3, pages.maxPage);
		pages.PageStep(5);
		Assert.Equal(2, pages.nowPage);
		Assert.False(pages.IsNextPageActionAble);
		Assert.True(pages.IsPrePageActionAble);

		// Zero items still leave one page, and the current page drops to 0.
		pages.SetMaxPage(0);
		Assert.Equal(1, pages.maxPage);
		Assert.Equal(0, pages.nowPage);

		// With loop on, stepping back from 0 wraps to 4 and stepping forward from 4 wraps to 0.
		// Likewise 12 wraps to 12 mod 5 = 2, and these five changes each fire the event.
		pages.loop = true;
		pages.maxPage = 5;
		Assert.True(pages.IsPrePageActionAble);
		pages.PageStep(-1);
		Assert.Equal(4, pages.nowPage);
		Assert.Equal(-1, pages.lastChangeDirection);
		pages.PageStep(1);
		Assert.Equal(0, pages.nowPage);
		Assert.Equal(1, pages.lastChangeDirection);
		pages.SetAndClampNowPageIndex(12);
		Assert.Equal(2, pages.nowPage);
		Assert.Equal(5, changes);
	}

	SelectType1 MakeSelector(out RectTransform content, List<int> endDrags)
	{
		// Content starts at x 50 with pages 100 apart going left, so page n sits at 50 - 100n.
		// clampeValueLimit keeps drags within pages 0 to 3, and each end of drag reports its
		// direction.
		var canvas = new GameObject("Canvas", typeof(RectTransform)).AddComponent<Canvas>();
		var select = Child<SelectType1>(canvas.gameObject, "Select");
		content = (RectTransform)new GameObject("Content", typeof(RectTransform)).transform;
		content.SetParent(select.transform, false);
		content.anchoredPosition = new Vector2(50, 0);
		select.content = content;
		select.maxPage = 4;
		select.pageOffset = -100;
		select.moveScale = 1;
		select.clampeValueLimit = true;
		select.pageEndDragEvnet.AddListener(endDrags.Add);
		EngineHost.RunFrame();
		return select;
	}

	[Fact]
	public void SelectType1DragPagesContentAndClampsPastLastPage()
	{
		var endDrags = new List<int>();
		var select = MakeSelector(out RectTransform content, endDrags);

		select.OnDrag(Pointer(0));
		// A 160 drag moves the content from 50 to -110. Being past half a page, it already counts
		// as page 2, then settles at -150 on release and reports 1.
		select.OnDrag(Pointer(-160));
		EngineHost.RunFrame();
		Assert.Equal(2, select.nowPage);
		Assert.Equal(-110, content.anchoredPosition.x, 3);
		select.OnEndDrag(Pointer(-160));
		EngineHost.RunSeconds(3);
		Assert.Equal(-150, content.anchoredPosition.x, 3);
		Assert.Equal(new[] { 1 }, endDrags);

		// Dragging on past the last page: the page and the content stop at the end.
		select.OnDrag(Pointer(0));
		// A 1000 drag is held at the last page, x -250, and release keeps page 3.
		select.OnDrag(Pointer(-1000));
		EngineHost.RunFrame();
		Assert.Equal(3, select.nowPage);
		Assert.Equal(-250, content.anchoredPosition.x, 3);
		select.OnEndDrag(Pointer(-1000));
		Assert.Equal(3, select.nowPage);
		Assert.Equal(new[] { 1, 1 }, endDrags);
	}

	[Fact]
	public void SelectType1QuickFlickStepsOnePageAndLoopWraps()
	{
		var endDrags = new List<int>();
		var select = MakeSelector(out RectTransform content, endDrags);

		// A short flick does not pass half a page but still steps one page.
		select.OnDrag(Pointer(0));
		// 40 is under half a page, yet a quick release still steps one page, which settles at -50.
		select.OnDrag(Pointer(-40));
		select.OnEndDrag(Pointer(-40));
		Assert.Equal(1, select.nowPage);
		EngineHost.RunSeconds(3);
		Assert.Equal(-50, content.anchoredPosition.x, 3);

		// Without loop a flick back from page 0 stays there; with loop it wraps to the last page.
		select.SetAndClampNowPageIndex(0, true);
		// Jumping to page 0 puts the content at 50 at once, without waiting.
		Assert.Equal(50, content.anchoredPosition.x, 3);
		select.OnDrag(Pointer(0));
		select.OnDrag(Pointer(40));
		select.OnEndDrag(Pointer(40));
		// Without loop, the backward flick from page 0 changes nothing and reports no event. With
		// loop, it wraps to page 3 and reports -1.
		Assert.Equal(0, select.nowPage);
		select.loop = true;
		select.OnDrag(Pointer(0));
		select.OnDrag(Pointer(40));
		select.OnEndDrag(Pointer(40));
		Assert.Equal(3, select.nowPage);
		Assert.Equal(new[] { 1, -1 }, endDrags);
	}

	[Fact]
	public void LevelListMakerLaysOutButtonsPageByPage()
	{
		var grid = new GameObject("Grid", typeof(RectTransform));
		var level = Child<Image>(grid, "Level").gameObject;
		var bg = Child<Image>(grid, "Bg").gameObject;
		var makerObject = new GameObject("Maker");
		// The maker is inactive while it is configured, so its automatic build first runs when it
		// is activated with every field set.
		makerObject.SetActive(false);
		var maker = makerObject.AddComponent<LevelListMaker>();
		maker.copyLevel = level;
		maker.pagebg = bg;
		maker.autoMaker = true;
		maker.makeNumber = 12;
		maker.tileXDistance = 100;
		maker.tileYDistance = -80;
		maker.positionOffset = new Vector2(10, 0);
		makerObject.SetActive(true);
		EngineHost.RunFrame();

		Transform t = grid.transform;
		// The 12 levels fill two pages: both templates are removed, leaving 12 Level copies and 2
		// Bg copies.
		Assert.Equal(14, t.childCount);
		Assert.True(t.Find("Level") == null && t.Find("Bg") == null);
		Assert.Equal("Bg_1", t.GetChild(0).name);
		Assert.Equal(new Vector2(1280, 0), ((RectTransform)t.Find("Bg_1")).anchoredPosition);
		// Level_5 starts row two at the 10 x offset, so a row holds five. Level_11 sits one column
		// into the second page, at 1280 + 10 + 100.
		Assert.Equal(new Vector2(10, -80), ((RectTransform)t.Find("Level_5")).anchoredPosition);
		Assert.Equal(new Vector2(1390, 0), ((RectTransform)t.Find("Level_11")).anchoredPosition);
		Assert.Equal(0, maker.GetLevelPage(10));
		Assert.Equal(1, maker.GetLevelPage(11));
		Assert.Equal(0, maker.GetLevelPage(0));
	}

	[Fact]
	public void MessageBoxShowsDialogsRunsOnlyTheClickedActionAndRatePanel()
	{
		var prefab = new GameObject("MessageBox");
		// The registered object serves as a template. Showing a dialog builds a separate instance
		// from it, and that instance is what FindObjectOfType returns.
		EngineHost.RegisterResource("MessageBox", prefab);
		var template = prefab.AddComponent<MessageBox>();
		var root = new GameObject("Root");
		root.transform.SetParent(prefab.transform, false);
		var stars = new GameObject("Stars");
		stars.transform.SetParent(prefab.transform, false);
		stars.SetActive(false);
		Set(template, "messageBoxRoot", root);
		Set(template, "starRoot", stars);
		Set(template, "messageText", Child<Text>(root, "Message"));
		Set(template, "rateText", Child<Text>(stars, "Rate"));
		foreach (string n in new[] { "ok", "yes", "no" })
		{
			var button = Child<Button>(root, n);
			Set(template, n + "Button", button);
			Set(template, n + "ButtonText", Child<Text>(button.gameObject, "Label"));
		}
		Set(template, "cancelButton", Child<Button>(root, "cancel"));

		string picked = null;
		MessageBox.ShowTip("Saved", "Fine", () => picked = "ok");
		var box = UnityEngine.Object.FindObjectOfType<MessageBox>();
		Assert.NotNull(box);
		Assert.NotSame(template, box);
		Button ok = Get<Button>(box, "okButton"), yes = Get<Button>(box, "yesButton");
		Button no = Get<Button>(box, "noButton"), cancel = Get<Button>(box, "cancelButton");
		Assert.Equal("Saved", Get<Text>(box, "messageText").text);
		Assert.Equal("Fine", Get<Text>(box, "okButtonText").text);
		Assert.True(ok.gameObject.activeSelf);
		Assert.False(yes.gameObject.activeSelf || no.gameObject.activeSelf || cancel.gameObject.activeSelf);
		box.OnButtonClick(ok);
		Assert.Equal("ok", picked);

		// A later dialog reuses the same instance, hides the buttons it does not use and drops
		// earlier actions, so pressing ok afterwards runs nothing.
		MessageBox.ShowYesNoDialog("Buy?", "Yes", () => picked = "yes", "No", () => picked = "no");
		Assert.Same(box, MessageBox.Instance());
		Assert.False(ok.gameObject.activeSelf);
		Assert.Equal("No", Get<Text>(box, "noButtonText").text);
		box.OnButtonClick(no);
		Assert.Equal("no", picked);
		picked = null;
		box.OnButtonClick(ok); // the tip's action was cleared
		Assert.Null(picked);

		MessageBox.ShowOptions("Quit?", "A", null, "B", null, () => picked = "cancel");
		Assert.True(cancel.gameObject.activeSelf);
		// Clicking an option whose action is null does nothing, and the dialog still answers
		// cancel afterwards.
		box.OnButtonClick(yes); // an option with no action
		box.OnButtonClick(cancel);
		Assert.Equal("cancel", picked);

		// The rate panel swaps the message root for the star root and puts the given name into its
		// text.
		MessageBox.ShowRatepanel("Parking");
		Assert.Contains("Parking", Get<Text>(box, "rateText").text);
		Assert.False(Get<GameObject>(box, "messageBoxRoot").activeSelf);
		Assert.True(Get<GameObject>(box, "starRoot").activeSelf);

		// Closing destroys the instance at the end of the frame, so the next Show builds a fresh
		// one with the message root active again.
		box.CloseMessageBox();
		EngineHost.RunFrame();
		Assert.True(box == null);
		MessageBox.ShowTip("Again");
		var fresh = MessageBox.Instance();
		Assert.NotSame(box, fresh);
		Assert.Equal("Again", Get<Text>(fresh, "messageText").text);
		Assert.True(Get<GameObject>(fresh, "messageBoxRoot").activeSelf);
	}

	[Fact]
	public void ButtonScaleTweenGrowsOnPressAndShrinksOnExitWhilePaused()
	{
		var button = new GameObject("Play", typeof(RectTransform)).AddComponent<ButtonScaleTween>();
		// The scale runs while time is frozen: it grows to 1.1 within 0.4 s of a press and returns
		// to 1 after the pointer leaves.
		Time.timeScale = 0f;
		button.OnPointerDown(new PointerEventData(null));
		EngineHost.RunSeconds(0.1f);
		Assert.InRange(button.transform.localScale.x, 1.01f, 1.099f);
		EngineHost.RunSeconds(0.3f);
		Assert.Equal(1.1, button.transform.localScale.x, 4);
		button.OnPointerExit(new PointerEventData(null));
		EngineHost.RunSeconds(0.4f);
		Assert.Equal(1.0, button.transform.localScale.x, 4);
	}

	[Fact]
	public void ChangeTipsCyclesSpritesAndFadesEachIn()
	{
		var tips = new GameObject("Tips").AddComponent<ChangeTips>();
		tips.strs = new[] { "Park slowly" };
		tips.tipsImage = new GameObject("Image").AddComponent<Image>();
		Sprite[] sprites = { Resources.Load<Sprite>("Tips/a"), Resources.Load<Sprite>("Tips/b"), Resources.Load<Sprite>("Tips/c") };
		tips.tipsSprite = sprites;

		// After the first frame the second sprite shows at near zero alpha. It fades to 1 within
		// 0.6 s, then moves on and wraps to the first sprite.
		EngineHost.RunFrame();
		Assert.Same(sprites[1], tips.tipsImage.sprite);
		Assert.True(tips.tipsImage.color.a < 0.1f);
		EngineHost.RunSeconds(0.6f);
		Assert.Equal(1.0, tips.tipsImage.color.a, 3);
		EngineHost.RunSeconds(1.5f);
		Assert.Same(sprites[2], tips.tipsImage.sprite);
		EngineHost.RunSeconds(2f);
		Assert.Same(sprites[0], tips.tipsImage.sprite);
	}

	[Fact]
	public void ColorDoorLoopsItsOwnMaterialThroughThreeColours()
	{
		var shared = new Material { name = "Door" };
		var door = new GameObject("Door");
		var renderer = door.AddComponent<Renderer>();
		renderer.sharedMaterial = shared;
		door.AddComponent<ColorDoor>();

		EngineHost.RunFrame();
		// renderer.material hands the door its own copy, so the shared material stays white while
		// the copy's red and green rise and fall in turn.
		Material own = renderer.material;
		Assert.NotSame(shared, own);
		EngineHost.RunSeconds(0.3f);
		Assert.InRange(own.color.r, 0.43f, 0.57f);
		Assert.InRange(own.color.g, 0f, 0.07f);
		EngineHost.RunSeconds(0.3f);
		Assert.InRange(own.color.g, 0.43f, 0.57f);
		Assert.InRange(own.color.r, 0f, 0.07f);
		EngineHost.RunSeconds(0.6f);
		Assert.InRange(own.color.r, 0.43f, 0.57f);
		Assert.Equal(Color.white, shared.color);
	}

	[Fact]
	public void OnOffShowsTheImageMatchingTheToggle()
	{
		var go = new GameObject("Sound");
		var toggle = go.AddComponent<Toggle>();
		var onOff = go.AddComponent<ONOFF>();
		onOff.on = new GameObject("On").AddComponent<Image>();
		onOff.off = new GameObject("Off").AddComponent<Image>();

		// The images follow toggle.isOn: on is enabled while it is true, and off once it is false.
		EngineHost.RunFrame();
		Assert.True(onOff.on.enabled && !onOff.off.enabled);
		toggle.isOn = false;
		EngineHost.RunFrame();
		Assert.True(!onOff.on.enabled && onOff.off.enabled);
	}

	[Fact]
	public void BestFitOutlineDrawsFourDiagonalsScaledByBestFitSize()
	{
		var label = new GameObject("Label", typeof(RectTransform));
		var text = label.AddComponent<Text>();
		text.resizeTextForBestFit = true;
		text.resizeTextMaxSize = 11; // best fit uses 11 here: scale 11 / 10
		var outline = label.AddComponent<BestFitOutline>();
		outline.effectDistance = new Vector2(2, 2);

		var verts = new List<UIVertex> { UIVertex.simpleVert };
		// For each vertex, four shifted copies are inserted before it, at ±2 * 1.1 = ±2.2 on both
		// axes, and the original stays last.
		outline.ModifyVertices(verts);
		Assert.Equal(5, verts.Count);
		var offsets = new List<Vector2>();
		for (int i = 0; i < 4; i++)
			offsets.Add(new Vector2((float)Math.Round(verts[i].position.x, 3), (float)Math.Round(verts[i].position.y, 3)));
		Assert.Equal(new[] { new Vector2(2.2f, 2.2f), new Vector2(2.2f, -2.2f), new Vector2(-2.2f, 2.2f), new Vector2(-2.2f, -2.2f) }, offsets);
		Assert.Equal(Vector3.zero, verts[4].position);

		// A disabled outline leaves the vertices alone.
		outline.enabled = false;
		// A disabled outline adds nothing, so the count stays at 5.
		outline.ModifyVertices(verts);
		Assert.Equal(5, verts.Count);
	}

	[Fact]
	public void MouseLookTurnsAndClampsPitch()
	{
		var camera = new GameObject("Camera");
		var body = camera.AddComponent<Rigidbody>();
		camera.AddComponent<MouseLook>();
		// Each axis unit turns 15 degrees a frame. Two frames give yaw 30 and pitch 45 then 90,
		// clamped to 60 and stored negated as 300; Y -1 then brings it to -45, read as 315.
		EngineHost.SetAxis("Mouse X", 1f);
		EngineHost.SetAxis("Mouse Y", 3f);

		EngineHost.RunFrames(2); // pitch 45 then 90, clamped to 60
		Assert.True(body.freezeRotation);
		Assert.Equal(300, camera.transform.localEulerAngles.x, 2);
		Assert.Equal(30, camera.transform.localEulerAngles.y, 2);

		EngineHost.SetAxis("Mouse X", 0f);
		EngineHost.SetAxis("Mouse Y", -1f);
		EngineHost.RunFrame();
		Assert.Equal(315, camera.transform.localEulerAngles.x, 2);
	}

	[Fact]
	public void SnowGuiButtonsShowOneEffectAtATime()
	{
		var snow = new GameObject("Snow").AddComponent<Snow>();
		snow.Blizzard = new GameObject("Blizzard");
		snow.FastSnow = new GameObject("FastSnow");
		snow.FluffySnow = new GameObject("FluffySnow");
		// All three effects start hidden. Each button shows its effect and hides the others, and
		// Close hides them all.
		EngineHost.RunFrame();
		Assert.False(snow.Blizzard.activeSelf || snow.FastSnow.activeSelf || snow.FluffySnow.activeSelf);

		EngineHost.ClickGUIButton("FastSnow");
		EngineHost.RunFrame();
		Assert.True(snow.FastSnow.activeSelf);
		EngineHost.ClickGUIButton("Blizzard");
		EngineHost.RunFrames(2);
		Assert.True(snow.Blizzard.activeSelf && !snow.FastSnow.activeSelf && !snow.FluffySnow.activeSelf);
		EngineHost.ClickGUIButton("Close");
		EngineHost.RunFrame();
		Assert.False(snow.Blizzard.activeSelf || snow.FastSnow.activeSelf || snow.FluffySnow.activeSelf);
	}
}
