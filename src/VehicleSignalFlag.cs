using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One lamp or indicator of the car. VehicleSignalManager switches it on or off according to its signal
/// type; while on, its items are shown, and the indicator types blink them.
/// </summary>
public class VehicleSignalFlag : MonoBehaviour
{
    public enum SignalType
    {
        BrakingLight,
        WarningIndicator,
        TurnLeftIndicator,
        TurnRightIndicator,
        TurnLeftAndWarningIndicator,
        TurnRightAndWarningIndicator,
        ReverseLight,
        Wiper,
        HeadLightOff,
        HeadLightLowBeam,
        HeadLightHighBeam,
        HeadLight
    }

    public SignalType signalType;
    /// <summary>
    /// The objects shown while the signal is on (the lit lamp). CheckItems fills an empty list with the
    /// flag's child objects.
    /// </summary>
    public List<GameObject> items = new List<GameObject>();
    /// <summary>Seconds lit and then seconds dark for the blinking indicator types.</summary>
    public float flashInterval = 0.5f;

    bool isOn = false;
    float flashTime = 0;

    /// <summary>
    /// Indicators blink; every other type stays lit while on.
    /// </summary>
    bool IsFlashing
    {
        get
        {
            return signalType == SignalType.WarningIndicator || signalType == SignalType.TurnLeftIndicator || signalType == SignalType.TurnRightIndicator
                || signalType == SignalType.TurnLeftAndWarningIndicator || signalType == SignalType.TurnRightAndWarningIndicator;
        }
    }

    /// <summary>
    /// Switching on from off starts the blink lit; switching on again while on keeps the blink going.
    /// Items not yet checked (a flag the manager dropped or a head-beam lamp) are checked first.
    /// </summary>
    public void ToggleSignal(bool on)
    {
        if (items.Count == 0)
        {
            CheckItems();
        }
        if (on && !isOn)
        {
            flashTime = 0;
        }
        isOn = on;
        FreshItems();
    }

    /// <summary>
    /// Drops missing items; an empty list is filled with the flag's child objects.
    /// </summary>
    public void CheckItems()
    {
        items.RemoveAll(item => item == null);
        if (items.Count == 0)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                items.Add(transform.GetChild(i).gameObject);
            }
        }
    }

    void Update()
    {
        if (isOn && IsFlashing)
        {
            flashTime += Time.deltaTime;
            FreshItems();
        }
    }

    void FreshItems()
    {
        // A blinking lamp is lit for the first flashInterval of each period of two intervals.
        bool show = isOn && (!IsFlashing || flashTime % (flashInterval * 2) < flashInterval);
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i] != null && items[i].activeSelf != show)
            {
                items[i].SetActive(show);
            }
        }
    }
}
