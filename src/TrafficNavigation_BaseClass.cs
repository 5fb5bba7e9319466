/*
 * Builds route guidance between two transforms over a Curvy spline road network and draws it. A
 * TrafficNavigationPath owns a source and a target TrafficNavigationPoint, each carrying its
 * nearest cross, road, control point and tf, plus a TrafficWorldPath whose cross list is supplied
 * from outside. TrafficWorldPath.CaculatePath trims that cross list to the crosses it keeps,
 * gathers control points for the start, middle and end stretches, and flattens them into
 * worldPathPoints. TrafficNavigationPath then draws those points as world objects and minimap
 * images, or clamps the item lists when that kind of drawing is off.
 */
using UnityEngine;
using System.Collections.Generic;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Utils;
using UnityEngine.UI;
using System.Linq;
using System;

[Serializable]
public class TrafficCrossPath
{
    [SerializeField]
    float crossPathLength = -1;
    public List<TrafficCross> path = new List<TrafficCross>();

    public TrafficCrossPath()
    {
        crossPathLength = -1;
    }

    /// <summary>
    /// Stores the given list itself as path rather than copying it, so later changes to the
    /// caller's list show up here. The length is computed at once.
    /// </summary>
    public TrafficCrossPath(List<TrafficCross> list)
    {
        crossPathLength = -1;
        path = list;
        GetCrossPathLength();
    }

    /// <summary>
    /// Copies the entries and cached length of another path into this instance's own list, so the
    /// two paths do not share a list afterwards.
    /// </summary>
    public TrafficCrossPath(TrafficCrossPath crossTargetPath)
    {
        ResetToPresetPath(crossTargetPath);
    }

    public TrafficCross startCross
    {
        get
        {
            return path.Count > 0 ? path[0] : null;
        }
    }

    public TrafficCross endCross
    {
        get
        {
            return path.Count > 0 ? path[path.Count - 1] : null;
        }
    }

    /// <summary>
    /// Recomputes only when forced or when the cache is still at or below zero, so a path whose
    /// real length is zero is recomputed on every call.
    /// </summary>
    public float GetCrossPathLength(bool forceCaculate = false)
    {
        if (forceCaculate || crossPathLength <= 0)
        {
            this.crossPathLength = TrafficNavigation.GetPathLenght(path);
        }

        return crossPathLength;
    }

    /// <summary>
    /// Clear resets the cache first, then the entries are appended and the source's cached length,
    /// including a -1, is taken over unchanged.
    /// </summary>
    public void ResetToPresetPath(TrafficCrossPath crossTargetPath)
    {
        Clear();
        path.AddRange(crossTargetPath.path);
        crossPathLength = crossTargetPath.crossPathLength;
    }

    /// <summary>
    /// True only when the path is non-empty, starts at sourceTraffic and ends at targetTraffic; a
    /// one-cross path matches when both arguments are that cross.
    /// </summary>
    public bool CheckTrafficPath(TrafficCross sourceTraffic, TrafficCross targetTraffic)
    {
        bool status = false;

        if (path.Count >= 1 && path[0] == sourceTraffic && path[path.Count - 1] == targetTraffic)
        {
            status = true;
        }

        return status;
    }

    public virtual void Clear()
    {
        crossPathLength = -1;
        path.Clear();
    }

    /// <summary>
    /// Builds a debug string of cross indices, each followed by " --&gt;"; crosses 3 and 7 give "3
    /// --&gt;7 --&gt;", and an empty path gives an empty string.
    /// </summary>
    public string GetCrossPathString()
    {
        string nameString = string.Empty;
        for (int i = 0; i < path.Count; i++)
        {
            nameString = nameString + path[i].crossIndex + " -->";
        }
        return nameString;
    }
}

[Serializable]
public class TrafficWorldPath : TrafficCrossPath
{
    [SerializeField]
    float pathLength = -1;
    /// <summary>
    /// Working copy of path after CaculatePath has dropped the end crosses it does not need; path
    /// itself is never edited there.
    /// </summary>
    public List<TrafficCross> availableCrossList = new List<TrafficCross>();
    public List<CurvySplineSegment> startSegmentPath = new List<CurvySplineSegment>();
    public List<CurvySplineSegment> middleSegmentPath = new List<CurvySplineSegment>();
    public List<CurvySplineSegment> endSegmentPath = new List<CurvySplineSegment>();
    public List<Vector3> worldPathPoints = new List<Vector3>();

    public TrafficWorldPath()
    {
        pathLength = -1;
    }

    public TrafficWorldPath(List<TrafficCross> list) : base(list)
    {
        pathLength = -1;
    }

    /// <summary>
    /// Static scratch state shared by every instance, cleared before each use in the middle-road
    /// loop of CaculatePath.
    /// </summary>
    static List<CurvySpline> tempRoads = new List<CurvySpline>();
    static bool inverseRoad = false;

    /// <summary>
    /// Measures the flattened world points when there are any; otherwise falls back to the cross
    /// path length.
    /// </summary>
    public float GetWorldPathLength(bool forceCaculate = false)
    {
        if (forceCaculate || pathLength <= 0)
        {
            if (worldPathPoints.Count > 0)
            {
                pathLength = TrafficNavigation.GetPathLenght(worldPathPoints);
            }
            else
            {
                pathLength = GetCrossPathLength();
            }
        }

        return pathLength;
    }

