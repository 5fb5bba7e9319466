using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using UnityEngine;
using Xunit;

/// <summary>
/// Game data (issue 3): the generated data classes over the data file src/Resources/gde_data.json,
/// the GameDataEditor runtime replacement and Main. A "reload" builds a new object for the same data
/// key (or a new Main) within one test, since EngineHost.Reset() clears the saved values.
/// </summary>
public class GameDataTests : EngineTest
{
	/// <summary>Destroys the root object the way a scene teardown would; the next Sington() makes it again.</summary>
	static GDEUserDataData ReloadProfile()
	{
		Object.Destroy(Main.Sington().gameObject);
		EngineHost.RunFrame();
		return Main.Sington().GetUserData();
	}

	[Fact]
	public void UserDataLoadsSavesReloadsAndResets()
	{
		Main main = Main.Sington();
		Scene("Garage");
		Assert.Same(main, Main.Sington());
		GDEUserDataData user = main.GetUserData();
		Assert.Equal(1000, user.money);
		Assert.Equal(10, user.diamond);
		Assert.Equal(100f, user.gameOil);
		Assert.Equal("car1", user.nowcar);

		user.money = 1500;
		user.diamond = 12;
		user.gameOil = 42.5f;
		user.nowcar = "car2";
		user = ReloadProfile();
		Assert.NotSame(main, Main.Sington());
		Assert.Equal(1500, user.money);
		Assert.Equal(42.5f, user.gameOil);
		Assert.Equal("car2", user.nowcar);

		// One field back to the file's value; the others keep what was saved.
		user.Reset_money();
		Assert.Equal(1000, user.money);
		user = ReloadProfile();
		Assert.Equal(1000, user.money);
		Assert.Equal(12, user.diamond);

		user.ResetAll();
		Assert.Equal(10, user.diamond);
		Assert.Equal("car1", user.nowcar);
		user = ReloadProfile();
		Assert.Equal(10, user.diamond);
		Assert.Equal(100f, user.gameOil);
		Assert.Equal("car1", user.nowcar);
	}

	[Fact]
	public void UnLockItemLoadsSavesReloadsAndResets()
	{
		GDEUnLockItemData item = "modeUnlock1".TryGetCustom<GDEUnLockItemData>();
		Assert.Equal("Unlock mission mode", item.info);
		Assert.Equal("0.99", item.usd);
		Assert.Equal("Dollar", item.unlockType.Key);
		Assert.Equal("GameMode", item.itemType.Key);

		item.coin = 50;
		item.itemType = "CashPack".TryGetCustom<GDEItemTypeData>();
		item = "modeUnlock1".TryGetCustom<GDEUnLockItemData>();
		Assert.Equal(50, item.coin);
		Assert.Equal("CashPack", item.itemType.Key);

		item.Reset_itemType();
		Assert.Equal("GameMode", item.itemType.Key);
		Assert.Equal("GameMode", "modeUnlock1".TryGetCustom<GDEUnLockItemData>().itemType.Key);

		item.ResetAll();
		Assert.Equal(0, item.coin);
		Assert.Equal(0, "modeUnlock1".TryGetCustom<GDEUnLockItemData>().coin);
	}

	[Fact]
	public void LevelDataLoadsSavesReloadsAndResets()
	{
		GDELevelDataData level = "level1".TryGetCustom<GDELevelDataData>();
		Assert.True(level.isunlcok);
		Assert.Equal(3, level.hp);
		Assert.Equal(60f, level.g3st);
		Assert.Equal("Level 1", level.showName);

		level.best = 45.5f;
		level.isunlcok = false;
		level.nowStars = 2;
		level = "level1".TryGetCustom<GDELevelDataData>();
		Assert.Equal(45.5f, level.best);
		Assert.False(level.isunlcok);
		Assert.Equal(2, level.nowStars);

		level.Reset_best();
		Assert.Equal(0f, level.best);
		level.ResetAll();
		Assert.True(level.isunlcok);
		level = "level1".TryGetCustom<GDELevelDataData>();
		Assert.Equal(0f, level.best);
		Assert.True(level.isunlcok);
		Assert.Equal(0, level.nowStars);
	}

	[Fact]
	public void LotteryLoadsSavesReloadsAndResets()
	{
		GDELotteryData prize = "lottery3".TryGetCustom<GDELotteryData>();
		Assert.Equal(0.1f, prize.probability);
		Assert.Equal("cashPack100", prize.backupUnlockItemKey);
		Assert.Equal("lotteryChance1", prize.unLockItem.Key);

		prize.repeatability = 3;
		prize.unLockItem = "cashPack500".TryGetCustom<GDEUnLockItemData>();
		prize = "lottery3".TryGetCustom<GDELotteryData>();
		Assert.Equal(3, prize.repeatability);
		Assert.Equal("cashPack500", prize.unLockItem.Key);
		Assert.Equal(500, prize.unLockItem.goodCount);

		prize.Reset_repeatability();
		Assert.Equal(0, prize.repeatability);
		prize.ResetAll();
		Assert.Equal("lotteryChance1", prize.unLockItem.Key);
		prize = "lottery3".TryGetCustom<GDELotteryData>();
		Assert.Equal("lotteryChance1", prize.unLockItem.Key);
		Assert.Equal(0, prize.repeatability);
	}

