using System.Collections.Generic;
using System.Linq;
using FluffyUnderware.Curvy;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The navigator of a scene: each frame it places the points of its navigation paths on its roads and
/// crossings, finds the crossing path between them and draws the route. Its static settings and helpers:
/// path lengths, the nearest point of a road, point lists built from control points, culling of points
/// where the route turns back, and drawing and clamping of the path markers in the world and on the
/// minimap.
/// </summary>
public class TrafficNavigation : MonoBehaviour
{
    public List<TrafficNavigationPath> navigationPaths = new List<TrafficNavigationPath>();
    public List<CurvySpline> roads = new List<CurvySpline>();
    public List<TrafficCross> crosses = new List<TrafficCross>();

    /// <summary>Points closer than this count as the same place.</summary>
    public static float staticDistanceThreshold = 10f;
    /// <summary>Moves a source projected onto the target's road onto that road.</summary>
    public static bool staticUseInveRoadPoint = true;
    /// <summary>Draws the legs between the navigation positions and their nearest road points.</summary>
    public static bool staticShowBlockToRoadPath = true;
    public static float staticLaneWidth = 4f;
    /// <summary>A point is culled when the route turns back there by more than this cosine (0.5 = 120 degrees).</summary>
    public static float staticCullInverseThreshold = 0.5f;

    static List<Vector3> itemPositions = new List<Vector3>();
    static List<Vector3> itemDirections = new List<Vector3>();
    static List<Vector3> mapPoints = new List<Vector3>();

    void Update()
    {
        for (int i = 0; i < navigationPaths.Count; i++)
        {
            TrafficNavigationPath navigation = navigationPaths[i];
            if (navigation.IsNullPoint())
            {
                navigation.ClearNavigationPath();
                continue;
            }

            bool sourceMoved = PlacePoint(navigation.sourcePoint);
            bool targetMoved = PlacePoint(navigation.targetPoint);
            bool moved = sourceMoved || targetMoved;
            if (navigation.CheckNavigationCrossChange() || navigation.CheckPointCrossError())
            {
                FindCrossPaths(navigation);
                TrafficWorldPath shortest = navigation.matchPaths.OrderBy(p => p.GetCrossPathLength()).FirstOrDefault();
                // When no crossing path joins the points, CaculatePath reports "Empty Cross Path"; the
                // route is cleared and stays so until a nearest crossing changes.
                if (shortest == null)
                {
                    navigation.ClearNavigationPath();
                }
                navigation.CaculatePath(shortest, true);
            }
            else if (navigation.crossPath.path.Count > 0 && (moved || navigation.CheckNavigationRoadChange()))
            {
                navigation.CaculatePath(true);
            }
            else if (navigation.mapNavigation.MapScaleChange())
            {
                navigation.FreshPathNavigation_Map();
            }

            // A point is freshened only once placed, so that small moves add up until they pass moveOffset.
            if (sourceMoved)
            {
                navigation.sourcePoint.FreshInfo();
            }
            if (targetMoved)
            {
                navigation.targetPoint.FreshInfo();
            }
        }
    }

    /// <summary>
    /// Places a point that moved on the network: the special area whose range holds it, the nearest point
    /// of the nearest road, the crossings at that road's ends and the nearer of them. Returns whether it
    /// moved.
    /// </summary>
    bool PlacePoint(TrafficNavigationPoint point)
    {
        if (!point.CheckPositionChange())
        {
            return false;
        }

        point.specialArea = null;
        foreach (TrafficNavigationSpecialAreaRange range in FindObjectsOfType<TrafficNavigationSpecialAreaRange>())
        {
            if (Vector3.Distance(point.PointPosition, range.transform.position) <= range.radius)
            {
                point.specialArea = range.GetComponentInParent<TrafficNavigationSpecialArea>();
            }
        }

        float nearestDistance = float.MaxValue;
        for (int i = 0; i < roads.Count; i++)
        {
            Vector3 world;
            float tf;
            CurvySplineSegment nearest = GetNearestPoint(roads[i], point.navigationPosition, out world, out tf);
            float distance = Vector3.Distance(world, point.navigationPosition);
            // The point is moved on to each nearer road in turn.
            if (distance < nearestDistance)
            {
                nearestDistance = distance;
                point.FreshInverRoadInfo(nearest, world, tf);
            }
        }

        point.nearRangeCrossList = crosses.Where(c => c.IsPointInConnect(point.nearstRoad) || c.IsPointOutConnect(point.nearstRoad)).ToList();
        point.nearstCross = point.nearRangeCrossList.OrderBy(c => Vector3.Distance(c.transform.position, point.navigationPosition)).FirstOrDefault();
        return true;
    }

