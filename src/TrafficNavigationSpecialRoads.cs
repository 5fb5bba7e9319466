using UnityEngine;

/// <summary>
/// Marks special roads for a navigation point (TrafficNavigationPoint.specialRoad).
/// </summary>
public class TrafficNavigationSpecialRoads : MonoBehaviour
{
}