    public override void Clear()
    {
        base.Clear();
        availableCrossList.Clear();
        startSegmentPath.Clear();
        middleSegmentPath.Clear();
        endSegmentPath.Clear();
        worldPathPoints.Clear();
        pathLength = -1;
    }

    /// <summary>
    /// Rebuilds worldPathPoints from navigation's source and target points. It first trims the end
    /// crosses it does not need (only when the road path changed), then fills the start, end and
    /// middle stretches by how many crosses remain, and finally joins everything with the snapped
    /// road positions and optional raw endpoints.
    /// </summary>
    public void CaculatePath(TrafficNavigationPath navigation, bool roadPathChanged = false)
    {
        TrafficNavigationPoint targetSoureTransform = navigation.sourcePoint;
        TrafficNavigationPoint targetTargetTransform = navigation.targetPoint;

        // When the two navigation positions lie within the distance threshold, all lists are
        // emptied and nothing is drawn; path is left as it was.
        if (Vector3.Distance(targetSoureTransform.navigationPosition, targetTargetTransform.navigationPosition) < TrafficNavigation.staticDistanceThreshold)
        {
            this.startSegmentPath.Clear();
            this.endSegmentPath.Clear();
            this.middleSegmentPath.Clear();
            this.availableCrossList.Clear();
            this.worldPathPoints.Clear();
        }
        else
        {
            bool supoortInverse = navigation.supportInverse;
            // These two flags are only read in the one-cross branch, which first overwrites them
            // using the single remaining cross.
            bool sourcePointOutConnect = targetSoureTransform.IsPointOutConnect();
            bool targetPointInConnect = targetTargetTransform.IsPointInConnect();

            // An ambiguous link at either end of the path forces the cross list to be trimmed
            // again even if the caller passed false.
            bool firstCannotConnect = path.Count < 2 ? false : path[0].AmbiguousConnectedCross(path[1]);
            bool endCannotConnect = path.Count < 2 ? false : path[path.Count - 1].AmbiguousConnectedCross(path[path.Count - 2]);

            if (firstCannotConnect || endCannotConnect)
            {
                roadPathChanged = true;
            }

            if (roadPathChanged)
            {
                //check availableCrossList

                availableCrossList.Clear();
                availableCrossList.AddRange(path);

                // With more than two crosses, when the first cross links to the last and joins the
                // source road to the target road, only the two end crosses are kept. Each
                // RemoveAt(1) is followed by i-- so i stays 1, and the loop stops once the list is
                // down to two.
                if (availableCrossList.Count > 2 && availableCrossList[0].ConnectedCross(availableCrossList[availableCrossList.Count - 1]) && availableCrossList[0].ConnectedCross(targetSoureTransform.nearstRoad, targetTargetTransform.nearstRoad))
                {
                    for (int i = 1; i < availableCrossList.Count - 1; i++)
                    {
                        availableCrossList.RemoveAt(i);
                        i--;
                    }
                }

                if (availableCrossList.Count == 1)
                {
                    TrafficCross tempCross1 = availableCrossList[0];
                    // A single cross that joins the source road to the target road is dropped,
                    // leaving zero crosses and the same-road branch below.
                    if (tempCross1.ConnectedCross(targetSoureTransform.nearstRoad, targetTargetTransform.nearstRoad))
                    {
                        availableCrossList.Remove(tempCross1);
                    }
                }
                else if (availableCrossList.Count == 2 && availableCrossList[0].AmbiguousConnectedCross(availableCrossList[1]))
                {
                    // The first road linking the two crosses is used below as the ambiguous
                    // connecting road.
                    var ambiguousConnectRoad = availableCrossList[0].ConnectedRoads(availableCrossList[1]);
                    if (availableCrossList[0].ConnectedCross(targetSoureTransform.nearstRoad, targetTargetTransform.nearstRoad))
                    {
                        // If the first cross joins the source road to that connecting road, both
                        // crosses are dropped.
                        if (availableCrossList[0].ConnectedCross(targetSoureTransform.nearstRoad, ambiguousConnectRoad[0]))
                        {
                            availableCrossList.Clear();
                        }
                        else if (Mathf.Abs(targetSoureTransform.tf - targetTargetTransform.tf) * targetSoureTransform.nearstRoad.Length <=
                                (1 - Mathf.Abs(targetSoureTransform.tf - targetTargetTransform.tf)) * targetSoureTransform.nearstRoad.Length + ambiguousConnectRoad[0].Length)
                        {
                            availableCrossList.Clear();
                        }
                    }
                    else
                    {
                        // Otherwise the cost of going through each of the two crosses is estimated
                        // from how far each point is from the road end that the cross attaches to.
                        float weight1 = 0;
                        float weight2 = 0;
                        float weight3 = 0;
                        float weight4 = 0;

                        if (availableCrossList[0].IsPointOutConnect(targetSoureTransform.nearstRoad))
                        {
                            // Example: tf 0.25 on a road of length 80 gives 60 when the cross
                            // leaves from this road, and 20 through the other branch.
                            weight1 = (1f - targetSoureTransform.tf) * targetSoureTransform.nearstRoad.Length;
                        }
                        else
                        {
                            weight1 = targetSoureTransform.tf * targetSoureTransform.nearstRoad.Length;
                        }

                        if (availableCrossList[0].IsPointInConnect(targetTargetTransform.nearstRoad))
                        {
                            weight2 = targetTargetTransform.tf * targetTargetTransform.nearstRoad.Length;
                        }
                        else
                        {
                            weight2 = (1f - targetTargetTransform.tf) * targetTargetTransform.nearstRoad.Length;
                        }

                        if (availableCrossList[1].IsPointOutConnect(targetSoureTransform.nearstRoad))
                        {
                            weight3 = (1f - targetSoureTransform.tf) * targetSoureTransform.nearstRoad.Length;
                        }
                        else
                        {
                            weight3 = targetSoureTransform.tf * targetSoureTransform.nearstRoad.Length;
                        }

                        if (availableCrossList[1].IsPointInConnect(targetTargetTransform.nearstRoad))
                        {
                            weight4 = targetTargetTransform.tf * targetTargetTransform.nearstRoad.Length;
                        }
                        else
                        {
                            weight4 = (1f - targetTargetTransform.tf) * targetTargetTransform.nearstRoad.Length;
                        }

                        // The cheaper cross is kept, but the other one is removed only if the kept
                        // cross also joins the relevant end road to the connecting road.
                        if (weight1 + weight2 < weight3 + weight4)
                        {
                            if (availableCrossList[0].ConnectedCross(targetTargetTransform.nearstRoad, ambiguousConnectRoad[0]))
                            {
                                availableCrossList.RemoveAt(1);
                            }
                        }
                        else
                        {
                            if (availableCrossList[1].ConnectedCross(targetSoureTransform.nearstRoad, ambiguousConnectRoad[0]))
                            {
                                availableCrossList.RemoveAt(0);
                            }
                        }
                    }
                }
                else if (availableCrossList.Count == 2 && availableCrossList[0].directions.Count == 1)
                {
                    availableCrossList.RemoveAt(0);
                }
                else if (availableCrossList.Count >= 2)
                {
                    // tempCross1 is the cross next to the end and tempCross2 the cross next to the
                    // start. They are used to test whether the target or source road already
                    // reaches them, which would make the outer cross unnecessary.
                    TrafficCross tempCross1 = availableCrossList[availableCrossList.Count - 2];
                    TrafficCross tempCross2 = availableCrossList[1];
                    bool ifRemoveFirst = false;

                    // The last cross is dropped when the target road links straight to the cross
                    // before it, and that link is unambiguous or is the target road itself.
                    if (targetTargetTransform.ConnectedCross(tempCross1))
                    {
                        if (!(tempCross1.AmbiguousConnectedCross(targetTargetTransform.nearstCross)) || targetTargetTransform.nearstRoad == tempCross1.ConnectedRoads(targetTargetTransform.nearstCross)[0])
                        {
                            ifRemoveFirst = true;
                        }
                        if (!ifRemoveFirst)
                        {
                            float weight1 = 0;
                            if (availableCrossList[availableCrossList.Count - 1].IsPointInConnect(targetTargetTransform.nearstRoad))
                            {
                                weight1 = targetTargetTransform.tf * targetTargetTransform.nearstRoad.Length;
                            }
                            else
                            {
                                weight1 = (1f - targetTargetTransform.tf) * targetTargetTransform.nearstRoad.Length;
                            }

                            var ambiguousConnectRoad = tempCross1.ConnectedRoads(targetTargetTransform.nearstCross)[0];

                            // For an ambiguous link, the last cross is also dropped when going
                            // back along the target road is shorter. With a road length of 100 and
                            // weight1 of 30, this compares 70 with 30 plus the connecting road's
                            // length.
                            if (targetTargetTransform.nearstRoad.Length - weight1 < weight1 + ambiguousConnectRoad.Length)
                            {
                                ifRemoveFirst = true;
                            }
                        }
                    }

                    if (ifRemoveFirst)
                    {
                        // Despite the flag's name, it is the last cross that is removed here.
                        availableCrossList.Remove(availableCrossList[availableCrossList.Count - 1]);
                    }

                    bool ifRemoveEnd = false;
                    // The same test, mirrored for the source side, decides whether the first cross
                    // is removed.
                    if (targetSoureTransform.ConnectedCross(tempCross2))
                    {
                        if (!(targetSoureTransform.nearstCross.AmbiguousConnectedCross(tempCross2)) || targetSoureTransform.nearstRoad == targetSoureTransform.nearstCross.ConnectedRoads(tempCross2)[0])
                        {
                            ifRemoveEnd = true;
                        }
                        if (!ifRemoveEnd)
                        {
                            float weight1 = 0;
                            if (availableCrossList[0].IsPointOutConnect(targetSoureTransform.nearstRoad))
                            {
                                weight1 = (1f - targetSoureTransform.tf) * targetSoureTransform.nearstRoad.Length;
                            }
                            else
                            {
                                weight1 = targetSoureTransform.tf * targetSoureTransform.nearstRoad.Length;
                            }

                            var ambiguousConnectRoad = tempCross2.ConnectedRoads(targetSoureTransform.nearstCross)[0];

                            if (targetSoureTransform.nearstRoad.Length - weight1 < weight1 + ambiguousConnectRoad.Length)
                            {
                                ifRemoveEnd = true;
                            }
                        }
                    }

                    if (ifRemoveEnd)
                    {
                        availableCrossList.Remove(availableCrossList[0]);
                    }
                }
            }

            startSegmentPath.Clear();
            endSegmentPath.Clear();

            // Middle roads exist only between consecutive crosses, so with fewer than two they are
            // cleared. With two or more they are only rebuilt when roadPathChanged, so earlier
            // middle points are kept otherwise.
            if (availableCrossList.Count < 2)
            {
                middleSegmentPath.Clear();
            }

            // Zero crosses: the route stays on the target road, and the start stretch is built
            // from the source's projected position up to the target's control points.
            if (availableCrossList.Count == 0)
            {
                // Taken when the source road and the target road attach to the source's nearest
                // cross on the same side, in-connect or not.
                if (targetSoureTransform.IsPointInConnect() == targetSoureTransform.nearstCross.IsPointInConnect(targetTargetTransform.nearstRoad))
                {
                    Vector3 p;
                    float newTargetTf = targetSoureTransform.tf;
                    CurvySplineSegment currentPoint = targetSoureTransform.nearstControlPoint;

                    // When the roads differ, the source position is projected onto the target road
                    // to get a control point and tf there. It can also move the source point onto
                    // that road.
                    if (targetSoureTransform.nearstRoad != targetTargetTransform.nearstRoad)
                    {
                        currentPoint = TrafficNavigation.GetNearestPoint(targetTargetTransform.nearstRoad, targetSoureTransform.navigationPosition, out p, out newTargetTf);
                        if (TrafficNavigation.staticUseInveRoadPoint)
                        {
                            targetSoureTransform.FreshInverRoadInfo(currentPoint, p, newTargetTf);
                        }
                    }

                    // Source at or before the target along the road: points run from the next
                    // control point up to the target's backward index, added only if that range is
                    // not empty.
                    if (newTargetTf <= targetTargetTransform.tf)
                    {
                        if (currentPoint.ControlPointIndex + 1 <= targetTargetTransform.pointIndexBackward)
                        {
                            TrafficNavigation.AddPointToList(ref startSegmentPath, targetTargetTransform.nearstRoad, currentPoint.ControlPointIndex + 1, targetTargetTransform.pointIndexBackward);
                        }
                    }
                    else
                    {
                        // Source beyond the target: with inverse travel allowed, points run
                        // backward to the target's forward index. Otherwise the route goes forward
                        // off the source road, through the cross's inverse road and back onto the
                        // target road.
                        if (supoortInverse)
                        {
                            if (currentPoint.ControlPointIndex >= targetTargetTransform.pointIndexForward)
                            {
                                TrafficNavigation.AddPointToList(ref startSegmentPath, targetTargetTransform.nearstRoad, currentPoint.ControlPointIndex, targetTargetTransform.pointIndexForward);
                            }
                        }
                        else
                        {
                            TrafficNavigation.AddPointToList(ref startSegmentPath, targetSoureTransform.nearstRoad, targetSoureTransform.pointIndexForward, -1);
                            TrafficNavigation.AddPointToList(ref startSegmentPath, targetSoureTransform.GetInverseConnectedRoad(), 0, -1);
                            TrafficNavigation.AddPointToList(ref startSegmentPath, targetTargetTransform.nearstRoad, 0, targetTargetTransform.pointIndexBackward);
                        }
                    }
                }
                else
                {
                    // Roads attach on different sides: with inverse travel the source is projected
                    // onto the target road as above; otherwise the source road is followed out and
                    // the target road joined from its start.
                    if (supoortInverse)
                    {
                        Vector3 p;
                        float newTargetTf = targetSoureTransform.tf;
                        CurvySplineSegment currentPoint = TrafficNavigation.GetNearestPoint(targetTargetTransform.nearstRoad, targetSoureTransform.navigationPosition, out p, out newTargetTf);
                        if (TrafficNavigation.staticUseInveRoadPoint)
                        {
                            targetSoureTransform.FreshInverRoadInfo(currentPoint, p, newTargetTf);
                        }
                        if (newTargetTf <= targetTargetTransform.tf)
                        {
                            if (currentPoint.ControlPointIndex + 1 <= targetTargetTransform.pointIndexBackward)
                            {
                                TrafficNavigation.AddPointToList(ref startSegmentPath, targetTargetTransform.nearstRoad, currentPoint.ControlPointIndex + 1, targetTargetTransform.pointIndexBackward);
                            }
                        }
                        else
                        {
                            if (targetTargetTransform.pointIndexForward <= currentPoint.ControlPointIndex)
                            {
                                TrafficNavigation.AddPointToList(ref startSegmentPath, targetTargetTransform.nearstRoad, currentPoint.ControlPointIndex, targetTargetTransform.pointIndexForward);
                            }
                        }
                    }
                    else
                    {
                        TrafficNavigation.AddPointToList(ref startSegmentPath, targetSoureTransform.nearstRoad, targetSoureTransform.pointIndexForward, -1);
                        TrafficNavigation.AddPointToList(ref startSegmentPath, targetTargetTransform.nearstRoad, 0, targetTargetTransform.pointIndexBackward);
                    }
                }
            }
            else if (availableCrossList.Count == 1)//add connect part
            {
                sourcePointOutConnect = availableCrossList[0].IsPointOutConnect(targetSoureTransform.nearstRoad);
                targetPointInConnect = availableCrossList[0].IsPointInConnect(targetTargetTransform.nearstRoad);

                if (sourcePointOutConnect)
                {
                    TrafficNavigation.AddPointToList(ref startSegmentPath, targetSoureTransform.nearstRoad, targetSoureTransform.pointIndexForward, -1);
                }
                else
                {
                    // Source road not leaving through the cross: with inverse travel its points
                    // are taken toward index 0; otherwise the route goes forward and takes the
                    // cross's inverse road.
                    if (supoortInverse)
                    {
                        TrafficNavigation.AddPointToList(ref startSegmentPath, targetSoureTransform.nearstRoad, targetSoureTransform.pointIndexBackward, 0);
                    }
                    else
                    {
                        TrafficNavigation.AddPointToList(ref startSegmentPath, targetSoureTransform.nearstRoad, targetSoureTransform.pointIndexForward, -1);
                        TrafficNavigation.AddPointToList(ref startSegmentPath, targetSoureTransform.GetInverseConnectedRoad(), 0, -1);
                    }
                }

                if (targetPointInConnect)
                {
                    TrafficNavigation.AddPointToList(ref startSegmentPath, targetTargetTransform.nearstRoad, 0, targetTargetTransform.pointIndexBackward);
                }
                else
                {
                    if (supoortInverse)
                    {
                        TrafficNavigation.AddPointToList(ref startSegmentPath, targetTargetTransform.nearstRoad, -1, targetTargetTransform.pointIndexForward);
                    }
                    else
                    {
                        TrafficNavigation.AddPointToList(ref startSegmentPath, targetTargetTransform.GetInverseConnectedRoad(), 0, -1);
                        TrafficNavigation.AddPointToList(ref startSegmentPath, targetTargetTransform.nearstRoad, 0, targetTargetTransform.pointIndexBackward);
                    }
                }
            }
            else if (availableCrossList.Count >= 2)//add connect part
            {
                TrafficCross tempCross1 = availableCrossList[0];
                TrafficCross tempCross2;

                if (tempCross1.IsPointOutConnect(targetSoureTransform.nearstRoad))
                {
                    TrafficNavigation.AddPointToList(ref startSegmentPath, targetSoureTransform.nearstRoad, targetSoureTransform.pointIndexForward, -1);
                }
                else
                {
                    if (supoortInverse)
                    {
                        TrafficNavigation.AddPointToList(ref startSegmentPath, targetSoureTransform.nearstRoad, targetSoureTransform.pointIndexBackward, 0);
                    }
                    else
                    {
                        TrafficNavigation.AddPointToList(ref startSegmentPath, targetSoureTransform.nearstRoad, targetSoureTransform.pointIndexForward, -1);
                        // The inverse road is looked up on the first cross, relative to the source
                        // road, rather than on the source point's nearest cross.
                        TrafficNavigation.AddPointToList(ref startSegmentPath, tempCross1.GetInverseConnectedRoad(targetSoureTransform.nearstRoad), 0, -1);
                    }
                }

                tempCross2 = availableCrossList[availableCrossList.Count - 1];
                if (tempCross2.IsPointInConnect(targetTargetTransform.nearstRoad))
                {
                    TrafficNavigation.AddPointToList(ref endSegmentPath, targetTargetTransform.nearstRoad, 0, targetTargetTransform.pointIndexBackward);
                }
                else
                {
                    if (supoortInverse)
                    {
                        TrafficNavigation.AddPointToList(ref endSegmentPath, targetTargetTransform.nearstRoad, -1, targetTargetTransform.pointIndexForward);
                    }
                    else
                    {
                        TrafficNavigation.AddPointToList(ref endSegmentPath, tempCross2.GetInverseConnectedRoad(targetTargetTransform.nearstRoad), 0, -1);
                        TrafficNavigation.AddPointToList(ref endSegmentPath, targetTargetTransform.nearstRoad, 0, targetTargetTransform.pointIndexBackward);
                    }
                }
            }

            if (roadPathChanged) // add middle road path
            {
                middleSegmentPath.Clear();
                // Each consecutive pair of crosses adds the first road linking them; the last
                // cross has no successor and adds nothing.
                for (int i = 0; i < availableCrossList.Count; i++)
                {
                    if (i != availableCrossList.Count - 1)
                    {
                        inverseRoad = false;
                        tempRoads.Clear();

                        availableCrossList[i].ConnectedRoads(availableCrossList[i + 1], ref tempRoads);

                        // If no forward road links the pair and inverse travel is allowed, the
                        // query is repeated with false and the road's points are added in reverse
                        // order.
                        if (supoortInverse && tempRoads.Count == 0)
                        {
                            availableCrossList[i].ConnectedRoads(availableCrossList[i + 1], ref tempRoads, false);
                            inverseRoad = true;
                        }

                        if (tempRoads.Count == 0)
                        {
                            // A pair with no linking road is logged and skipped, so the middle
                            // path has a gap there but the loop continues.
                            Debug.LogError(availableCrossList[i].gameObject.name + " --> " + availableCrossList[i + 1].gameObject.name + " --> " + "Error Cross Direction", availableCrossList[i].gameObject);
                        }
                        else
                        {
                            CurvySpline tempRoad = tempRoads[0];
                            if (inverseRoad)
                            {
                                TrafficNavigation.AddPointToList(ref middleSegmentPath, tempRoad, -1, 0);
                            }
                            else
                            {
                                TrafficNavigation.AddPointToList(ref middleSegmentPath, tempRoad, 0, -1);
                            }
                        }
                    }
                }
            }

            worldPathPoints.Clear();
            // closeEnough stays true only when all three stretches are empty and the snapped road
            // positions of source and target are within the distance threshold.
            bool closeEnough = true;
            if (startSegmentPath.Count > 0 || middleSegmentPath.Count > 0 || endSegmentPath.Count > 0 || Vector3.Distance(targetSoureTransform.nearstWorldPosition, targetTargetTransform.nearstWorldPosition) > TrafficNavigation.staticDistanceThreshold)
            {
                closeEnough = false;
            }

            // Raw navigation positions are added only when the debug flag asks for block-to-road
            // legs or when the points are close enough; the snapped road positions are added only
            // when not close enough.
            if (TrafficNavigation.staticShowBlockToRoadPath || closeEnough)
            {
                worldPathPoints.Add(targetSoureTransform.navigationPosition);
            }

            if (!closeEnough)
            {
                TrafficNavigation.AddPointToList(ref worldPathPoints, targetSoureTransform.nearstWorldPosition);
            }

            // Order of the flattened list: source, its road position, start, middle, end, target
            // road position, target.
            if (startSegmentPath.Count > 0)
            {
                TrafficNavigation.AddPointToList(ref worldPathPoints, startSegmentPath);
            }

            if (middleSegmentPath.Count > 0)
            {
                TrafficNavigation.AddPointToList(ref worldPathPoints, middleSegmentPath);
            }

            if (endSegmentPath.Count > 0)
            {
                TrafficNavigation.AddPointToList(ref worldPathPoints, endSegmentPath);
            }

            if (!closeEnough)
            {
                TrafficNavigation.AddPointToList(ref worldPathPoints, targetTargetTransform.nearstWorldPosition);
            }

            if (TrafficNavigation.staticShowBlockToRoadPath || closeEnough)
            {
                TrafficNavigation.AddPointToList(ref worldPathPoints, targetTargetTransform.navigationPosition);
            }

            // Uses the static lane width and threshold to drop points from worldPathPoints,
            // passing closeEnough and both navigation positions.
            if (navigation.cullInversePointFlag)
            {
                TrafficNavigation.CullInversePoint(ref worldPathPoints, TrafficNavigation.staticLaneWidth, TrafficNavigation.staticCullInverseThreshold, closeEnough, targetSoureTransform.navigationPosition, targetTargetTransform.navigationPosition);
            }
        }
    }
}

