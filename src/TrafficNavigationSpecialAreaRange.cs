using UnityEngine;

/// <summary>
/// The range of a special area; TrafficCrossGroup derives from it to mark crossing areas.
/// </summary>
public class TrafficNavigationSpecialAreaRange : MonoBehaviour
{
}
