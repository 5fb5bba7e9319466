using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A dashboard material that is lit or unlit: lighting sets its colour property to the lit colour,
/// unlighting to the unlit colour.
/// </summary>
[Serializable]
public class DashBoardMaterial
{
    public Material material;
    public string colorProperty = "_EmissionColor";
    public Color lightOnColor = new Color(1, 1, 1, 1);
    public Color lightOffColor = new Color(0, 0, 0, 1);

    public static void ToggleState(List<DashBoardMaterial> list, bool on)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].material != null)
            {
                list[i].material.SetColor(list[i].colorProperty, on ? list[i].lightOnColor : list[i].lightOffColor);
            }
        }
    }
}
