/*
 * Holds the reward settings for each day and writes them into the CoinItem entries of a
 * DailyBonusControl's dayList, matching the two by index.
 */
using UnityEngine;

public class DayBonusData : MonoBehaviour
{
	public DailyBonusControl dailyBonusControl;
	public dayData[] datDatas;
	[System.Serializable]
	public class dayData
	{
		public Sprite moneyicon;
		public int money;
		public int aDMoney;
		public string dayname="DAY1";
	}
	void Start()
	{
		if (dailyBonusControl==null) {
			dailyBonusControl=FindObjectOfType<DailyBonusControl>();
		}
	}
	/// <summary>
	/// Runnable from the Inspector context menu, but dailyBonusControl must already be set there,
	/// because the fallback lookup only runs in Start.
	/// </summary>
	[ContextMenu("FreshData")]
	public void FreshData()
	{
		// The loop is bounded by dayList.Count, so datDatas needs at least as many entries as
		// dayList.
		for (int i=0; i<dailyBonusControl.dayList.Count; i++) {
			CoinItem item=(CoinItem)dailyBonusControl.dayList[i];
			item.icon.sprite=datDatas[i].moneyicon;
			item.icon.SetNativeSize();
			item.nomalReward.text="+"+datDatas[i].money;
			item.ADReward.text="+"+datDatas[i].aDMoney;
			item.dayText.text=datDatas[i].dayname;
		}
	}
}