[Serializable]
public class TrafficNavigationPoint
{
    public Transform point;
    public Vector3 prePosition;
    /// <summary>
    /// Assigned by other code; it is not read anywhere in this class.
    /// </summary>
    public TrafficNavigationSpecialRoads specialRoad;
    public TrafficNavigationSpecialArea specialArea;
    public TrafficCross nearstCross;
    public TrafficCross oldNearstCross;
    public CurvySpline nearstRoad;
    public CurvySpline oldNearstRoad;
    public CurvySplineSegment nearstControlPoint;
    public Vector3 nearstWorldPosition;
    /// <summary>
    /// Position of the point along nearstRoad as a spline tf, used above as a fraction of the
    /// road's Length.
    /// </summary>
    public float tf;
    /// <summary>
    /// Distance the transform must move, beyond the last FreshInfo position, before
    /// CheckPositionChange reports a change.
    /// </summary>
    public float moveOffset = 1;
    public List<TrafficCross> nearRangeCrossList = new List<TrafficCross>();

    public TrafficNavigationPoint(Transform pointTransform)
    {
        point = pointTransform;
    }

    public Vector3 PointPosition
    {
        get
        {
            return point.position;
        }
    }

    /// <summary>
    /// A special area's navigation point takes over from the transform's own position when one is
    /// set.
    /// </summary>
    public Vector3 navigationPosition
    {
        get
        {
            if (specialArea != null)
            {
                return specialArea.navigationPoint.position;
            }
            return PointPosition;
        }
    }

