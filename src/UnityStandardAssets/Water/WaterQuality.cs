/*
 * Values rise with quality, Low 0 < Medium 1 < High 2, so quality levels can be compared
 * numerically.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0
    }
}
