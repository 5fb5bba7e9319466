using UnityEngine;

/// <summary>
/// A special area: a navigation point inside it navigates from the area's navigationPoint instead of its
/// own position.
/// </summary>
public class TrafficNavigationSpecialArea : MonoBehaviour
{
    public Transform navigationPoint;
}