    /// <summary>
    /// The control point after the nearest one; together with pointIndexBackward it brackets the
    /// point on its road.
    /// </summary>
    public int pointIndexForward
    {
        get
        {
            return pointIndexBackward + 1;
        }
    }

    public int pointIndexBackward
    {
        get
        {
            return nearstControlPoint.ControlPointIndex;
        }
    }

    /// <summary>
    /// A missing nearest cross counts as a change, so an unresolved point keeps asking for a new
    /// route.
    /// </summary>
    public bool CheckNavigationCrossChange()
    {
        return nearstCross == null || nearstCross != oldNearstCross;
    }

    public bool CheckNavigationRoadChange()
    {
        return nearstRoad == null || nearstRoad != oldNearstRoad;
    }

    /// <summary>
    /// False when there is no transform. Also false when road and control point are already known
    /// and the transform has moved no more than moveOffset since FreshInfo. Otherwise true, so the
    /// first check before any road is found always reports a change.
    /// </summary>
    public bool CheckPositionChange()
    {
        bool status = true;

        if (point == null)
        {
            status = false;
        }

        if (status && nearstRoad != null && nearstControlPoint != null && Vector3.Distance(prePosition, PointPosition) <= moveOffset)
        {
            status = false;
        }

        return status;
    }

    /// <summary>
    /// These helpers all forward to nearstCross with nearstRoad, so nearstCross must be set before
    /// they are called.
    /// </summary>
    public bool IsPointInConnect()
    {
        return nearstCross.IsPointInConnect(nearstRoad);
    }

