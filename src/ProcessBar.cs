/*
 * Drives a UI progress display by moving a stored progress value toward a target and mapping it
 * onto whichever indicators are assigned. Fill sets the target, and both Fill and Update call
 * FreshProcess, which advances the current value and passes it to ShowProcess. The static
 * overloads forward one value to one or many bars and skip nulls.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Extensity.UtilityMethods;
using UnityEngine.UI;
using System;
using Extensity;
using Extensity.MeshToolkit;

public class ProcessBar : MonoBehaviour
{
    #region Property
    [SerializeField] [Range(0, 1)] private float targetProcess;
    public bool withoutTween;
    public bool useLerp;
    public Image slotImage;
    public Transform positionIndicator;
    public Vector3 startPosition;
    public Vector3 endPosition;
    public Transform rotationIndicator;
    public Vector3 startEuler;
    public Vector3 endEuler;
    public Transform scaleIndicator;
    public Vector3 startScale;
    public Vector3 endScale;
    public Image colorIndication;
    public Color startColor;
    public Color endColor;
    public CanvasGroup canvasGroupAlphaIndication;
    /// <summary>
    /// Starts at -1 so the first refresh snaps to the target instead of animating from zero.
    /// </summary>
    [SerializeField] private float currentProces = -1;
    public float tweenMoveSpeed = 100;
    public float unit = 0.001f;
    public Vector2 fillAcountRange = new Vector2(0, 1);
    public Vector2 alphaValues = new Vector2(0, 1);
    #endregion
    public void Fill(float value)
    {
        // Guards the division below, since a zero or negative step would make rounding
        // meaningless.
        if (unit <= 0)
        {
            unit = 0.001f;
        }
        // Snaps to a multiple of unit, e.g. 0.12345 with unit 0.001 gives RoundToInt(123.45)=123,
        // so 0.123.
        targetProcess = unit * (Mathf.RoundToInt(value / unit));
        FreshProcess();
    }
    public void Update()
    {
        // While tweening this refreshes every frame; with withoutTween it only refreshes when the
        // values differ.
        if (!withoutTween
            || currentProces != targetProcess)
        {
            FreshProcess();
        }
    }
    public void FreshProcess()
    {
        // Outside play mode, or before the first refresh, the value jumps straight to the target.
        if (currentProces < 0
            || withoutTween
            || !Application.isPlaying)
        {
            currentProces = targetProcess;
        }
        else
        {
            if (useLerp)
            {
                // Uses unscaled time so the bar still animates while timeScale is zero; with speed
                // 100 and a 0.016 s frame the factor 1.6 is clamped to 1, so it snaps.
                currentProces = Mathf.Lerp(currentProces, targetProcess, tweenMoveSpeed * Time.unscaledDeltaTime);
            }
            else
            {
                currentProces = Mathf.MoveTowards(currentProces, targetProcess, tweenMoveSpeed * Time.unscaledDeltaTime);
            }
        }
        ShowProcess(currentProces);
    }
    /// <summary>
    /// Each indicator is optional, and Unity's Lerp clamps value to 0..1 before interpolating.
    /// </summary>
    public void ShowProcess(float value)
    {
        if (slotImage != null)
        {
            slotImage.fillAmount = Mathf.Lerp(fillAcountRange.x, fillAcountRange.y, value);
        }
        if (positionIndicator != null)
        {
            positionIndicator.localPosition = Vector3.Lerp(startPosition, endPosition, value);
        }
        if (rotationIndicator != null)
        {
            rotationIndicator.localEulerAngles = Vector3.Lerp(startEuler, endEuler, value);
        }
        if (scaleIndicator != null)
        {
            scaleIndicator.localScale = Vector3.Lerp(startScale, endScale, value);
        }
        if (canvasGroupAlphaIndication != null)
        {
            canvasGroupAlphaIndication.alpha = Mathf.Lerp(alphaValues.x, alphaValues.y, value);
        }
        if (colorIndication != null)
        {
            colorIndication.color = Color.Lerp(startColor, endColor, value);
        }
    }
    #region Static
    public static void Fill(ProcessBar item, float value)
    {
        if (item == null)
        {
            return;
        }
        item.Fill(value);
    }
    public static void Fill(ProcessBar[] list, float value)
    {
        if (list == null || list.Length == 0)
        {
            return;
        }
        for (int i = 0; i < list.Length; i++)
        {
            ProcessBar.Fill(list[i], value);
        }
    }
    public static void Fill(List<ProcessBar> list, float value)
    {
        if (list == null || list.Count == 0)
        {
            return;
        }
        // Converts the list to an array so the array overload handles the per-item null checks.
        ProcessBar.Fill(list.ToArray(), value);
    }
    #endregion Static
}
