/*
 * Holds lookup tables for trailers and stop points. `GetTrailerItem` searches by GameObject name
 * and logs an error and returns null on a miss. `GetPointInfo` returns the first entry matching
 * the type, or a new default. `GetTrailOilCost` returns 0 without a trailer and otherwise returns
 * the cost of the current mission's trailer.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrailerLoader : MonoBehaviour {

	public TrailerItem[] itemLoaders;

	public GameObject stopItem;

	public List<SavePoint.PointnfoClass> pointloader = new List<SavePoint.PointnfoClass>();
	//获取一个挂车的信息
	public TrailerItem GetTrailerItem(string trailername)
	{
		for (int i = 0; i < itemLoaders.Length; i++) {
			if (itemLoaders [i].name == trailername) {
				return itemLoaders [i];
			}
		}

		Debug.LogError ("loader don't have this loader" + trailername);
		return null;
	}
	public SavePoint.PointnfoClass GetPointInfo(SavePoint.StopItemType type)
	{
		SavePoint.PointnfoClass tempInfo = new SavePoint.PointnfoClass ();
		for (int i = 0; i < pointloader.Count; i++) {
			if (type == pointloader [i].itemType) {
				tempInfo = pointloader [i];
				break;
			}
		}
		return tempInfo;
	}
	public float GetTrailOilCost()
	{
		if (!CarInfo.GetSingle().IsHaveLoader) {
			return 0;
		}

		// The trailer type's `ToString` must equal an item's GameObject name, or the lookup
		// returns null.
		return GetTrailerItem(MissionManager.single.nowMission.TrailType.ToString()).oilCost;
	}
}
