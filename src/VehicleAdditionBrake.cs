/*
 * Adds extra deceleration to an RCC car. Each frame `CheckBrakeState` decides whether this
 * applies: the car must be at or above `minApplyBrakeSpeed` and either using the handbrake,
 * braking while moving forward, or giving gas while moving backward. `ApplyAdditionBrake` keeps
 * the direction of travel and shrinks the speed by `additionBrakeSpeed`/3.6 per second.
 */
using UnityEngine;

public class VehicleAdditionBrake : MonoBehaviour
{
	public RCCCarControllerV2 targetCar;

	Rigidbody targetRigidbody;

	public float currentSpeed;

	public float minApplyBrakeSpeed = 10;

	public float additionBrakeSpeed = 20;

	public bool inAdditionBrake;

	Vector3 velocity = Vector3.zero;

	/// <summary>
	/// Fills in the car reference when the component is added or reset in the editor.
	/// </summary>
	void Reset()
	{
		targetCar = gameObject.GetComponent<RCCCarControllerV2> ();
	}

	// Use this for initialization
	void Start () 
	{
		if (targetCar != null) {
			targetRigidbody = targetCar.gameObject.GetComponent<Rigidbody> ();
		} else {
			// Disabling the component stops `Update` from running without a car.
			enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		inAdditionBrake = CheckBrakeState (targetCar, ref targetRigidbody, ref currentSpeed, minApplyBrakeSpeed);
		velocity = targetRigidbody.velocity;

		if (inAdditionBrake) {
			ApplyAdditionBrake ();
		}
	}

	void ApplyAdditionBrake()
	{
		velocity = targetRigidbody.velocity;	
		// With 20 and a `deltaTime` of 0.02, each frame removes about 0.11 from the speed.
		Vector3 newVelocity = velocity.normalized * (velocity.magnitude - (Time.deltaTime * (additionBrakeSpeed /3.6f)));
		targetRigidbody.velocity = newVelocity;
	}

	public static bool CheckBrakeState(RCCCarControllerV2 vehicle, ref Rigidbody vehicleRigidbody, ref float currentSpeed, float minApplyBrakeSpeed)
	{
		bool state = false;
		if (vehicle != null) {
			// The rigidbody is fetched only when missing and is written back through the
			// reference.
			if (vehicleRigidbody == null) {
				vehicleRigidbody = vehicle.GetComponent<Rigidbody> ();
			}

			currentSpeed = vehicle.speed;
			if (currentSpeed >= minApplyBrakeSpeed) {

				//get localSpace velocity.
				Vector3 velocity = vehicleRigidbody.transform.InverseTransformVector (vehicleRigidbody.velocity);

				if (!state && vehicle.handbrakeInput > 0.1f) {
					state = true;
				}

				// Local z points along the car's forward axis, so a positive z means the car is
				// moving forward.
				if(!state && (velocity.z > 0.1f && vehicle.brakeInput > 0.1f))
				{
					state = true;
				}

				if (!state && (velocity.z < -0.1 && vehicle.gasInput > 0.1f)) {
					state = true;
				}
			}
		} 

		return state;
	}
}
