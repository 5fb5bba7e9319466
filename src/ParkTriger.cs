using UnityEngine;

/// <summary>
/// Counts overlapping objects named "ParkCube"; the count can exceed one, but target holds only the
/// latest, and is cleared once no ParkCube overlaps.
/// </summary>
public class ParkTriger : MonoBehaviour
{
    public int hitCount;
    public Transform target;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            hitCount++;
            target = other.transform;
        }
    }
    private void OnTriggerExit(Collider other)
    {

        if (other.gameObject.name == "ParkCube")
        {
            hitCount--;
            if (hitCount <= 0)
                target=null;
        }
    }
}
