using UnityEngine;

/// <summary>
/// The car's player-drive controller: the Vertical axis drives, the Horizontal axis steers, only
/// while the player is in the car (isCanUse) and no script is moving it (canControl).
/// </summary>
public class VehicleController : MonoBehaviour
{
	/// <summary>
	/// Set by RideTriger on getting in (true) and out (false).
	/// </summary>
	public bool isCanUse;
	/// <summary>
	/// Cleared by SavePoint while it moves the car into a spot.
	/// </summary>
	public bool canControl = true;
	public float speed = 10;
	public float turnSpeed = 60;

	void Update()
	{
		if (!isCanUse || !canControl)
			return;
		float drive = Input.GetAxis("Vertical");
		// Steering turns the car only while it moves, and reverses with it.
		transform.Rotate(0, Input.GetAxis("Horizontal") * drive * turnSpeed * Time.deltaTime, 0);
		transform.Translate(0, 0, drive * speed * Time.deltaTime);
	}
}
