// Replacement for the RCC (Realistic Car Controller) car controller: written from this game's calls, not the
// vendor's code. It holds the inputs and readings that VehicleSignalManager and VehicleAdditionBrake read;
// whatever drives the car (the host or a test) sets them.
using UnityEngine;

/// <summary>
/// The car's controller: its current driver inputs and readings. Steer input runs -1 (left) to 1 (right),
/// gas input -1 (reverse) to 1 (forward), brake and handbrake inputs 0 to 1.
/// </summary>
public class RCCCarControllerV2 : MonoBehaviour
{
	public float steerInput;
	public float gasInput;
	public float brakeInput;
	public float handbrakeInput;
	/// <summary>Speed in km/h.</summary>
	public float speed;
	public float engineRPM;
}
