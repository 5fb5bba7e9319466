// Replacement for the Curvy asset's CurvySpline component: written from this game's calls (the traffic
// navigation code), not the vendor's code. The spline is made of straight lines between its control points.
// The enums of this namespace stay in src/FluffyUnderware/Curvy/CurvySpline.cs.
using System.Collections.Generic;
using UnityEngine;

namespace FluffyUnderware.Curvy
{
	/// <summary>
	/// A road spline. Its control points are the child objects holding a CurvySplineSegment, in child order;
	/// the spline runs in straight lines from one to the next.
	/// </summary>
	public class CurvySpline : MonoBehaviour
	{
		/// <summary>The control points in order, read from the children each time.</summary>
		public List<CurvySplineSegment> ControlPoints
		{
			get
			{
				List<CurvySplineSegment> points = new List<CurvySplineSegment>();
				for (int i = 0; i < transform.childCount; i++)
				{
					CurvySplineSegment point = transform.GetChild(i).GetComponent<CurvySplineSegment>();
					if (point != null)
					{
						points.Add(point);
					}
				}
				return points;
			}
		}

		/// <summary>World length: the sum of the distances between neighbouring control points.</summary>
		public float Length
		{
			get
			{
				List<CurvySplineSegment> points = ControlPoints;
				float length = 0;
				for (int i = 1; i < points.Count; i++)
				{
					length += Vector3.Distance(points[i - 1].transform.position, points[i].transform.position);
				}
				return length;
			}
		}

		/// <summary>The first control point, or null when the spline has none.</summary>
		public CurvySplineSegment FirstVisibleControlPoint
		{
			get
			{
				List<CurvySplineSegment> points = ControlPoints;
				return points.Count > 0 ? points[0] : null;
			}
		}

		/// <summary>The last control point, or null when the spline has none.</summary>
		public CurvySplineSegment LastVisibleControlPoint
		{
			get
			{
				List<CurvySplineSegment> points = ControlPoints;
				return points.Count > 0 ? points[points.Count - 1] : null;
			}
		}
	}
}
