/*
 * Drives a skill panel. `CreateSkill` clones one `SkillItem` for each `GDESkillData` record, links
 * it back to this object and selects the first one. `SetChoosed` moves the selection frame and
 * calls `UpdateSkillDetail`. That method recomputes the diamond cost of the next unlock and then
 * refreshes the buttons, text and experience bar. A skill can be unlocked with diamonds, where the
 * price comes from a table indexed by the number already unlocked minus an ad discount, or by
 * purchase for the third to sixth unlock. Upgrading spends the player's shared experience pool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using milaTor.Widget;

public class SkillInfo : SDKComponent
{
	//技能实体prefab
	public GameObject skillItem;
	
	//,选中的技能
	public SkillItem selectedItem;

	//技能主图片
	public Image skillDetailIcon;

	//技能名字
	public Text skillDetailName;

	//技能描述
	public Text skillDetailDescrible;

	//当前经验图片
	public Image nowExp;

	//当前经验插值器
	public FillLerp nowExpLerp;
	
	//需要经验
	public Image needExp;

	//花费金额
	public Text needGold;

	//经验展示
	public Text expShow;
	//等级展示
	public Text levellNow;
	//观看广告按钮
	public GameObject watchAdButton;

	//花费经验group
	public GameObject expGroup;

	//花费金币group
	public GameObject goldGroup;
	//直接购买解锁按钮
	public GameObject unlockByMoneyButton;
	//解锁按钮展示
	public Text unlockMoneyShow;

	//解锁方式为钻石解锁的花费
	public int unlockNextNum;
	//已经解锁的个数
	int hasUnlock;
	//解锁内购的花费
	public string[] unlockMoney;
	//解锁内购的key
	public string[] unlockMoneyKey;
	//观看一次广告花费
	public int watchCostNum = 2;
	//每次解锁花费增加值
	public int unlockNextAdd = 6;
	//起步解锁的需要的钻石数
	public int unlockStartNum = 4;
	//技能升级需要经验
	public int upgradeNeedExp = 100;
	//每次解锁的钻石需求
	public int[] unlockSkillDiamond = new int[] {30, 70, 180, 500, 1450, 4290};
	//已看广告次数的存储key
	string hasWatchAdNum = "HasWatchAdNum";
	//已经看了广告的次数
	int GetHasWatchNum {
		// The count lives only in `PlayerPrefs`, so `GetHasWatchNum++` reads the stored value and
		// writes it back incremented.
		get {
			return PlayerPrefs.GetInt(hasWatchAdNum, 0);
		}
		set {
			PlayerPrefs.SetInt(hasWatchAdNum, value);
		}
	}
	
	//技能对象列表
	public List<SkillItem> skillItems = new List<SkillItem>();
	public void Start()
	{
		CreateSkill();
	}
	//创建车技能 
	public void CreateSkill()
	{
		//获取技能数据
		List<GDESkillData> skills = GDEDataExtensions.GetDataList<GDESkillData>();
		// Item order follows the order of the data list. At least one record is needed because the
		// first item is selected at the end.
		for (int i = 0; i < skills.Count; i++) {
			//创建项目实例
			GameObject itemInstance = GameObject.Instantiate (skillItem) as GameObject;
			SkillItem item = itemInstance.GetComponent<SkillItem> ();

			//根据数据初始化
			item.skillItemData = skills[i];
			item.IntiSkillItem ();

			// `infoParent` must be set before any click, because the item's button calls back
			// through it.
			item.infoParent = this;

			//克隆体的名字改成技能数据的key
			itemInstance.name = skills[i].Key;
			//成为父对象的孩子
			itemInstance.transform.parent = skillItem.transform.parent;
			//缩放重置
			itemInstance.transform.localScale = Vector3.one;

			//添加
			skillItems.Add (item);
		}
		//隐藏实例化对象
		skillItem.SetActive (false);
		//默认选中第一个技能
		SetChoosed (skillItems [0]);
	}
		
	/// <summary>
	/// 计算购买解锁技能的花费
	/// </summary>
	public void CalculatUnlockCurrentGold()
	{
		// `hasUnlock` is recounted on every call. It also chooses the purchase price and key
		// index.
		hasUnlock = 0;
		for (int i = 0; i <skillItems.Count  ; i++) {
			if (skillItems [i].skillItemData.IsUnlocked) {
				hasUnlock++;
			}
		}
			
		// Once every table entry has been used, `unlockNextNum` keeps its previous value.
		if (hasUnlock >= unlockSkillDiamond.Length)
			return;
		
		// For example, with 1 skill unlocked, 3 ads watched and `watchCostNum` 2, the cost is 70 -
		// 3*2 = 64. Enough ads can push the result to zero or below.
		unlockNextNum = unlockSkillDiamond [hasUnlock] - GetHasWatchNum * watchCostNum;
	}

	/// <summary>
	/// 设置选中的项目
	/// </summary>
	/// <param name="_selectItem">_selectItem.</param>
	public void SetChoosed(SkillItem _selectItem)
	{
		selectedItem = _selectItem;

		for (int i = 0; i < skillItems.Count; i++) {
			skillItems [i].SetUnChoosed ();
		}
		selectedItem.SetChoosed ();
		UpdateSkillDetail ();
	}

	/// <summary>
	/// 更新技能面板详细
	/// </summary>
	public void UpdateSkillDetail()
	{
		CalculatUnlockCurrentGold ();
		goldGroup.gameObject.SetActive (!selectedItem.skillItemData.IsUnlocked);

		// The purchase offer covers `hasUnlock` from 2 to 5 and reads `unlockMoney` at index 0 to
		// 3, so with 3 unlocked it shows `unlockMoney[1]`.
		if (hasUnlock >= 2&&hasUnlock<6) {
			unlockByMoneyButton.SetActive(true);
			unlockMoneyShow.text="$"+unlockMoney[hasUnlock-2];
		}
		else{
			unlockByMoneyButton.SetActive(false);
		}
	
		//只有已经解锁了，才可升级
		expGroup.gameObject.SetActive (selectedItem.skillItemData.IsUnlocked && selectedItem.skillItemData.NowSkillLevel < selectedItem.skillItemData.MaxLevel);
		// The ad button is shown only while a positive cost remains, and the text shows 0 in place
		// of a negative cost.
		watchAdButton.SetActive (unlockNextNum > 0);
		needGold.text = string.Empty + (unlockNextNum > 0 ? unlockNextNum.ToString() : "0");

		// The target is the experience ratio, for example 50/100 = 0.5, and it can exceed 1.
		nowExpLerp.targetValue = GetNowItemExp ();

		//更新面板
		skillDetailIcon.sprite = selectedItem.skillIcon.sprite;
		// The description number is `RewardAdd` × 100 × level, so 0.05 at level 2 gives 10.
		skillDetailDescrible.text = string.Format(selectedItem.skillItemData.DescribleText,selectedItem.skillItemData.RewardAdd * 100 * selectedItem.skillItemData.NowSkillLevel);
		skillDetailName.text = selectedItem.skillItemData.SkillName;
		expShow.text = string.Empty + Main.Sington().GetUserData().exp + "/" + upgradeNeedExp;
		//显示等级
		levellNow.text = "等级:" + selectedItem.skillItemData.NowSkillLevel;

	}
	//广告解锁
	public void WatchUnlockAd()
	{
		SDKManager.Instance().WatchRewardAd(this);
		AnalyticsEvent.LogUnlockItemClickEvent("Unlock skill", "ByWatch Ad");
	}
	public override void OnRewardAdCompleted ()
	{
		// Each completed ad lowers the next diamond cost by `watchCostNum`.
		GetHasWatchNum++;
		UpdateSkillDetail ();
		AnalyticsEvent.LogItemSuccessEvent("Unlock skill", "ByWatch Ad");
	}
	/// <summary>
	/// 现在升级经验的完成度
	/// </summary>
	public float GetNowItemExp()
	{
		return (float)Main.Sington().GetUserData().exp / (float)upgradeNeedExp;
	}
	#region 控制机制
	/// <summary>
	/// 判断当前经验是可以升级
	/// </summary>
	/// <returns><c>true</c>, if can upgrate was  gotten, <c>false</c> otherwise.</returns>
	public bool GetCanUpgrate()
	{
		return Main.Sington ().GetUserData ().exp >= upgradeNeedExp ? true : false;
	}
	/// <summary>
	/// 解锁的button点击.
	/// </summary>
	public void UnlockButtonClicked()
	{
		// When the cost is zero or negative the check passes and no diamonds are taken. The ad
		// count is then reset so the next skill starts at its full table price.
		if (Main.Sington ().GetUserData ().diamond >= unlockNextNum) {
			//解锁
			selectedItem.skillItemData.IsUnlocked = true;
			//钻石损失
			Main.Sington ().GetUserData ().diamond -= unlockNextNum > 0 ? unlockNextNum : 0;
			GetHasWatchNum = 0;
			UpdateSkillDetail ();
			selectedItem.IntiSkillItem ();
		} else {
			InfoWindowsCtrl.AddInfo (gameObject, "没有足够的钻石\n\n钻石可以在任务模式赚取", string.Empty, true, string.Empty, "Dialog");
		}
	}
	public void UnlockButtonClickedByMoney()
	{
		// The index comes from `hasUnlock` as set by the last `UpdateSkillDetail`, so it is only
		// in range while the purchase button is visible.
		SDKManager.Instance().BillItem(this,unlockMoneyKey[hasUnlock-2]);
		AnalyticsEvent.LogItemClickEvent("unlock license", "ByDollar");
	}
	public override void BuySucceeded ()
	{
		base.BuySucceeded ();
		// Unlike the diamond path, this does not reset the ad count.
		selectedItem.skillItemData.IsUnlocked = true;
		UpdateSkillDetail ();
		selectedItem.IntiSkillItem ();
		AnalyticsEvent.LogItemSuccessEvent("unlock license", "ByDollar");
	}

	/// <summary>
	/// 升级的button点击.
	/// </summary>
	public void UpgrateButtonClicked()
	{
		if (GetCanUpgrate ()) {
			//技能等级增加
			selectedItem.skillItemData.NowSkillLevel++;
			//经验损失
			Main.Sington ().GetUserData ().exp -= upgradeNeedExp;
			// The bar is emptied with the interpolator switched off during the first refresh, and
			// then switched back on.
			nowExp.fillAmount = 0;
			nowExpLerp.enabled = false;

			UpdateSkillDetail ();
			nowExpLerp.enabled = true;
			//更新项目状态
			selectedItem.IntiSkillItem ();
			// A second refresh is needed because the detail icon copies the item's sprite, which
			// `IntiSkillItem` has just reloaded.
			UpdateSkillDetail ();
		} else {
			//获得经验提示框，没有经验！
			InfoWindowsCtrl.AddInfo (gameObject, "没有足够的经验\n\n经验P可以在任务模式赚取", string.Empty, true, string.Empty, "Dialog");
		}
	}
	#endregion

	//返回
	public void BackButtonClicked()
	{
		WidgetManager.Instance.Pop (true);
		UITween.SetTweenHide("HideGarage");
	}
	//添加经验
	public void AddExp(int _exp)
	{
		// `_exp` is added without a bound, and the detail panel is refreshed right away.
		Main.Sington().GetUserData().exp += _exp;
		UpdateSkillDetail();
	}

}
