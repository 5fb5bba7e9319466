/*
 * Lottery control that spins a wheel to a chosen slice. ApplyLayout splits 360 degrees evenly
 * among items, turns each element to its slice and cycles colour sets across them. ExcuteAction
 * tweens rotationRoot to the target slice's angle plus extra full turns and calls Finish when
 * done. GetCurrentPointElementIndex maps the current z rotation back to a slice index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

public class LotteryWheelControl : LotteryBaseControl
{
    [Serializable]
    public class WheelColorData
    {
        public List<Color> bgColor = new List<Color>();
    }

    public float elementAngleValue = 30;
    public float selectorRotationOffset = 0f;
    public int additionRoundCount = 2;

    public Transform rotationRoot;

    public RotateMode rotateMode = RotateMode.FastBeyond360;
    public List<WheelColorData> wheelColorDatas = new List<WheelColorData>();

    protected override void ExcuteAction()
    {
        base.ExcuteAction();

        // With 6 items (60° each), index 2 and offset 0 the target is 120°, and with
        // additionRoundCount 2 the tween goes to 840°.
        var targetAngle = elementAngleValue * targetElementIndex + selectorRotationOffset;

        SetEase(rotationRoot.DOLocalRotate(Vector3.forward * (targetAngle + additionRoundCount * 360), duration, rotateMode).OnComplete(Finish));
    }

    public override void ApplyLayout()
    {
        base.ApplyLayout();
        elementAngleValue = 360f / items.Count;

        for (int i = 0; i < items.Count; i++)
        {
            var ele = items[i] as LotteryWheelElement;
            ele.SetAngleView(elementAngleValue);
            ele.transform.localEulerAngles = -Vector3.forward * elementAngleValue * i;
            if (wheelColorDatas.Count > 0)
            {
                var colorSet = wheelColorDatas[i % wheelColorDatas.Count];
                ele.SetColorView(colorSet.bgColor);
            }
        }
    }

    public override int GetCurrentPointElementIndex()
    {
        var ro = rotationRoot.localEulerAngles.z - selectorRotationOffset;

        // Rounding snaps to the nearest slice; near 360° that is slice 0 again, and below the offset
        // it wraps round to the last slices.
        var result = Mathf.RoundToInt(ro / elementAngleValue);

        // The double modulo keeps negative results in range: -1 with 6 items gives 5.
        return (result % items.Count + items.Count) % items.Count;
    }
}
