/*
 * Drives a vehicle's lamps, wipers and dashboard from a car controller. Each frame, Update reads
 * throttle, steering and Rigidbody velocity and turns them into braking, reverse and
 * turn-indicator flags. It then pushes every flag to the child VehicleSignalFlag components and
 * refreshes the speed and rpm gauges. Headlight, wiper and indicator changes made through the
 * public methods are also copied to any added managers' components. Init runs once and collects
 * the child components when none are serialized. It then resets everything to off, so headlight
 * state 0 and wipers off are the starting point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class VehicleSignalManager : MonoBehaviour
{
    /// <summary>
    /// Guards Init so that calls from both Start and AddAdditionSignalManager set up the manager
    /// only once.
    /// </summary>
    bool isInited;

    public RCCCarControllerV2 userCar;
    [SerializeField]
    Rigidbody _Rigid;
    /// <summary>
    /// The Rigidbody is fetched lazily from userCar. When neither is set this returns null, and
    /// Update then does nothing.
    /// </summary>
    public Rigidbody Rigid
    {
        get
        {
            if (_Rigid == null && userCar != null)
            {
                _Rigid = userCar.GetComponent<Rigidbody>();
            }
            return _Rigid;
        }
    }

    public System.Collections.Generic.List<VehicleSignalHeadBeamFlag> headBeamFlags = new System.Collections.Generic.List<VehicleSignalHeadBeamFlag>();
    /// <summary>
    /// 0 means off, 1 low beam, 2 high beam, matching how the HeadLightOff, HeadLightLowBeam and
    /// HeadLightHighBeam flags are switched below.
    /// </summary>
    public int headBeamStateId=0;

    public bool inWiper = false;
    public System.Collections.Generic.List<VehicleSignalWiperFlag> windowWiperFlags = new System.Collections.Generic.List<VehicleSignalWiperFlag>();

    public bool autoTurnIndicator = true;
    public bool inBraking = false;
    public bool inWarningIndicator = false;
    public bool inTurnLeftIndicator = false;
    public bool inTurnRightIndicator = false;

    public AudioSource flashAudio;
    public Vector3 localVelocity = Vector3.zero;
    public bool InReverse = false;
    public AudioSource reverseAudio;

    public List<VehicleSignalFlag> signalFlags = new List<VehicleSignalFlag>();

    public float steerInput
    {
        get
        {
            if (userCar != null)
            {
                return userCar.steerInput;
            }
            return 0;
        }
    }
    public float gasInput
    {
        get
        {
            if (userCar != null)
            {
                return userCar.gasInput ;
            }
            return 0;
        }

    }
    /// <summary>
    /// Always false, so braking comes only from throttle pushing against the direction of motion.
    /// </summary>
    public bool inHandbrakeInput
    {
        get
        {
            return false;
        }
    }

    public List<VehicleDashboardInfo> uIDashboards = new List<VehicleDashboardInfo>();
    public float speedValue = 0;
    public float currentHourSpeed
    {
        get
        {
            if (userCar != null)
            {
                return userCar.speed;
            }
            return 0;
        }
    }

    public float rpmValue = 0;
    public float rpm
    {
        get
        {
            if (userCar != null)
            {
                return userCar.engineRPM;
            }
            return 0;
        }
    }

    public float waterFillValue = 0f;

    public int gearIndex = 0;

    public bool inDarshBoardLightOn = false;
    public bool alwaysKeepDashboardLightOn = true;
    public List<DashBoardMaterial> dashBoardMaterials = new List<DashBoardMaterial>();

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset, which fills in the car
    /// and Rigidbody references automatically.
    /// </summary>
    void Reset()
    {
        GetComponent();
    }

    [ContextMenu("GetComponent")]
    void GetComponent()
    {
        userCar = GetComponent<RCCCarControllerV2>();
        if (_Rigid == null && userCar != null)
        {
            _Rigid = userCar.GetComponent<Rigidbody>();
        }
    }

    void Start()
    {
        Init();
    }
    /// <summary>
    /// Order matters here: the car is found first, then flags are collected, audio is registered
    /// and items are checked. ToggleAllOff comes last so every component starts in a known off
    /// state.
    /// </summary>
    public void Init()
    {
        if (isInited)
        {
            return;
        }
        isInited = true;

        if (userCar == null)
        {
            userCar = GetComponent<RCCCarControllerV2>();
        }

        if (signalFlags.Count == 0)
        {
            GetSignalFlags();
        }
        SoundSetting.AdditionSoundAudio(flashAudio, true);
        SoundSetting.AdditionSoundAudio(reverseAudio, true);
        CheckItems();
        ToggleAllOff();
    }
    [ContextMenu("GetSignalFlags")]
    public void GetSignalFlags()
    {
        // A disabled flag is switched off and dropped from the list. After RemoveAt, i-- makes the
        // loop look at the same index again, so a following disabled flag that shifted into that
        // slot is not skipped.
        signalFlags.Clear();
        signalFlags.AddRange(gameObject.GetComponentsInChildren<VehicleSignalFlag>());
        for (int i = 0; i < signalFlags.Count; i++)
        {
            if (!signalFlags[i].enabled)
            {
                signalFlags[i].ToggleSignal(false);
                signalFlags.RemoveAt(i);
                i--;
            }
        }

        headBeamFlags.Clear();
        headBeamFlags.AddRange(gameObject.GetComponentsInChildren<VehicleSignalHeadBeamFlag>());
        for (int i = 0; i < headBeamFlags.Count; i++)
        {
            // The signal list is passed by reference, together with each head beam flag's states.
            VehicleSignalHeadBeamFlag.RemoveRanger(ref signalFlags, headBeamFlags[i].headBeamStates);
        }

        windowWiperFlags.Clear();
        windowWiperFlags.AddRange(gameObject.GetComponentsInChildren<VehicleSignalWiperFlag>());
        CheckItems();
    }
    [ContextMenu("ToggleAllOff")]
    public void ToggleAllOff()
    {
        SetHeadBeamState(0);
        ToggleWiper(false);

        inBraking = false;
        inWarningIndicator = false;
        inTurnLeftIndicator = false;
        inTurnRightIndicator = false;
        InReverse = false;
        FreshVehilceSignalState();
    }
    [ContextMenu("CheckItems")]
    public void CheckItems()
    {
        for (int i = 0; i < signalFlags.Count; i++)
        {
            if (signalFlags[i] == null)
            {
                continue;
            }
            signalFlags[i].CheckItems();
        }

    }
    private void Update()
    {
        if (Rigid == null)
        {
            return;
        }
        // Inputs are refreshed before signals, so the lamps reflect this frame's braking, reverse
        // and indicator values.
        FreshVehicleInputState();
        FreshVehilceSignalState();
        FreshAllValues();
    }

  
    public void FreshVehicleInputState()
    {
        // Converting velocity to local space makes z the forward speed: negative z means the car
        // is rolling backward relative to its facing. Braking is then true when throttle opposes
        // that motion. For example, gas 0.5 while z is -2 brakes, but gas -0.5 at z -2 does not.
        localVelocity = transform.InverseTransformDirection(Rigid.velocity);

        // 刹车逻辑
        inBraking = inHandbrakeInput || (gasInput > 0.1f && localVelocity.z < -0.1f) || (gasInput < -0.1f && localVelocity.z > 0.1f);


        // 倒车逻辑
        if (!InReverse && localVelocity.z < -0.1f && gasInput < -0.1f)
        {
            // Reverse turns on only when the car is moving backward with negative gas. It stays on
            // until the car moves forward with positive gas, so coasting or stopping with gas 0
            // keeps the last state.
            InReverse = true;
        }
        else if (InReverse && localVelocity.z > 0.1f && gasInput > 0.1f)
        {
            InReverse = false;
        }

        // 自动转向
        if (autoTurnIndicator)
        {
            // While autoTurnIndicator is set, these lines overwrite the indicators every frame
            // from steering. They turn an indicator on only while the throttle magnitude exceeds
            // 0.1.
            inTurnLeftIndicator = steerInput < -0.1f && Mathf.Abs(gasInput) > 0.1f;
            inTurnRightIndicator = steerInput > 0.1f && Mathf.Abs(gasInput) > 0.1f;
        }
    }

    [ContextMenu("FreshVehilceSignalState")]
    public void FreshVehilceSignalState()
    {
        // Audio is started or stopped only when its state differs from InReverse, so the clip is
        // not restarted every frame.
        if (reverseAudio != null)
        {
            if (InReverse && !reverseAudio.isPlaying)
            {
                reverseAudio.Play();
            }
            else if(!InReverse && reverseAudio.isPlaying)
            {
                reverseAudio.Stop();
            }
        }
        // Added managers' signal flags are driven by this manager's state, not their own.
        FreshVehilceSignalState(this, signalFlags);

        for (int i = 0; i < additionSignalManager.Count; i++)
        {
            FreshVehilceSignalState(this, additionSignalManager[i].signalFlags);
        }
    }

    /// <summary>
    /// Pressing an indicator that is already on turns it off. Pressing a different one switches to
    /// it alone. For example, with left on, pressing right gives left = CheckToggleIndicator(true,
    /// false) = false and right = CheckToggleIndicator(false, true) = true.
    /// </summary>
    public void ToggleTurnAndWarningIndicator(VehicleSignalFlag.SignalType indicator)
    {
        var inLeft = indicator == VehicleSignalFlag.SignalType.TurnLeftIndicator;
        var inRight = indicator == VehicleSignalFlag.SignalType.TurnRightIndicator;
        var inWarning= indicator == VehicleSignalFlag.SignalType.WarningIndicator;

        inLeft = CheckToggleIndicator(inTurnLeftIndicator, inLeft);
        inRight = CheckToggleIndicator(inTurnRightIndicator, inRight);
        inWarning = CheckToggleIndicator(inWarningIndicator, inWarning);

        // All three are cleared and pushed to the flags once before the new values are applied.
        inTurnLeftIndicator = false;
        inTurnRightIndicator = false;
        inWarningIndicator = false;

        FreshVehilceSignalState();


        inTurnLeftIndicator = inLeft;
        inTurnRightIndicator = inRight;
        inWarningIndicator = inWarning;
        // The click sound is stopped and replayed only if some indicator stays on, so it restarts
        // with the new indicator.
        if (flashAudio != null)
        {
            flashAudio.Stop();
            if (inTurnLeftIndicator || inTurnRightIndicator || inWarningIndicator)
            {
                flashAudio.Play();
            }
        }
        FreshVehilceSignalState();
    }
    /// <summary>
    /// Returns true only when the target is requested and was not already on: (false, true) gives
    /// true, and (true, true) gives false.
    /// </summary>
    static bool CheckToggleIndicator(bool oldIndicator,bool targetIndicator)
    {
        if (oldIndicator && targetIndicator)
            oldIndicator = false;
        else
            oldIndicator = targetIndicator;
        return oldIndicator;
    }

    /// <summary>
    /// Matches each flag's type to one of the manager's fields and skips null entries. HeadLight is
    /// on for both low and high beam. Flag types not listed here are left untouched.
    /// </summary>
    static void FreshVehilceSignalState(VehicleSignalManager manager, List<VehicleSignalFlag> signalFlags)
    {

        if (manager == null || signalFlags == null)
        {
            return;
        }
        for (int i = 0; i < signalFlags.Count; i++)
        {
            if (signalFlags[i] == null)
            {
                continue;
            }
            if (signalFlags[i].signalType == VehicleSignalFlag.SignalType.BrakingLight)
            {
                signalFlags[i].ToggleSignal(manager.inBraking);
            }
            else if (signalFlags[i].signalType == VehicleSignalFlag.SignalType.WarningIndicator)
            {
                signalFlags[i].ToggleSignal(manager.inWarningIndicator);
            }
            else if (signalFlags[i].signalType == VehicleSignalFlag.SignalType.TurnLeftIndicator)
            {
                signalFlags[i].ToggleSignal(manager.inTurnLeftIndicator);
            }
            else if (signalFlags[i].signalType == VehicleSignalFlag.SignalType.TurnRightIndicator)
            {
                signalFlags[i].ToggleSignal(manager.inTurnRightIndicator);
            }
            else if (signalFlags[i].signalType == VehicleSignalFlag.SignalType.TurnLeftAndWarningIndicator)
            {
                signalFlags[i].ToggleSignal(manager.inTurnLeftIndicator || manager.inWarningIndicator);
            }
            else if (signalFlags[i].signalType == VehicleSignalFlag.SignalType.TurnRightAndWarningIndicator)
            {
                signalFlags[i].ToggleSignal(manager.inTurnRightIndicator || manager.inWarningIndicator);
            }
            else if (signalFlags[i].signalType == VehicleSignalFlag.SignalType.ReverseLight)
            {
                signalFlags[i].ToggleSignal(manager.InReverse);
            }

            else if (signalFlags[i].signalType == VehicleSignalFlag.SignalType.Wiper)
            {
                signalFlags[i].ToggleSignal(manager.inWiper);
            }

            else if (signalFlags[i].signalType == VehicleSignalFlag.SignalType.HeadLightOff)
            {
                signalFlags[i].ToggleSignal(manager.headBeamStateId == 0);
            }
            else if (signalFlags[i].signalType == VehicleSignalFlag.SignalType.HeadLightLowBeam)
            {
                signalFlags[i].ToggleSignal(manager.headBeamStateId == 1);
            }
            else if (signalFlags[i].signalType == VehicleSignalFlag.SignalType.HeadLightHighBeam)
            {
                signalFlags[i].ToggleSignal(manager.headBeamStateId == 2);
            }
            else if (signalFlags[i].signalType == VehicleSignalFlag.SignalType.HeadLight)
            {
                signalFlags[i].ToggleSignal(manager.headBeamStateId != 0);
            }

        }
    }


    [ContextMenu("NextHeadBeamState")]
    public void NextHeadBeamState()
    {
        SetHeadBeamState(GetNextHeadBeamState(headBeamStateId));
    }
    /// <summary>
    /// Cycles 0→1→2→0. Any value of 2 or more returns 0, and -1 returns 0.
    /// </summary>
    public static int GetNextHeadBeamState(int nowStateId)
    {
        return nowStateId < 2 ? nowStateId + 1 : 0;
    }
    /// <summary>
    /// Sets the state, pushes it to this manager's and added managers' head beam flags, then lights
    /// the dashboard when the headlights are on or alwaysKeepDashboardLightOn is set.
    /// </summary>
    public void SetHeadBeamState(int stateId)
    {
        headBeamStateId = stateId;
        SetHeadBeamState(this,headBeamFlags);

        for (int i = 0; i < additionSignalManager.Count; i++)
        {
            SetHeadBeamState(this, additionSignalManager[i].headBeamFlags);
        }

        SetDashBoardLightState(stateId!=0||alwaysKeepDashboardLightOn);
    }

    static void SetHeadBeamState(VehicleSignalManager manager,List<VehicleSignalHeadBeamFlag> headBeamFlags)
    {
        if (manager == null || headBeamFlags == null)
        {
            return;
        }
        for (int i = 0; i < headBeamFlags.Count; i++)
        {
            if (headBeamFlags[i] == null)
            {
                continue;
            }
            headBeamFlags[i].SetHeadBeamState(manager.headBeamStateId);
        }
    }


    /// <summary>
    /// Added managers' dashboard materials receive this manager's flag. Their own
    /// inDarshBoardLightOn field is not changed.
    /// </summary>
    public void SetDashBoardLightState(bool flag)
    {
        inDarshBoardLightOn = flag;
        SetDashBoardLightState(this, inDarshBoardLightOn);

        for (int i = 0; i < additionSignalManager.Count; i++)
        {
            SetDashBoardLightState(additionSignalManager[i], inDarshBoardLightOn);
        }
    }
    static void SetDashBoardLightState(VehicleSignalManager manager, bool flag)
    {
        if (manager == null  )
        {
            return;
        }
        DashBoardMaterial.ToggleState(manager.dashBoardMaterials, flag);
    }

    /// <summary>
    /// Flips the current wiper state and applies it to all wiper flags.
    /// </summary>
    public void ToggleWiper()
    {
        ToggleWiper(!inWiper);
    }
    public void ToggleWiper(bool flag)
    {
        inWiper = flag;
        // Wiper flags read inWiper from this manager, so the field must be set before this call.
        ToggleWiper(this, windowWiperFlags);

        for (int i = 0; i < additionSignalManager.Count; i++)
        {
            ToggleWiper(this, additionSignalManager[i].windowWiperFlags);
        }
    }
    static void ToggleWiper(VehicleSignalManager manager, List<VehicleSignalWiperFlag> wiperFlags)
    {
        if (manager == null || wiperFlags == null)
        {
            return;
        }
        for (int i = 0; i < wiperFlags.Count; i++)
        {
            if (wiperFlags[i] == null)
            {
                continue;
            }
            wiperFlags[i].ToggleWiper(manager.inWiper);

        }
    }

    [ContextMenu("FreshAllValues")]
    public void FreshAllValues()
    {
        // Speed and rpm come from the car, or 0 when no car is assigned, and are then sent to
        // every dashboard.
        speedValue = currentHourSpeed;
        rpmValue = rpm;
        waterFillValue = 0;
        gearIndex = 1;
        FreshSpeed();
        FreshRpm();
        FreshWaterValue();
        FreshGear();
    }
    [ContextMenu("FreshSpeed")]
    public void FreshSpeed()
    {
        VehicleDashboardInfo.FreshSpeed(uIDashboards, speedValue);
    }
    [ContextMenu("FreshRpm")]
    public void FreshRpm()
    {
        VehicleDashboardInfo.FreshRpm(uIDashboards, rpmValue);
    }
    [ContextMenu("FreshWaterValue")]
    public void FreshWaterValue()
    {
        VehicleDashboardInfo.FreshWaterValue(uIDashboards, waterFillValue);
    }
    [ContextMenu("FreshGear")]
    public void FreshGear()
    {
        VehicleDashboardInfo.FreshGear(uIDashboards, gearIndex);
    }

    /// <summary>
    /// Other managers whose headlight, wiper and signal components follow this manager's state.
    /// </summary>
    [SerializeField]
    List<VehicleSignalManager> additionSignalManager = new List<VehicleSignalManager>();

    public void AddAdditionSignalManager(VehicleSignalManager manager)
    {
        // Null and already-added managers are ignored. Init on the added manager does nothing if
        // it has already run. It is then synced to the current headlight and wiper state.
        if (manager != null && !additionSignalManager.Contains(manager))
        {
            additionSignalManager.Add(manager);
            manager.Init();
            manager.SetHeadBeamState(headBeamStateId);
            manager.ToggleWiper(inWiper);
        }
    }
    public void RemoveAdditionSignalManager(VehicleSignalManager manager)
    {
        // A null entry can also be removed from the list. A removed manager is switched all off so
        // its lamps do not stay in the last copied state.
        if (additionSignalManager.Contains(manager))
        {
            additionSignalManager.Remove(manager);
            if (manager != null)
            {
                manager.ToggleAllOff();
            }
        }
    }
}
