using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    /// <summary>
    /// Direction of control's movement
    /// </summary>
    [Flags]
    public enum ControlMovementDirection
    {
        /// <summary>
        /// Horizontal only
        /// </summary>
        Horizontal = 1,
        /// <summary>
        /// Vertical only
        /// </summary>
        Vertical = 2,
        /// <summary>
        /// Both directions
        /// </summary>
        Both = Horizontal | Vertical,
    }
}