    public bool IsPointOutConnect()
    {
        return nearstCross.IsPointOutConnect(nearstRoad);
    }

    public CurvySpline GetInverseConnectedRoad()
    {
        return nearstCross.GetInverseConnectedRoad(nearstRoad);
    }

    public bool ConnectedCross(TrafficCross nextCross)
    {
        return nearstCross.ConnectedCross(nextCross, nearstRoad);
    }

    public TrafficCross ConnectedCross()
    {
        return nearstCross.ConnectedCross(nearstRoad);
    }

    /// <summary>
    /// Stores the current cross, road and position as the baseline for the next Check calls; it
    /// must run after a route is processed.
    /// </summary>
    public void FreshInfo()
    {
        oldNearstCross = nearstCross;
        oldNearstRoad = nearstRoad;
        prePosition = point.position;
    }

    /// <summary>
    /// Moves the point onto the spline of nearstPoint. When the road had not changed since
    /// FreshInfo, the old road is moved too, so this switch does not show up as a road change.
    /// </summary>
    public void FreshInverRoadInfo(CurvySplineSegment nearstPoint, Vector3 worldNearstPoint, float targetTf)
    {
        nearstControlPoint = nearstPoint;
        if (oldNearstRoad == nearstRoad)
        {
            oldNearstRoad = nearstPoint.Spline;
        }
        nearstRoad = nearstPoint.Spline;
        nearstWorldPosition = worldNearstPoint;
        tf = targetTf;
    }
}

