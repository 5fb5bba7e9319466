using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

/// <summary>
/// Mission-mode controller: holds the current mission, the stop-point info loader and the park
/// areas that are re-armed when the car leaves a stop, saves the car and trailer pose through
/// CarInfo and restores them at the start of the level, and uses fuel while the car drives.
/// </summary>
public class MissionManager : MonoBehaviour
{
	public static MissionManager single;

	public GDEMissionItemData nowMission;
	public TrailerLoader loader;
	/// <summary>
	/// Park areas of the stop points; SavePoint turns them all back on when the ParkCube leaves.
	/// </summary>
	public List<ParkArea> saveparkList = new List<ParkArea>();
	/// <summary>
	/// The trailer hitched to the car; saved only while CarInfo says a trailer is loaded.
	/// </summary>
	public Transform trailer;

	Vector3 lastCarPosition;

	void Awake()
	{
		single = this;
	}

	/// <summary>
	/// In mission mode restores the saved drive: the accepted mission and its time limit, the car's
	/// pose and the hitched trailer's; then fades out the black mask. Other modes turn this off.
	/// </summary>
	void Start()
	{
		if (!ModeInfo.GetSington().IsInMissionMode())
		{
			enabled = false;
			return;
		}
		CarInfo info = CarInfo.GetSingle();
		if (info.IsHaveMission)
		{
			nowMission = info.NowMissionKey.TryGetCustom<GDEMissionItemData>();
			if (nowMission.LimitTime > 0)
				TimeSystem.GetSingle().RecovyMissionTimeLimit();
		}
		Transform car = CarParkGameRule.single.userCar.transform;
		if (info.CarHasSaved)
		{
			car.position = info.CarPosition;
			car.eulerAngles = info.CarAngle;
		}
		if (info.IsHaveLoader)
		{
			HitchTrailer(nowMission);
			trailer.position = info.TrailerPosition;
			trailer.eulerAngles = info.TrailerAngle;
		}
		lastCarPosition = car.position;
		FindObjectOfType<CarParkUICtrl>().HideMask(2);
	}

	/// <summary>
	/// Fuel drops by the distance driven times the hitched trailer's cost per distance, except while
	/// OilAdder.decreaseOil is off (at a gas station).
	/// </summary>
	void Update()
	{
		Vector3 carPosition = CarParkGameRule.single.userCar.transform.position;
		if (OilAdder.GetSington().decreaseOil)
			OilAdder.GetSington().oil -= Vector3.Distance(carPosition, lastCarPosition) * loader.GetTrailOilCost();
		lastCarPosition = carPosition;
	}

	/// <summary>
	/// Makes the mission picked in the mission list the current one, unless a mission is accepted:
	/// that one stays current, as its trailer's fuel cost is read from it.
	/// </summary>
	public void MissionSelected()
	{
		if (!CarInfo.GetSingle().IsHaveMission)
			nowMission = MissionUIManager.single.missionItemSelected.itemData;
	}

	/// <summary>
	/// Makes mission the current one and hitches its trailer: the loader's trailer named after its
	/// TrailType.
	/// </summary>
	public void HitchTrailer(GDEMissionItemData mission)
	{
		nowMission = mission;
		trailer = loader.GetTrailerItem(mission.TrailType.ToString()).transform;
		trailer.gameObject.SetActive(true);
	}

	/// <summary>
	/// Saves the player's car position and angle in CarInfo (which also marks the car as saved).
	/// </summary>
	public void SaveCarPosition()
	{
		Transform car = CarParkGameRule.single.userCar.transform;
		CarInfo.GetSingle().CarPosition = car.position;
		CarInfo.GetSingle().CarAngle = car.eulerAngles;
	}

	/// <summary>
	/// Saves the trailer position and angle in CarInfo when a trailer is loaded.
	/// </summary>
	public void SaveTrailerPosition()
	{
		if (!CarInfo.GetSingle().IsHaveLoader)
			return;
		CarInfo.GetSingle().TrailerPosition = trailer.position;
		CarInfo.GetSingle().TrailerAngle = trailer.eulerAngles;
	}
}
