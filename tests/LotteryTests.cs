/*
 * Builds a three-slot lottery wheel in code and drives it through simulated frames and seconds.
 * The tests check the slot layout, the slot the pointer reads, the claim dialog text and the
 * user's money. A spin starts with StartLottery(index) and ends when the wheel's duration has
 * passed. Only then does the claim dialog open, and OnClaim pays the prize.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The lottery wheel on the prizes of the data file (lottery1 100 coins, lottery2 500 coins,
/// lottery3 1000 coins once, then its backup of 100 coins).
/// </summary>
public class LotteryTests : EngineTest
{
	/// <summary>
	/// The wheel stays inactive while its fields are filled, so its startup code runs only after
	/// SetActive(true) and the RunFrame below.
	/// </summary>
	static LotteryWheelControl BuildWheel()
	{
		// Called first so the Main singleton exists before the wheel's startup and the money
		// checks use it.
		Main.Sington();
		LotteryWheelControl wheel = new GameObject("Wheel").AddComponent<LotteryWheelControl>();
		wheel.gameObject.SetActive(false);
		wheel.rotationRoot = new GameObject("Rotation").transform;
		wheel.rotationRoot.SetParent(wheel.transform);
		// Two seconds per spin, which is why the tests wait 2.1 seconds, or 1 + 1.1, before they
		// expect the dialog.
		wheel.duration = 2;
		foreach (string key in new[] { "lottery1", "lottery2", "lottery3" })
		{
			GameObject slotObject = new GameObject(key);
			slotObject.transform.SetParent(wheel.rotationRoot);
			LotteryWheelElement slot = slotObject.AddComponent<LotteryWheelElement>();
			slot.lotteryKey = key;
			slot.bgFills.Add(slot.gameObject.AddComponent<Image>());
			wheel.items.Add(slot);
		}
		// Two colour sets for three slots. The asserts show slot 2 painted with the first set,
		// red.
		wheel.wheelColorDatas.Add(new LotteryWheelControl.WheelColorData { bgColor = new List<Color> { Color.red } });
		wheel.wheelColorDatas.Add(new LotteryWheelControl.WheelColorData { bgColor = new List<Color> { Color.blue } });
		wheel.claimDialog = new GameObject("ClaimDialog").AddComponent<LotteryItemClaimDialog>();
		wheel.claimDialog.infoText = new GameObject("Info").AddComponent<Text>();
		wheel.claimDialog.infoText.transform.SetParent(wheel.claimDialog.transform);
		wheel.gameObject.SetActive(true);
		EngineHost.RunFrame();
		return wheel;
	}

	[Fact]
	public void SpinLandsOnTheChosenPrizeAndTheClaimPaysIt()
	{
		LotteryWheelControl wheel = BuildWheel();
		LotteryWheelElement slot2 = (LotteryWheelElement)wheel.items[2];
		Assert.Equal(120f, wheel.elementAngleValue);
		// Slot 2 is turned to -240 degrees, and localEulerAngles reads it back in 0..360 as -240 +
		// 360 = 120.
		Assert.Equal(120f, slot2.transform.localEulerAngles.z, 2); // -240
		Assert.Equal(1f / 3, slot2.bgFills[0].fillAmount, 4);
		Assert.Equal(Color.red, slot2.bgFills[0].color);
		Assert.False(wheel.claimDialog.gameObject.activeSelf);

		wheel.StartLottery(1);
		EngineHost.RunSeconds(1f);
		// This call comes one second into a two-second spin. The pointer ends on index 1, which
		// shows the second request had no effect.
		wheel.StartLottery(2); // ignored mid-spin
		Assert.False(wheel.claimDialog.gameObject.activeSelf);
		EngineHost.RunSeconds(1.1f);
		Assert.Equal(1, wheel.GetCurrentPointElementIndex());
		Assert.True(wheel.claimDialog.gameObject.activeSelf);
		Assert.Equal("500 coins", wheel.claimDialog.infoText.text);
		// Money is still 1000 when the dialog opens. Only OnClaim adds the 500.
		Assert.Equal(1000, Main.Sington().GetUserData().money);
		wheel.claimDialog.OnClaim();
		Assert.Equal(1500, Main.Sington().GetUserData().money);
		Assert.False(wheel.claimDialog.gameObject.activeSelf);
	}

	[Fact]
	public void OneTimePrizeWonAgainPaysItsBackup()
	{
		LotteryWheelControl wheel = BuildWheel();
		// The first win of lottery3 pays 1000, taking money from 1000 to 2000. The second win pays
		// the 100 backup, for 2100.
		wheel.StartLottery(2);
		EngineHost.RunSeconds(2.1f);
		Assert.Equal("1000 coins", wheel.claimDialog.infoText.text);
		wheel.claimDialog.OnClaim();
		Assert.Equal(2000, Main.Sington().GetUserData().money);
		wheel.StartLottery(2);
		EngineHost.RunSeconds(2.1f);
		Assert.Equal("100 coins", wheel.claimDialog.infoText.text);
		wheel.claimDialog.OnClaim();
		Assert.Equal(2100, Main.Sington().GetUserData().money);
	}

	[Fact]
	public void PointerReadsTheNearestSlotFromTheWheelAngle()
	{
		LotteryWheelControl wheel = BuildWheel();
		// The expected slots match rounding (angle - offset) / 120 to the nearest slot, with 3
		// wrapping to 0. 50 gives 0.42, so slot 0. 70 gives 0.58, so slot 1. 245 gives 2.04, so
		// slot 2. 350 gives 2.92, which rounds to 3 and wraps to 0.
		int[] expected = { 0, 0, 1, 2, 0 };
		float[] angles = { 0, 50, 70, 245, 350 };
		for (int i = 0; i < angles.Length; i++)
		{
			wheel.rotationRoot.localEulerAngles = new Vector3(0, 0, angles[i]);
			Assert.Equal(expected[i], wheel.GetCurrentPointElementIndex());
		}
		wheel.selectorRotationOffset = 15;
		wheel.rotationRoot.localEulerAngles = new Vector3(0, 0, 190);
		// (190 - 15) / 120 = 1.46, nearest slot 1.
		Assert.Equal(1, wheel.GetCurrentPointElementIndex());
		wheel.selectorRotationOffset = 100;
		wheel.rotationRoot.localEulerAngles = new Vector3(0, 0, 10); // 90 below the offset: the last slot
		Assert.Equal(2, wheel.GetCurrentPointElementIndex());
	}

	[Fact]
	public void APrizeWithNoUnlockItemResetsToItsDefaults()
	{
		// Adds a Lottery entry that has info but no unLockItem. The finally block removes it again
		// so other tests never see it.
		GDEDataManager.DataDictionary["lottery0"] = new Dictionary<string, object> { { "_gdeSchema", "Lottery" }, { "info", "Try again" } };
		try
		{
			GDELotteryData prize = "lottery0".TryGetCustom<GDELotteryData>();
			prize.info = "Won";
			// ResetAll brings info back from the dictionary entry and leaves unLockItem null,
			// since the entry has no value for it.
			prize.ResetAll();
			Assert.Equal("Try again", prize.info);
			Assert.Null(prize.unLockItem);
		}
		finally
		{
			GDEDataManager.DataDictionary.Remove("lottery0");
		}
	}
}
