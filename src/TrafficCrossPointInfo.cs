/*
 * Marks an end control point of a Curvy spline and records which control points traffic may
 * continue to from it, choosing one of them at random. The static factory keeps this component
 * only on a spline's first or last control point: it removes it from inner points, adds it to
 * ends, and can clear existing links. The control point is looked up once and cached. Green gizmo
 * lines show each link.
 */
using FluffyUnderware.Curvy;
using System.Collections.Generic;
using UnityEngine;

public class TrafficCrossPointInfo : MonoBehaviour
{
    CurvySplineSegment _controlPoint;

    public List<CurvySplineSegment> nextPoints = new List<CurvySplineSegment>();

    public TrafficCross targetTrafficCross;

    /// <summary>
    /// The last control point is where traffic leaves the road; the first is where it enters.
    /// </summary>
    public bool IsRoadOutPoint => controlPoint.IsLastControlPoint;
    public bool IsRoadInPoint => controlPoint.IsFirstControlPoint;

    public CurvySplineSegment controlPoint
    {
        get
        {
            // Unity's null check also treats a destroyed segment as null, so it is fetched again.
            if (_controlPoint == null)
            {
                _controlPoint = gameObject.GetComponent<CurvySplineSegment>();
            }
            return _controlPoint;
        }
    }

    public CurvySplineSegment inverseControlPoint
    {
        get
        {
            // Gives the other end of the same spline.
            if (controlPoint.IsFirstControlPoint)
            {
                return controlPoint.Spline.LastVisibleControlPoint;
            }
            return controlPoint.Spline.FirstVisibleControlPoint;
        }
    }

    public void Reset()
    {
        _controlPoint = controlPoint;
    }

    public CurvySplineSegment GetNextTarget()
    {
        // The list must not be empty. The upper bound is exclusive, so with 3 points the index is
        // 0, 1 or 2.
        return nextPoints[Random.Range(0, nextPoints.Count)];
    }


    public void AddNextSegments(TrafficCrossPointInfo next)
    {
        // Duplicates are kept, which makes that point more likely to be picked.
        nextPoints.Add(next.controlPoint);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = new Color(0, 1, 0, 0.5f);

        for (int i = 0; i < nextPoints.Count; i++)
        {
            if (nextPoints[i] != null)
            {
                Gizmos.DrawLine(transform.position, nextPoints[i].transform.position);
            }
        }

    }


    public static TrafficCrossPointInfo GetTrafficCrossPointInfo(CurvySplineSegment segment, bool clearflag)
    {
        bool isIn = segment.IsFirstControlPoint || segment.IsLastControlPoint;
        TrafficCrossPointInfo info = segment.GetComponent<TrafficCrossPointInfo>();

        if (!isIn && info != null)
        {
            // After this, Unity's null check treats info as null, so the else branch runs and adds
            // nothing, because isIn is false.
            DestroyImmediate(info);
        }
        if (info != null)
        {
            if (clearflag)
            {
                info.ClearPoints();
            }
        }
        else
        {
            if (isIn)
            {

                info = segment.gameObject.AddComponent<TrafficCrossPointInfo>();
            }
        }

        return info;
    }

    public void ClearPoints()
    {
        nextPoints.Clear();
    }
}
