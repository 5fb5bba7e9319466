using UnityEngine;
using GameDataEditor;

/// <summary>
/// Rule controller of a parking level: the player's car and its rigidbody, the level time and
/// whether the player is in the car. In career mode it decides the level once: parked in parkArea
/// before the time runs out wins, the time reaching 0 first fails.
/// </summary>
public class CarParkGameRule : MonoBehaviour
{
	public static CarParkGameRule single;

	public VehicleController userCar;
	public ParkArea parkArea;
	public CarParkUICtrl uiCtrl;
	/// <summary>
	/// Seconds left in the level, counted down to 0; CarParkUICtrl shows it as mm:ss. A career
	/// level takes it from the player's level entry in the data file.
	/// </summary>
	public float time = 120;

	bool decided;

	public Rigidbody userCarRigidbody
	{
		get { return userCar.GetComponent<Rigidbody>(); }
	}

	/// <summary>
	/// The player is in the car while its controller is usable (RideTriger switches it).
	/// </summary>
	public bool isInCar
	{
		get { return userCar.isCanUse; }
	}

	void Awake()
	{
		single = this;
	}

	void Start()
	{
		if (ModeInfo.GetSington().IsInCareerMode())
		{
			time = GDEDataExtensions.GetDataList<GDELevelDataData>()[Main.Sington().GetUserData().nowlevel - 1].Time;
		}
	}

	void Update()
	{
		time = Mathf.Max(0, time - Time.deltaTime);
		if (decided || !ModeInfo.GetSington().IsInCareerMode())
			return;
		if (parkArea.succeed)
		{
			decided = true;
			uiCtrl.OpenWin();
		}
		else if (time == 0)
		{
			decided = true;
			uiCtrl.OpenFail();
		}
	}
}
