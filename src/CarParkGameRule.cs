using UnityEngine;

/// <summary>
/// Rule controller of a parking level: the player's car and its rigidbody, the level time and
/// whether the player is in the car.
/// </summary>
public class CarParkGameRule : MonoBehaviour
{
	public static CarParkGameRule single;

	public VehicleController userCar;
	/// <summary>
	/// Seconds left in the level, counted down to 0; CarParkUICtrl shows it as mm:ss.
	/// </summary>
	public float time = 120;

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

	void Update()
	{
		time = Mathf.Max(0, time - Time.deltaTime);
	}
}