    /// <summary>
    /// Fills matchPaths with up to matchPathCount crossing paths from the source's nearest crossing to the
    /// target's, fewest crossings first, each step along a road leaving a crossing. No path passes a
    /// crossing twice, and the search goes on from a crossing at most matchPathCount times.
    /// </summary>
    void FindCrossPaths(TrafficNavigationPath navigation)
    {
        navigation.matchPaths.Clear();
        List<List<TrafficCross>> paths = new List<List<TrafficCross>> { new List<TrafficCross> { navigation.sourcePoint.nearstCross } };
        for (int i = 0; i < paths.Count && navigation.matchPaths.Count < navigation.matchPathCount; i++)
        {
            TrafficCross last = paths[i][paths[i].Count - 1];
            if (last == navigation.targetPoint.nearstCross)
            {
                navigation.matchPaths.Add(new TrafficWorldPath(paths[i]));
            }
            else if (paths.Take(i).Count(p => p[p.Count - 1] == last) < navigation.matchPathCount)
            {
                for (int j = 0; j < crosses.Count; j++)
                {
                    if (!paths[i].Contains(crosses[j]) && last.ConnectedCross(crosses[j]))
                    {
                        paths.Add(new List<TrafficCross>(paths[i]) { crosses[j] });
                    }
                }
            }
        }
    }

    /// <summary>
    /// Length along the roads through the crossings: for each neighbouring pair the first road leading
    /// from one to the next (or the other way when none does), or the straight distance when no road
    /// joins them.
    /// </summary>
    public static float GetPathLenght(List<TrafficCross> path)
    {
        float length = 0;
        for (int i = 0; i < path.Count - 1; i++)
        {
            List<CurvySpline> roads = path[i].ConnectedRoads(path[i + 1]);
            if (roads.Count == 0)
            {
                path[i].ConnectedRoads(path[i + 1], ref roads, false);
            }
            length += roads.Count > 0 ? roads[0].Length : Vector3.Distance(path[i].transform.position, path[i + 1].transform.position);
        }
        return length;
    }

    public static float GetPathLenght(List<Vector3> points)
    {
        float length = 0;
        for (int i = 1; i < points.Count; i++)
        {
            length += Vector3.Distance(points[i - 1], points[i]);
        }
        return length;
    }

    /// <summary>
    /// The point of the road nearest to position, with its tf (the share of the road's length before it,
    /// 0 at the first control point, 1 at the last). Returns the control point that starts the line the
    /// nearest point lies on, so the next control point lies ahead of it.
    /// </summary>
    public static CurvySplineSegment GetNearestPoint(CurvySpline road, Vector3 position, out Vector3 nearestWorldPoint, out float tf)
    {
        List<CurvySplineSegment> points = road.ControlPoints;
        float length = road.Length;
        CurvySplineSegment nearest = points[0];
        nearestWorldPoint = points[0].transform.position;
        tf = 0;

        float nearestDistance = float.MaxValue;
        float walked = 0;
        for (int i = 0; i < points.Count - 1; i++)
        {
            Vector3 start = points[i].transform.position;
            Vector3 line = points[i + 1].transform.position - start;
            float lineLength = line.magnitude;
            float t = lineLength > 0 ? Mathf.Clamp01(Vector3.Dot(position - start, line) / (lineLength * lineLength)) : 0;
            Vector3 point = start + line * t;
            float distance = Vector3.Distance(point, position);
            if (distance < nearestDistance)
            {
                nearestDistance = distance;
                nearest = points[i];
                nearestWorldPoint = point;
                tf = length > 0 ? (walked + lineLength * t) / length : 0;
            }
            walked += lineLength;
        }
        return nearest;
    }

