using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A group of head-beam lamps driven by the beam state id (0 = off, 1 = low beam, 2 = high beam). The
/// group switches its own lamps, so the manager takes them out of its general list with RemoveRanger.
/// </summary>
public class VehicleSignalHeadBeamFlag : MonoBehaviour
{
    /// <summary>
    /// The lamps of the group. Each is lit by its signal type: HeadLightOff in state 0, HeadLightLowBeam
    /// in state 1, HeadLightHighBeam in state 2, any other type whenever the beams are on.
    /// </summary>
    public List<VehicleSignalFlag> headBeamStates = new List<VehicleSignalFlag>();

    /// <summary>
    /// Removes the given lamps from signalFlags, so the general state refresh leaves them to their group.
    /// </summary>
    public static void RemoveRanger(ref List<VehicleSignalFlag> signalFlags, List<VehicleSignalFlag> states)
    {
        for (int i = 0; i < states.Count; i++)
        {
            signalFlags.Remove(states[i]);
        }
    }

    public void SetHeadBeamState(int stateId)
    {
        for (int i = 0; i < headBeamStates.Count; i++)
        {
            VehicleSignalFlag flag = headBeamStates[i];
            if (flag == null)
            {
                continue;
            }
            if (flag.signalType == VehicleSignalFlag.SignalType.HeadLightOff)
            {
                flag.ToggleSignal(stateId == 0);
            }
            else if (flag.signalType == VehicleSignalFlag.SignalType.HeadLightLowBeam)
            {
                flag.ToggleSignal(stateId == 1);
            }
            else if (flag.signalType == VehicleSignalFlag.SignalType.HeadLightHighBeam)
            {
                flag.ToggleSignal(stateId == 2);
            }
            else
            {
                flag.ToggleSignal(stateId != 0);
            }
        }
    }
}