[Serializable]
public class TrafficWorldNavigationItems
{
    public Transform itemParent;
    public GameObject straightItemPrefab;
    public GameObject dotItemPrefab;
    /// <summary>
    /// Spacing passed to the item drawing calls, in world units.
    /// </summary>
    public float itemUnit = 10;

    public List<GameObject> straightItems = new List<GameObject>();
    public List<GameObject> dotItems = new List<GameObject>();

    public TrafficWorldNavigationItems()
    {
    }

    /// <summary>
    /// Copies only the settings; item lists start empty, so each copy spawns and owns its own
    /// objects.
    /// </summary>
    public TrafficWorldNavigationItems(TrafficWorldNavigationItems prefab)
    {
        itemUnit = prefab.itemUnit;
        itemParent = prefab.itemParent;
        straightItemPrefab = prefab.straightItemPrefab;
        dotItemPrefab = prefab.dotItemPrefab;
    }
}

[Serializable]
public class TrafficMapNavigationItems
{
    /// <summary>
    /// Starts at 0, so MapScaleChange is true on first use whenever the map's scale is non-zero.
    /// </summary>
    float old_mapScale;

    public MiniMap map;
    public Image straightItemPrefab;
    public Image dotItemPrefab;
    public float itemUnit = 10;
    public bool useMapScale = true;