    /// <summary>
    /// Adds the road's control points from startIndex to endIndex, both included. -1 stands for the last
    /// point; a start past the end walks backwards.
    /// </summary>
    public static void AddPointToList(ref List<CurvySplineSegment> list, CurvySpline road, int startIndex, int endIndex)
    {
        List<CurvySplineSegment> points = road.ControlPoints;
        if (startIndex == -1)
        {
            startIndex = points.Count - 1;
        }
        if (endIndex == -1)
        {
            endIndex = points.Count - 1;
        }
        int step = startIndex <= endIndex ? 1 : -1;
        for (int i = startIndex; ; i += step)
        {
            list.Add(points[i]);
            if (i == endIndex)
            {
                break;
            }
        }
    }

    public static void AddPointToList(ref List<Vector3> list, Vector3 point)
    {
        list.Add(point);
    }

    public static void AddPointToList(ref List<Vector3> list, List<CurvySplineSegment> segments)
    {
        for (int i = 0; i < segments.Count; i++)
        {
            list.Add(segments[i].transform.position);
        }
    }

    /// <summary>
    /// Removes the points where the route turns back on itself (as when it runs on to the end of a road
    /// and returns on the other lane), so it turns back on the spot instead. A point is turned back at when
    /// the leg into it and the leg out of it point against each other by more than cullInverseThreshold
    /// (cosine); the leg out runs to the first later point more than laneWidth away, so a crossing to the
    /// other lane counts as part of the turn. The legs before the first and after the last point run from
    /// source and to target. A closeEnough route is a straight line and is left alone.
    /// </summary>
    public static void CullInversePoint(ref List<Vector3> points, float laneWidth, float cullInverseThreshold, bool closeEnough, Vector3 source, Vector3 target)
    {
        if (closeEnough)
        {
            return;
        }
        int i = 0;
        while (i < points.Count)
        {
            Vector3 previous = source;
            for (int j = i - 1; j >= 0; j--)
            {
                if (points[j] != points[i])
                {
                    previous = points[j];
                    break;
                }
            }
            Vector3 next = target;
            for (int j = i + 1; j < points.Count; j++)
            {
                if (Vector3.Distance(points[j], points[i]) > laneWidth)
                {
                    next = points[j];
                    break;
                }
            }
            Vector3 legIn = points[i] - previous;
            Vector3 legOut = next - points[i];
            if (legIn.magnitude > 0 && legOut.magnitude > 0 && Vector3.Dot(legIn.normalized, legOut.normalized) < -cullInverseThreshold)
            {
                points.RemoveAt(i);
                if (i > 0)
                {
                    i--;
                }
            }
            else
            {
                i++;
            }
        }
    }

    /// <summary>
    /// Places world markers along the points, one every itemUnit: straight markers in the middle of each
    /// unit (the last one may be shorter), facing along the path; dot markers at the start of each unit.
    /// Markers in items are reused, missing ones made from prefab under parent, and unused ones hidden.
    /// </summary>
    public static void DrawNavigiationPathItems(List<Vector3> points, Transform parent, ref List<GameObject> items, GameObject prefab, float itemUnit, bool straight)
    {
        GetItemPlaces(points, itemUnit, straight);
        for (int i = 0; i < itemPositions.Count; i++)
        {
            if (i == items.Count)
            {
                items.Add(null);
            }
            if (items[i] == null)
            {
                items[i] = Object.Instantiate(prefab);
                items[i].transform.SetParent(parent);
            }
            items[i].SetActive(true);
            items[i].transform.position = itemPositions[i];
            if (straight)
            {
                items[i].transform.rotation = Quaternion.LookRotation(itemDirections[i]);
            }
        }
        ClampNavigiationPathWorldItems(itemPositions.Count, ref items, straight, true);
    }

