/*
 * Draws one wheel slice: background fills sized to the slice's share of a circle and coloured from
 * a list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LotteryWheelElement : LotteryBaseElement
{
    public Transform bgItemParent;
    public List<Image> bgFills = new List<Image>();

    public void SetAngleView(float angle)
    {
        // A 60° slice gives fillAmount 1/6.
        var fillAmount = angle / 360f;
        for (int i = 0; i < bgFills.Count; i++)
        {
            bgFills[i].fillAmount = fillAmount;
        }

        if (bgItemParent != null)
        {
            // Turns the contents by half the slice angle, e.g. 30° for a 60° slice.
            bgItemParent.localEulerAngles = Vector3.back * angle * .5f;
        }
    }

    public void SetColorView(List<Color> colors)
    {
        for (int i = 0; i < bgFills.Count; i++)
        {
            // colors needs at least as many entries as bgFills.
            bgFills[i].color = colors[i];
        }
    }
}
