using UnityEngine;

/// <summary>
/// Parking-spot detector: while its center trigger counts the ParkCube the car is parked, and
/// time sums the seconds spent there. SavePoint clears all three when the car leaves.
/// </summary>
public class ParkArea : MonoBehaviour
{
	public ParkTriger center;
	public bool succeed;
	public float time;

	void Update()
	{
		if (center.hitCount > 0)
		{
			succeed = true;
			time += Time.deltaTime;
		}
	}
}
