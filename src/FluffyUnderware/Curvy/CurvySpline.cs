using UnityEngine;
using System;
using FluffyUnderware.DevTools.Extensions;

namespace FluffyUnderware.Curvy
{
    #region Enumerations

    /// <summary>
    /// Members take implicit values from 0 in declaration order; inserting one shifts every later
    /// value.
    /// </summary>
    public enum CurvyInterpolation
    {
        Linear,
        CatmullRom,
        TCB,
        Bezier
    }

    public enum CurvyOrientation
    {
        None,
        Dynamic,
        Static
    }

    public enum CurvyOrientationSwirl
    {
        None,
        Segment,
        AnchorGroup,
        AnchorGroupAbs
    }

    public enum CurvyClamping
    {
        /// <summary>
        /// No modification / clamping of TF (e.g. normal Spline behaviour)
        /// </summary>
        Clamp,
        /// <summary>
        /// Clamps TF at -Inf..1 and 0 .. +Inf
        /// </summary>
        Loop,
        /// <summary>
        /// Similar to Loop just more "wrapped"
        /// </summary>
        PingPong
    }

    public enum CurvyPositionMode
    {
        Relative,
        WorldUnits,
    }

    public enum CurvyPlane
    {
        XY,
        XZ,
        YZ,
    }

    /// <summary>
    /// Values are powers of two, so modes combine with bitwise OR: Direction | Length is 3, and all
    /// three together give 7. None (0) has no bit set.
    /// </summary>
    public enum CurvyBezierModeEnum
    {
        None = 0,
        Direction = 1,
        Length = 2,
        Connections = 4
    }

    /// <summary>
    /// Minus is -1 and the rest count on from it, so Sharp is 0, Plus is 1 and Auto is 2; Minus and
    /// Plus differ only in sign.
    /// </summary>
    public enum ConnectionHeadingEnum
    {
        Minus=-1,
        Sharp,
        Plus,
        Auto
    }

    public enum CurvyRepeatingOrderEnum
    {
        Random,
        Row
    }

    /// <summary>
    /// This enumeration control when a spline is being updated.
    /// </summary>
    public enum CurvyUpdateMethod
    {
        /// <summary>
        /// Spline is updated in the Unity's Update() function. 
        /// This is the default setting, however it has the disadvantage that the Spline might continue to update even when the game is paused 
        /// (e.g. the game may have a debug pause where the world render is paused, but all objects are still being updated).
        /// </summary>
        Update,
        /// <summary>
        /// Spline is update in Unity's LateUpdate() function.
        /// </summary>        
        LateUpdate,
        /// <summary>
        /// Spline is being update in FixedUpdate() function. Allows you to pause the game and have the Spline keep updating.
        /// </summary>
        FixedUpdate
    }

    #endregion
}
