using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

/// <summary>
/// Mission-mode controller: holds the current mission, the stop-point info loader and the park
/// areas that are re-armed when the car leaves a stop, and saves the car and trailer pose through
/// CarInfo.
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

	void Awake()
	{
		single = this;
	}

	/// <summary>
	/// Makes the mission picked in the mission list the current one.
	/// </summary>
	public void MissionSelected()
	{
		nowMission = MissionUIManager.single.missionItemSelected.itemData;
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
