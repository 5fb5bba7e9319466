using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One dashboard's gauges: speed and rpm as needle and text, the water gauge as a fill, the gear as text.
/// Any part left unset is skipped. The static methods update every dashboard of a list.
/// </summary>
public class VehicleDashboardInfo : MonoBehaviour
{
    public Transform speedNeedle;
    public Text speedText;
    public float maxSpeed = 240;

    public Transform rpmNeedle;
    public Text rpmText;
    public float maxRpm = 8000;

    public Image waterFill;

    public Text gearText;

    /// <summary>Needle z angles at zero and at the gauge's maximum.</summary>
    public float needleZeroAngle = 120;
    public float needleMaxAngle = -120;

    public float speed;
    public float rpm;
    public float waterValue;
    public int gear;

    public static void FreshSpeed(List<VehicleDashboardInfo> dashboards, float value)
    {
        for (int i = 0; i < dashboards.Count; i++)
        {
            if (dashboards[i] != null)
            {
                dashboards[i].SetSpeed(value);
            }
        }
    }

    public static void FreshRpm(List<VehicleDashboardInfo> dashboards, float value)
    {
        for (int i = 0; i < dashboards.Count; i++)
        {
            if (dashboards[i] != null)
            {
                dashboards[i].SetRpm(value);
            }
        }
    }

    public static void FreshWaterValue(List<VehicleDashboardInfo> dashboards, float value)
    {
        for (int i = 0; i < dashboards.Count; i++)
        {
            if (dashboards[i] != null)
            {
                dashboards[i].SetWaterValue(value);
            }
        }
    }

    public static void FreshGear(List<VehicleDashboardInfo> dashboards, int value)
    {
        for (int i = 0; i < dashboards.Count; i++)
        {
            if (dashboards[i] != null)
            {
                dashboards[i].SetGear(value);
            }
        }
    }

    void SetSpeed(float value)
    {
        speed = value;
        SetGauge(speedNeedle, speedText, value, maxSpeed);
    }

    void SetRpm(float value)
    {
        rpm = value;
        SetGauge(rpmNeedle, rpmText, value, maxRpm);
    }

    void SetWaterValue(float value)
    {
        waterValue = value;
        if (waterFill != null)
        {
            waterFill.fillAmount = Mathf.Clamp01(value);
        }
    }

    void SetGear(int value)
    {
        gear = value;
        if (gearText != null)
        {
            gearText.text = value.ToString();
        }
    }

    /// <summary>
    /// The needle turns from the zero angle to the max angle as the value goes from 0 to max, and stops
    /// at either end; the text shows the rounded value.
    /// </summary>
    void SetGauge(Transform needle, Text text, float value, float max)
    {
        if (needle != null)
        {
            needle.localEulerAngles = new Vector3(0, 0, Mathf.Lerp(needleZeroAngle, needleMaxAngle, Mathf.Clamp01(value / max)));
        }
        if (text != null)
        {
            text.text = Mathf.RoundToInt(value).ToString();
        }
    }
}