    /// <summary>
    /// Places minimap markers (Images under the map) as the world markers, in map units: a world point
    /// (x, z) is at local position (x, z), times the map's scale when useMapScale is set. Straight markers
    /// are turned about z to face along the path.
    /// </summary>
    public static void DrawNavigiationPathItems(List<Vector3> points, MiniMap map, bool useMapScale, ref List<Image> items, GameObject prefab, float itemUnit, bool straight)
    {
        float scale = useMapScale ? map.scale : 1;
        mapPoints.Clear();
        for (int i = 0; i < points.Count; i++)
        {
            mapPoints.Add(new Vector3(points[i].x * scale, points[i].z * scale, 0));
        }
        GetItemPlaces(mapPoints, itemUnit, straight);
        for (int i = 0; i < itemPositions.Count; i++)
        {
            if (i == items.Count)
            {
                items.Add(null);
            }
            if (items[i] == null)
            {
                GameObject item = Object.Instantiate(prefab);
                item.transform.SetParent(map.transform);
                items[i] = item.GetComponent<Image>();
            }
            items[i].gameObject.SetActive(true);
            items[i].transform.localPosition = itemPositions[i];
            if (straight)
            {
                items[i].transform.localRotation = Quaternion.Euler(new Vector3(0, 0, Mathf.Atan2(itemDirections[i].y, itemDirections[i].x) * Mathf.Rad2Deg));
            }
        }
        ClampNavigiationPathItems(itemPositions.Count, ref items, straight, true);
    }

    /// <summary>
    /// Keeps the first count markers. With flag set the others are hidden and kept for reuse; without it
    /// they are destroyed and removed, so a count of 0 clears the list. Both marker kinds (straight or
    /// dot) are clamped alike.
    /// </summary>
    public static void ClampNavigiationPathWorldItems(int count, ref List<GameObject> items, bool straight, bool flag)
    {
        for (int i = items.Count - 1; i >= count; i--)
        {
            if (flag)
            {
                if (items[i] != null)
                {
                    items[i].SetActive(false);
                }
            }
            else
            {
                if (items[i] != null)
                {
                    Object.Destroy(items[i]);
                }
                items.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// ClampNavigiationPathWorldItems for marker components (the minimap's Images).
    /// </summary>
    public static void ClampNavigiationPathItems<T>(int count, ref List<T> items, bool straight, bool flag) where T : Component
    {
        for (int i = items.Count - 1; i >= count; i--)
        {
            if (flag)
            {
                if (items[i] != null)
                {
                    items[i].gameObject.SetActive(false);
                }
            }
            else
            {
                if (items[i] != null)
                {
                    Object.Destroy(items[i].gameObject);
                }
                items.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Fills itemPositions and itemDirections with the marker places along points (see
    /// DrawNavigiationPathItems). A path without length, or a unit of 0 or less, has no places.
    /// </summary>
    static void GetItemPlaces(List<Vector3> points, float itemUnit, bool straight)
    {
        itemPositions.Clear();
        itemDirections.Clear();
        float length = GetPathLenght(points);
        if (length <= 0 || itemUnit <= 0)
        {
            return;
        }
        int count = straight ? Mathf.CeilToInt(length / itemUnit) : (int)(length / itemUnit) + 1;
        for (int k = 0; k < count; k++)
        {
            float distance = straight ? (k * itemUnit + Mathf.Min((k + 1) * itemUnit, length)) / 2 : k * itemUnit;
            Vector3 direction;
            itemPositions.Add(GetPointOnPath(points, distance, out direction));
            itemDirections.Add(direction);
        }
    }

    /// <summary>
    /// The point at the given distance along points, and the direction of the path there.
    /// </summary>
    static Vector3 GetPointOnPath(List<Vector3> points, float distance, out Vector3 direction)
    {
        direction = Vector3.forward;
        for (int i = 1; i < points.Count; i++)
        {
            Vector3 line = points[i] - points[i - 1];
            float lineLength = line.magnitude;
            if (lineLength <= 0)
            {
                continue;
            }
            direction = line.normalized;
            if (distance <= lineLength)
            {
                return points[i - 1] + line * (distance / lineLength);
            }
            distance -= lineLength;
        }
        return points[points.Count - 1];
    }
}
