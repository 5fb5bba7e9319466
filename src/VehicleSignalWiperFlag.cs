/*
 * Animates a wiper by rotating itemRoot between the hideValue and showValue Euler angles. A timer
 * counts down from wiperDuration and restarts while the wiper is on. Once turned off, it finishes
 * the current sweep and rests at 0.
 */
using UnityEngine;

public class VehicleSignalWiperFlag : MonoBehaviour
{

    bool isInited = false;
    bool isOn = false;
    float _valuePercent;
    public float valuePercent
    {
        get
        {
            // A triangle wave that is 0 at both ends of the sweep and 1 at its middle. With
            // duration 1 and 0.75 left, |0.25/0.5| = 0.5, so the result is 0.5.
            _valuePercent = 1- Mathf.Clamp01(Mathf.Abs(((wiperTimeLeft - wiperDuration / 2) / (wiperDuration / 2))));
            return _valuePercent;
        }
    }
    [SerializeField]
    float wiperTimeLeft=0;
    public float wiperDuration = 1;
    public Transform itemRoot;
    public Vector3 hideValue;
    public Vector3 showValue;

    private void Reset()
    {
        itemRoot = this.gameObject.transform;
    }

    private void Update()
    {
        if (itemRoot==null)
        {
            return;
        }
        // After switching off, the countdown continues until the sweep ends. The timer then stays
        // at 0, which gives valuePercent 0 and the hide pose.
        if (isOn|| wiperTimeLeft>0)
        {
            wiperTimeLeft -= Time.deltaTime;
            if (wiperTimeLeft <= 0)
            {
                if (isOn==true)
                {
                    wiperTimeLeft = wiperDuration;
                }
                else
                {
                    wiperTimeLeft = 0;
                }
                
            }
        }
        // The rotation is applied every frame, even while idle, so the pose always matches the
        // timer.
        FreshWiper();
        
    }
    [ContextMenu("FreshWiper")]
    void FreshWiper()
    {
        itemRoot.localRotation = Quaternion.Euler(Vector3.Lerp(hideValue,showValue,valuePercent));
    }
    public void Init()
    {
        if (isInited)
        {
            return;
        }
        wiperTimeLeft = wiperDuration;
        isInited = true;
        isOn = false;
    }
    public void ToggleWiper(bool flag)
    {
        isOn = flag;
    }
}