    public List<Image> straightItems = new List<Image>();
    public List<Image> dotItems = new List<Image>();

    public TrafficMapNavigationItems()
    {
    }

    /// <summary>
    /// Copies settings only; the image lists of the copy start empty.
    /// </summary>
    public TrafficMapNavigationItems(TrafficMapNavigationItems prefab)
    {
        itemUnit = prefab.itemUnit;
        map = prefab.map;
        useMapScale = prefab.useMapScale;
        straightItemPrefab = prefab.straightItemPrefab;
        dotItemPrefab = prefab.dotItemPrefab;
    }

    /// <summary>
    /// Compares the map's current scale with the value stored by the last FreshMapScale; with no
    /// map it is always false.
    /// </summary>
    public bool MapScaleChange()
    {
        if (map != null && map.scale != old_mapScale)
        {
            return true;
        }

        return false;
    }

    public void FreshMapScale()
    {
        if (map != null)
        {
            old_mapScale = map.scale;
        }
    }
}

[Serializable]
public class TrafficNavigationPath
{
    public NavigationOption navigationOption;
    public TrafficWorldNavigationItems worldNavigation;
    public TrafficMapNavigationItems mapNavigation;
    public TrafficNavigationPoint sourcePoint;
    public TrafficNavigationPoint targetPoint;
    [HideInInspector]
    public bool supportInverse = false;
    public bool useForwardDirection = false;
    public bool cullInversePointFlag = true;

    public TrafficWorldPath crossPath = new TrafficWorldPath();
    /// <summary>
    /// matchPathCount and matchPaths are not read in this class.
    /// </summary>
    public int matchPathCount = 5;
    public List<TrafficWorldPath> matchPaths = new List<TrafficWorldPath>();

    public TrafficNavigationPath(Transform sourceTransform, Transform targetTransform)
    {
        sourcePoint = new TrafficNavigationPoint(sourceTransform);
        targetPoint = new TrafficNavigationPoint(targetTransform);
    }

    public bool CheckNavigationCrossChange()
    {
        return sourcePoint.CheckNavigationCrossChange() || targetPoint.CheckNavigationCrossChange();
    }

    public bool CheckNavigationRoadChange()
    {
        return sourcePoint.CheckNavigationRoadChange() || targetPoint.CheckNavigationRoadChange();
    }

