using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

/// <summary>
/// Mission-list UI: lists the picked missions, the Accept button is usable only for an acceptable
/// job, otherwise the watch-ad group shows; tracks the selected entry, centres the map on its start
/// point, and shows the accepted mission.
/// </summary>
public class MissionUIManager : MonoBehaviour
{
	public static MissionUIManager single;

	public Button acceptButton;
	public GameObject watchAdGroup;
	/// <summary>
	/// The first entry is selected at start: MissionItem clears the previous selection before
	/// storing the new one.
	/// </summary>
	public MissionItem missionItemSelected;
	/// <summary>
	/// Each listed mission is a clone of the (inactive) template, beside it under its parent.
	/// </summary>
	public MissionItem itemTemplate;
	/// <summary>
	/// The entry with isShowItem that shows the accepted mission.
	/// </summary>
	public MissionItem showItem;
	/// <summary>
	/// The map content, and its point markers named after the GDEMissionPointData keys.
	/// </summary>
	public RectTransform map;
	public RectTransform[] mapPoints;

	void Awake()
	{
		single = this;
	}

	/// <summary>
	/// Lists the missions whose keys CarInfo keeps; all the data file's missions are picked afresh
	/// when TimeSystem says the list is due for a refresh.
	/// </summary>
	void Start()
	{
		acceptButton.onClick.AddListener(AcceptMission);
		CarInfo info = CarInfo.GetSingle();
		if (TimeSystem.GetSingle().CanAutoFreshDataList)
		{
			info.MissionItems = string.Join(",", GDEDataExtensions.GetDataList<GDEMissionItemData>().Select(m => m.Key));
			PlayerPrefs.SetString(TimeSystem.GetSingle().lastRefreshTime, (DateTime.Now - DateTime.MinValue).TotalSeconds.ToString());
		}
		foreach (string key in info.MissionItems.Split(','))
		{
			MissionItem item = Instantiate(itemTemplate);
			item.transform.SetParent(itemTemplate.transform.parent);
			item.itemData = key.TryGetCustom<GDEMissionItemData>();
			item.IntiItem();
			item.gameObject.SetActive(true);
			if (missionItemSelected == null)
			{
				missionItemSelected = item;
				item.SetBgSprite(true);
			}
		}
		if (info.IsHaveMission)
			ShowNowMission();
	}

	/// <summary>
	/// Accept: the selected mission becomes the saved current one, its time limit (if any) starts
	/// and its trailer is hitched; the drive is saved with the trailer where it stands.
	/// </summary>
	public void AcceptMission()
	{
		GDEMissionItemData mission = missionItemSelected.itemData;
		CarInfo info = CarInfo.GetSingle();
		info.IsHaveMission = true;
		info.NowMissionKey = mission.Key;
		info.NowSourcePointKey = mission.StartPoint;
		if (mission.LimitTime > 0)
			TimeSystem.GetSingle().SetTargetTime(mission.LimitTime);
		info.IsHaveLoader = true;
		MissionManager.single.HitchTrailer(mission);
		MissionManager.single.SaveCarPosition();
		MissionManager.single.SaveTrailerPosition();
		ShowNowMission();
	}

	void ShowNowMission()
	{
		showItem.itemData = CarInfo.GetSingle().NowMissionKey.TryGetCustom<GDEMissionItemData>();
		showItem.IntiItem();
	}

	public void ToggleButtonCanClicked(Button button, bool canClick)
	{
		button.enabled = canClick;
	}

	public void ToggleGameobject(GameObject obj, bool show)
	{
		obj.SetActive(show);
	}

	/// <summary>
	/// Moves the map so that the selected mission's start point sits at its centre.
	/// </summary>
	public void SetMapPosition()
	{
		string startPoint = missionItemSelected.itemData.StartPoint;
		for (int i = 0; i < mapPoints.Length; i++)
		{
			if (mapPoints[i].name == startPoint)
			{
				map.localPosition = -mapPoints[i].localPosition;
				break;
			}
		}
	}
}