	[Fact]
	public void SpecialOfferLoadsSavesReloadsAndResets()
	{
		GDESpecialOfferData offer = "specialOffer1".TryGetCustom<GDESpecialOfferData>();
		Assert.True(offer.available);
		Assert.Equal(3600, offer.showDuration);
		Assert.Equal("offerCashPack", offer.unLockItem.Key);
		Assert.Equal(new[] { "offerCashPack" }, offer.items.Select(x => x.Key));

		offer.available = false;
		offer.items.Add("cashPack100".TryGetCustom<GDEUnLockItemData>());
		offer.Set_items();
		offer = "specialOffer1".TryGetCustom<GDESpecialOfferData>();
		Assert.False(offer.available);
		Assert.Equal(new[] { "offerCashPack", "cashPack100" }, offer.items.Select(x => x.Key));
		Assert.Equal(100, offer.items[1].goodCount);

		offer.Reset_available();
		Assert.True(offer.available);
		offer.available = false;
		offer.ResetAll();
		offer = "specialOffer1".TryGetCustom<GDESpecialOfferData>();
		Assert.True(offer.available);
		Assert.Equal(new[] { "offerCashPack" }, offer.items.Select(x => x.Key));
	}

	[Fact]
	public void SellUnlockItemsAddsACashPackToTheSavedMoneyOnly()
	{
		Main.SellUnlockItems("cashPack500".TryGetCustom<GDEUnLockItemData>());
		Assert.Equal(1500, Main.Sington().GetUserData().money);
		// A game mode item holds nothing the profile keeps.
		Main.SellUnlockItems("modeUnlock1".TryGetCustom<GDEUnLockItemData>());
		Assert.Equal(1500, Main.Sington().GetUserData().money);
		Assert.Equal(1500, ReloadProfile().money);
	}

	[Fact]
	public void SavedValueBeatsTheFilesAndSettingTheSameValueSavesNothing()
	{
		// Values saved in an earlier run, under "dataKey_fieldKey".
		PlayerPrefs.SetInt("UserData_money", 42);
		PlayerPrefs.SetFloat("UserData_gameOil", 7.5f);
		PlayerPrefs.SetString("UserData_nowcar", "car3");
		PlayerPrefs.SetInt("skill3_IsUnlocked", 1);
		PlayerPrefs.SetString("lottery1_unLockItem", "cashPack500");
		GDEUserDataData user = Main.Sington().GetUserData();
		Assert.Equal(42, user.money);
		Assert.Equal(7.5f, user.gameOil);
		Assert.Equal("car3", user.nowcar);
		Assert.Equal(10, user.diamond);
		Assert.True("skill3".TryGetCustom<GDESkillData>().IsUnlocked);
		Assert.Equal("cashPack500", "lottery1".TryGetCustom<GDELotteryData>().unLockItem.Key);

		user.diamond = 10;
		Assert.False(PlayerPrefs.HasKey("UserData_diamond"));
	}

	[Fact]
	public void CustomFieldsResolveToTheirItemsWithTheirSavedValues()
	{
		PlayerPrefs.SetInt("cashPack100_goodCount", 150);
		GDELotteryData prize = "lottery1".TryGetCustom<GDELotteryData>();
		Assert.Equal(150, prize.unLockItem.goodCount);
		Assert.Equal("Gift", prize.unLockItem.unlockType.Key);
		Assert.Equal("CashPack", prize.unLockItem.itemType.Key);

		GDEMissionItemData mission = "mission2".TryGetCustom<GDEMissionItemData>();
		Assert.Equal(new[] { "Driving", "Economy" }, mission.RequireSkill.Select(x => x.SkillName));
		Assert.Equal(new List<int> { 2, 1 }, mission.LimitSkill);

		// A key the file does not hold resolves to nothing.
		GDESkillData missing;
		Assert.False(GDEDataExtensions.TryGetCustom("noSuchSkill", out missing));
		Assert.Null(missing);
	}

	[Fact]
	public void GetDataListGivesEveryItemOfTheSchemaInFileOrder()
	{
		PlayerPrefs.SetInt("skill2_NowSkillLevel", 3);
		List<GDESkillData> skills = GDEDataExtensions.GetDataList<GDESkillData>();
		Assert.Equal(new[] { "skill1", "skill2", "skill3" }, skills.Select(x => x.Key));
		Assert.Equal(3, skills[1].NowSkillLevel);

		Assert.Equal(new[] { "modeUnlock1", "modeUnlock2", "cashPack100", "cashPack500", "lotteryChance1", "offerCashPack" },
			GDEDataExtensions.GetDataList<GDEUnLockItemData>().Select(x => x.Key));
		Assert.Equal(new[] { "level1" }, GDEDataExtensions.GetDataList<GDELevelDataData>().Select(x => x.Key));
		Assert.Equal(new[] { "mission1", "mission2" }, GDEDataExtensions.GetDataList<GDEMissionItemData>().Select(x => x.Key));
	}
}