    /// <summary>
    /// True when a stored cross path no longer starts at the source's nearest cross or no longer
    /// ends at the target's; an empty path is never an error.
    /// </summary>
    public bool CheckPointCrossError()
    {
        bool status = false;

        if (crossPath.path.Count > 0)
        {
            if (sourcePoint.nearstCross != crossPath.path[0] || targetPoint.nearstCross != crossPath.path[crossPath.path.Count - 1])
            {
                status = true;
            }
        }

        return status;
    }

    /// <summary>
    /// The new path is assigned before the empty check, so an empty or null path still replaces
    /// crossPath, a null one by an empty path.
    /// </summary>
    public void CaculatePath(TrafficWorldPath targetCrossPath, bool caculateRoad = false)
    {
        // When the path is kept and non-empty, caculateRoad chooses between a full road rebuild
        // with roadPathChanged forced true and only redrawing the stored world points.
        crossPath = targetCrossPath ?? new TrafficWorldPath();

        if (targetCrossPath == null || targetCrossPath.path.Count == 0)
        {
            Debug.LogError("Empty Cross Path");
            return;
        }

        if (caculateRoad)
        {
            CaculatePath(true);
        }
        else
        {
            FreshPathNavigation();
        }
    }

    /// <summary>
    /// The world points must be rebuilt before the redraw, because both drawing passes read
    /// crossPath.worldPathPoints.
    /// </summary>
    public void CaculatePath(bool roadPathChanged = false)
    {
        crossPath.CaculatePath(this, roadPathChanged);

        FreshPathNavigation();
    }

    public void FreshPathNavigation()
    {
        FreshPathNavigation_World();
        FreshPathNavigation_Map();
    }

    public void FreshPathNavigation_World()
    {
        // NavigationOption is tested as bit flags. Drawing needs both a parent and a straight
        // prefab; without them both item lists are clamped with a start of 0.
        if ((navigationOption & NavigationOption.World) != 0 && worldNavigation.itemParent != null && worldNavigation.straightItemPrefab != null)
        {
            // The same world points are drawn twice into separate lists, once with the straight
            // prefab and once with the dot prefab.
            TrafficNavigation.DrawNavigiationPathItems(crossPath.worldPathPoints, worldNavigation.itemParent, ref worldNavigation.straightItems, worldNavigation.straightItemPrefab, worldNavigation.itemUnit, true);

            if (worldNavigation.dotItemPrefab != null)
            {
                TrafficNavigation.DrawNavigiationPathItems(crossPath.worldPathPoints, worldNavigation.itemParent, ref worldNavigation.dotItems, worldNavigation.dotItemPrefab, worldNavigation.itemUnit, false);
            }
            else
            {
                TrafficNavigation.ClampNavigiationPathWorldItems(0, ref worldNavigation.dotItems, false, false);
            }
        }
        else
        {
            TrafficNavigation.ClampNavigiationPathWorldItems(0, ref worldNavigation.straightItems, true, false);
            TrafficNavigation.ClampNavigiationPathWorldItems(0, ref worldNavigation.dotItems, false, false);
        }
    }

    public void FreshPathNavigation_Map()
    {
        if ((navigationOption & NavigationOption.Map) != 0 && mapNavigation.map != null && mapNavigation.straightItemPrefab != null)
        {
            // The map scale is stored before drawing, so a later MapScaleChange reports only zoom
            // changes made after this redraw.
            mapNavigation.FreshMapScale();

            TrafficNavigation.DrawNavigiationPathItems(crossPath.worldPathPoints, mapNavigation.map, mapNavigation.useMapScale, ref mapNavigation.straightItems, mapNavigation.straightItemPrefab.gameObject, mapNavigation.itemUnit, true);

            if (mapNavigation.dotItemPrefab != null)
            {
                TrafficNavigation.DrawNavigiationPathItems(crossPath.worldPathPoints, mapNavigation.map, mapNavigation.useMapScale, ref mapNavigation.dotItems, mapNavigation.dotItemPrefab.gameObject, mapNavigation.itemUnit, false);
            }
            else
            {
                TrafficNavigation.ClampNavigiationPathItems<Image>(0, ref mapNavigation.dotItems, false, false);
            }
        }
        else
        {
            TrafficNavigation.ClampNavigiationPathItems<Image>(0, ref mapNavigation.straightItems, true, false);
            TrafficNavigation.ClampNavigiationPathItems<Image>(0, ref mapNavigation.dotItems, false, false);
        }
    }

    /// <summary>
    /// Clamps all four item lists with a start of 0, whatever the navigation option, and leaves the
    /// computed path untouched.
    /// </summary>
    public void ClearNavigationPath()
    {
        int start = 0;

        TrafficNavigation.ClampNavigiationPathWorldItems(start, ref worldNavigation.straightItems, true, false);
        TrafficNavigation.ClampNavigiationPathWorldItems(start, ref worldNavigation.dotItems, false, false);

        TrafficNavigation.ClampNavigiationPathItems(start, ref mapNavigation.straightItems, true, false);
        TrafficNavigation.ClampNavigiationPathItems(start, ref mapNavigation.dotItems, false, false);
    }

    /// <summary>
    /// True when either end has lost its transform; CheckPositionChange already treats a missing
    /// transform as no movement.
    /// </summary>
    public bool IsNullPoint()
    {
        return sourcePoint.point == null || targetPoint.point == null;
    }
}
