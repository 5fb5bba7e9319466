using UnityEngine;

/// <summary>
/// The range of the special area on this object or a parent: a point within radius of it is in that
/// area. TrafficCrossGroup derives from it to mark crossing areas.
/// </summary>
public class TrafficNavigationSpecialAreaRange : MonoBehaviour
{
    public float radius = 10;
}
