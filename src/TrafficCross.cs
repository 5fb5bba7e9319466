using System.Collections.Generic;
using FluffyUnderware.Curvy;
using UnityEngine;

/// <summary>
/// A road crossing in the traffic graph. directions holds the road ends joined here: the
/// TrafficCrossPointInfo on a road's first or last control point, whose targetTrafficCross is this
/// crossing. A road whose first point (its in point) is here leaves the crossing; a road whose last point
/// (its out point) is here arrives at it, and that end's nextPoints name the roads it leads on to.
/// </summary>
public class TrafficCross : MonoBehaviour
{
    public int crossIndex;
    public List<TrafficCrossPointInfo> directions = new List<TrafficCrossPointInfo>();

    /// <summary>
    /// The road's first control point is joined here: the road starts at this crossing.
    /// </summary>
    public bool IsPointInConnect(CurvySpline road)
    {
        for (int i = 0; i < directions.Count; i++)
        {
            if (directions[i] != null && directions[i].controlPoint.Spline == road && directions[i].IsRoadInPoint)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The road's last control point is joined here: the road ends at this crossing.
    /// </summary>
    public bool IsPointOutConnect(CurvySpline road)
    {
        for (int i = 0; i < directions.Count; i++)
        {
            if (directions[i] != null && directions[i].controlPoint.Spline == road && directions[i].IsRoadOutPoint)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The roads that join this crossing to other. forward: roads starting here and ending at other;
    /// false: the inverse direction, roads starting at other and ending here. Found roads are added to
    /// result once each.
    /// </summary>
    public void ConnectedRoads(TrafficCross other, ref List<CurvySpline> result, bool forward = true)
    {
        for (int i = 0; i < directions.Count; i++)
        {
            if (directions[i] == null)
            {
                continue;
            }
            CurvySpline road = directions[i].controlPoint.Spline;
            bool joined = forward ? directions[i].IsRoadInPoint && other.IsPointOutConnect(road) : directions[i].IsRoadOutPoint && other.IsPointInConnect(road);
            if (joined && !result.Contains(road))
            {
                result.Add(road);
            }
        }
    }

    /// <summary>
    /// The roads starting here and ending at other.
    /// </summary>
    public List<CurvySpline> ConnectedRoads(TrafficCross other)
    {
        List<CurvySpline> roads = new List<CurvySpline>();
        ConnectedRoads(other, ref roads);
        return roads;
    }

    /// <summary>
    /// A road leads from this crossing to other.
    /// </summary>
    public bool ConnectedCross(TrafficCross other)
    {
        return ConnectedRoads(other).Count > 0;
    }

    /// <summary>
    /// More than one road joins the two crossings, counting both directions.
    /// </summary>
    public bool AmbiguousConnectedCross(TrafficCross other)
    {
        List<CurvySpline> roads = ConnectedRoads(other);
        ConnectedRoads(other, ref roads, false);
        return roads.Count > 1;
    }

    /// <summary>
    /// The crossing links roadA to roadB: roadA ends here and its end leads on to roadB. A road joined
    /// here is linked to itself, as no crossing lies between two points on it.
    /// </summary>
    public bool ConnectedCross(CurvySpline roadA, CurvySpline roadB)
    {
        if (roadA == roadB && (IsPointInConnect(roadA) || IsPointOutConnect(roadA)))
        {
            return true;
        }
        for (int i = 0; i < directions.Count; i++)
        {
            TrafficCrossPointInfo info = directions[i];
            if (info == null || !info.IsRoadOutPoint || info.controlPoint.Spline != roadA)
            {
                continue;
            }
            for (int j = 0; j < info.nextPoints.Count; j++)
            {
                if (info.nextPoints[j] != null && info.nextPoints[j].Spline == roadB)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The road joins this crossing and nextCross, in either direction.
    /// </summary>
    public bool ConnectedCross(TrafficCross nextCross, CurvySpline road)
    {
        return (IsPointInConnect(road) && nextCross.IsPointOutConnect(road)) || (IsPointOutConnect(road) && nextCross.IsPointInConnect(road));
    }

    /// <summary>
    /// The crossing at the other end of a road joined here, read from that end's TrafficCrossPointInfo;
    /// null when that end has none.
    /// </summary>
    public TrafficCross ConnectedCross(CurvySpline road)
    {
        CurvySplineSegment otherEnd = IsPointInConnect(road) ? road.LastVisibleControlPoint : road.FirstVisibleControlPoint;
        TrafficCrossPointInfo info = otherEnd.GetComponent<TrafficCrossPointInfo>();
        return info != null ? info.targetTrafficCross : null;
    }

    /// <summary>
    /// The road that turns back: it joins the same two crossings as road, in the opposite direction
    /// (the other lane of a two-way street). Null when there is none.
    /// </summary>
    public CurvySpline GetInverseConnectedRoad(CurvySpline road)
    {
        TrafficCross other = ConnectedCross(road);
        List<CurvySpline> roads = new List<CurvySpline>();
        if (IsPointInConnect(road))
        {
            other.ConnectedRoads(this, ref roads);
        }
        else
        {
            ConnectedRoads(other, ref roads);
        }
        roads.Remove(road);
        return roads.Count > 0 ? roads[0] : null;
    }
}
