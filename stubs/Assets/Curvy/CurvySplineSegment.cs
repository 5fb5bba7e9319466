// Replacement for the Curvy asset's CurvySplineSegment (a spline's control point): written from this game's
// calls (the traffic navigation code), not the vendor's code.
using UnityEngine;

namespace FluffyUnderware.Curvy
{
	/// <summary>
	/// A control point of a spline: a child object of the CurvySpline's object.
	/// </summary>
	public class CurvySplineSegment : MonoBehaviour
	{
		/// <summary>The spline on the parent object, or null when the parent holds none.</summary>
		public CurvySpline Spline
		{
			get
			{
				return transform.parent != null ? transform.parent.GetComponent<CurvySpline>() : null;
			}
		}

		/// <summary>Position among the spline's control points, 0 for the first.</summary>
		public int ControlPointIndex
		{
			get
			{
				return Spline.ControlPoints.IndexOf(this);
			}
		}

		public bool IsFirstControlPoint
		{
			get
			{
				return ControlPointIndex == 0;
			}
		}

		public bool IsLastControlPoint
		{
			get
			{
				return ControlPointIndex == Spline.ControlPoints.Count - 1;
			}
		}
	}
}
