using UnityEngine;

/// <summary>
/// The minimap on which the navigation path markers (Images) are drawn, as children of this object.
/// A world position (x, z) sits at map position (x, z) times scale when the markers use the map scale.
/// </summary>
public class MiniMap : MonoBehaviour
{
    public float scale = 1;
}
