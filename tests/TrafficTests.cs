using System.Collections.Generic;
using System.Linq;
using FluffyUnderware.Curvy;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Traffic navigation (issue 9): TrafficNavigationPath over a small road network. Crossings A, B, C lie
/// at x = 0, 100, 200; each pair is joined by a two-way street: a road on z = 0 running +x (AB, BC) and
/// the other lane on z = 4 running -x (BA, CB), each with five control points 25 apart. A road end leads
/// on to the road going ahead and to the road turning back. The test places a point on a road the way
/// the navigation does: its nearest crossing and road, then TrafficNavigation.GetNearestPoint.
/// </summary>
public class TrafficTests : EngineTest
{
	readonly TrafficCross A, B, C;
	readonly CurvySpline AB, BA, BC, CB;

	public TrafficTests()
	{
		A = Cross("A", 0, 0);
		B = Cross("B", 1, 100);
		C = Cross("C", 2, 200);
		AB = Road("AB", A, B, 0);
		BA = Road("BA", B, A, 4);
		BC = Road("BC", B, C, 0);
		CB = Road("CB", C, B, 4);
		Link(AB, BC); Link(AB, BA); Link(CB, BA); Link(CB, BC); Link(BA, AB); Link(BC, CB);
	}

	static Vector3 V(float x, float z) { return new Vector3(x, 0, z); }

	static TrafficCross Cross(string name, int index, float x)
	{
		TrafficCross cross = new GameObject(name).AddComponent<TrafficCross>();
		cross.transform.position = V(x, 0);
		cross.crossIndex = index;
		return cross;
	}

	/// <summary>A spline whose control points are child objects named name_0, name_1, ...</summary>
	static CurvySpline Spline(string name, params Vector3[] points)
	{
		CurvySpline spline = new GameObject(name).AddComponent<CurvySpline>();
		for (int i = 0; i < points.Length; i++)
		{
			GameObject point = new GameObject(name + "_" + i);
			point.transform.SetParent(spline.transform);
			point.transform.position = points[i];
			point.AddComponent<CurvySplineSegment>();
		}
		return spline;
	}

	/// <summary>Joins the road's first point to from and its last point to to, as the crossing editor does.</summary>
	static void Join(CurvySpline road, TrafficCross from, TrafficCross to)
	{
		TrafficCrossPointInfo first = TrafficCrossPointInfo.GetTrafficCrossPointInfo(road.FirstVisibleControlPoint, true);
		first.targetTrafficCross = from;
		from.directions.Add(first);
		TrafficCrossPointInfo last = TrafficCrossPointInfo.GetTrafficCrossPointInfo(road.LastVisibleControlPoint, true);
		last.targetTrafficCross = to;
		to.directions.Add(last);
	}

	static CurvySpline Road(string name, TrafficCross from, TrafficCross to, float z)
	{
		Vector3 a = from.transform.position + V(0, z), b = to.transform.position + V(0, z);
		CurvySpline road = Spline(name, Enumerable.Range(0, 5).Select(i => Vector3.Lerp(a, b, i / 4f)).ToArray());
		Join(road, from, to);
		return road;
	}

	static void Link(CurvySpline from, CurvySpline to)
	{
		from.LastVisibleControlPoint.GetComponent<TrafficCrossPointInfo>().AddNextSegments(to.FirstVisibleControlPoint.GetComponent<TrafficCrossPointInfo>());
	}

	static void Locate(TrafficNavigationPoint point, TrafficCross cross, CurvySpline road)
	{
		Vector3 world;
		float tf;
		point.nearstCross = cross;
		point.nearstRoad = road;
		point.nearstControlPoint = TrafficNavigation.GetNearestPoint(road, point.navigationPosition, out world, out tf);
		point.nearstWorldPosition = world;
		point.tf = tf;
	}

	static TrafficNavigationPath Navigation(float sx, float sz, float tx, float tz)
	{
		TrafficNavigationPath nav = new TrafficNavigationPath(new GameObject("source").transform, new GameObject("target").transform);
		nav.sourcePoint.point.position = V(sx, sz);
		nav.targetPoint.point.position = V(tx, tz);
		nav.worldNavigation = new TrafficWorldNavigationItems();
		nav.mapNavigation = new TrafficMapNavigationItems();
		return nav;
	}

	/// <summary>Markers in the world (arrows and dots under a parent) and on a half-scale minimap, every 20 units.</summary>
	static MiniMap Markers(TrafficNavigationPath nav, out Transform parent)
	{
		nav.navigationOption = NavigationOption.Both;
		parent = new GameObject("markers").transform;
		nav.worldNavigation = new TrafficWorldNavigationItems { itemParent = parent, straightItemPrefab = new GameObject("arrow"), dotItemPrefab = new GameObject("dot"), itemUnit = 20 };
		MiniMap map = new GameObject("map").AddComponent<MiniMap>();
		map.scale = 0.5f;
		nav.mapNavigation = new TrafficMapNavigationItems { map = map, straightItemPrefab = new GameObject("mapArrow").AddComponent<Image>(), dotItemPrefab = new GameObject("mapDot").AddComponent<Image>(), itemUnit = 20 };
		return map;
	}

	static void Run(TrafficNavigationPath nav, params TrafficCross[] crossings)
	{
		nav.CaculatePath(new TrafficWorldPath(crossings.ToList()), true);
	}

	static string S(IEnumerable<Vector3> points)
	{
		return string.Join(" ", points.Select(p => "(" + p.x.ToString("0.#") + "," + p.z.ToString("0.#") + ")"));
	}

	static string Names(IEnumerable<Object> objects)
	{
		return string.Join(" ", objects.Select(o => o.name));
	}

	[Fact]
	public void PathRunsAlongTheRoadsThroughTheCrossingAndDrawsItsMarkers()
	{
		TrafficNavigationPath nav = Navigation(10, -2, 190, -2);
		Transform markers;
		MiniMap map = Markers(nav, out markers);
		Locate(nav.sourcePoint, A, AB);
		Locate(nav.targetPoint, C, BC);

		Run(nav, A, B, C);

		// Source on AB, target on BC: only B is passed, so the route runs on along AB and into BC.
		Assert.Equal(new[] { B }, nav.crossPath.availableCrossList);
		Assert.Equal("(10,-2) (10,0) (25,0) (50,0) (75,0) (100,0) (100,0) (125,0) (150,0) (175,0) (190,0) (190,-2)", S(nav.crossPath.worldPathPoints));
		Assert.Equal(184f, nav.crossPath.GetWorldPathLength(), 3);
		// One arrow in the middle of every 20 units (the last on the 4 left over), one dot at each unit's start.
		Assert.Equal("(18,0) (38,0) (58,0) (78,0) (98,0) (118,0) (138,0) (158,0) (178,0) (190,0)", S(nav.worldNavigation.straightItems.Select(g => g.transform.position)));
		Assert.Equal(10, nav.worldNavigation.dotItems.Count);
		Assert.Equal(20, markers.childCount);
		// The map at half scale: 92 units, so 5 of each, placed under the map in map units (x, z).
		Assert.Equal(5, nav.mapNavigation.straightItems.Count);
		Assert.Equal(5, nav.mapNavigation.dotItems.Count);
		Assert.Equal(10, map.transform.childCount);
		Assert.Equal(new Vector3(14, 0, 0), nav.mapNavigation.straightItems[0].transform.localPosition);

		nav.ClearNavigationPath();
		EngineHost.RunFrame();
		Assert.Equal(0, markers.childCount + map.transform.childCount);
		Assert.Empty(nav.worldNavigation.straightItems.Concat(nav.worldNavigation.dotItems));
		Assert.Empty(nav.mapNavigation.straightItems.Concat(nav.mapNavigation.dotItems));
		Assert.Equal(12, nav.crossPath.worldPathPoints.Count);
	}

	[Fact]
	public void NearestPointGivesTheControlPointBeforeItAndTheShareOfTheRoad()
	{
		CurvySpline bend = Spline("bend", V(0, 0), V(100, 0), V(100, 100));
		Vector3 p;
		float tf;
		Assert.Equal(1, TrafficNavigation.GetNearestPoint(bend, V(110, 50), out p, out tf).ControlPointIndex);
		Assert.Equal("(100,50)", S(new[] { p }));
		Assert.Equal(0.75f, tf, 3);
		Assert.Equal(0, TrafficNavigation.GetNearestPoint(bend, V(-20, -5), out p, out tf).ControlPointIndex);
		Assert.Equal("(0,0) 0", S(new[] { p }) + " " + tf);
		Assert.Equal(1, TrafficNavigation.GetNearestPoint(bend, V(90, 130), out p, out tf).ControlPointIndex);
		Assert.Equal("(100,100) 1", S(new[] { p }) + " " + tf);

		// Inside a special area the point navigates from the area's navigation point.
		TrafficNavigationPoint point = new TrafficNavigationPoint(new GameObject("car").transform);
		point.point.position = V(500, 500);
		point.specialArea = new GameObject("parking").AddComponent<TrafficNavigationSpecialArea>();
		point.specialArea.navigationPoint = new GameObject("gate").transform;
		point.specialArea.navigationPoint.position = V(40, 9);
		Locate(point, A, AB);
		Assert.Equal("(40,0)", S(new[] { point.nearstWorldPosition }));
		Assert.Equal(0.4f, point.tf, 3);
		Assert.Equal(1, point.pointIndexBackward);
		Assert.Equal(2, point.pointIndexForward);
	}

	[Fact]
	public void TargetOnTheOncomingLaneIsReachedViaTheFarCrossingOrWalkedBackwardsWithInverse()
	{
		TrafficNavigationPath nav = Navigation(60, -2, 140, 6);
		nav.cullInversePointFlag = false;
		Locate(nav.sourcePoint, B, AB);
		Locate(nav.targetPoint, B, CB);
		Run(nav, B);
		// On to B, along BC to C, and back on CB to the target.
		Assert.Equal("(60,-2) (60,0) (75,0) (100,0) (100,0) (125,0) (150,0) (175,0) (200,0) (200,4) (175,4) (150,4) (140,4) (140,6)", S(nav.crossPath.worldPathPoints));

		// With inverse driving CB is walked from its last point (-1) back to the target.
		nav.supportInverse = true;
		Run(nav, B);
		Assert.Equal("(60,-2) (60,0) (75,0) (100,0) (100,4) (125,4) (140,4) (140,6)", S(nav.crossPath.worldPathPoints));
		Assert.Equal("AB_3 AB_4 CB_4 CB_3", Names(nav.crossPath.startSegmentPath));

		// The index rules behind it: both ends included, -1 is the last point, a start past the end walks back.
		List<CurvySplineSegment> list = new List<CurvySplineSegment>();
		TrafficNavigation.AddPointToList(ref list, AB, 1, -1);
		TrafficNavigation.AddPointToList(ref list, AB, 3, 0);
		TrafficNavigation.AddPointToList(ref list, AB, -1, 2);
		TrafficNavigation.AddPointToList(ref list, AB, 2, 2);
		Assert.Equal("AB_1 AB_2 AB_3 AB_4 AB_3 AB_2 AB_1 AB_0 AB_4 AB_3 AB_2 AB_2", Names(list));
	}

	[Fact]
	public void TwoCrossingsJoinedBothWaysKeepTheOneNearerBothPoints()
	{
		// Source just before B on AB, target just past B on CB: B costs 10 + 10, C 90 + 90.
		TrafficNavigationPath nav = Navigation(90, -2, 110, 6);
		Locate(nav.sourcePoint, B, AB);
		Locate(nav.targetPoint, B, CB);
		Run(nav, B, C);
		Assert.Equal(new[] { B }, nav.crossPath.availableCrossList);
		Assert.Equal("AB_4 BC_0 BC_1 BC_2 BC_3 BC_4 CB_0 CB_1 CB_2 CB_3", Names(nav.crossPath.startSegmentPath));

		// Both points near C: C wins and the route turns back there.
		nav = Navigation(190, -4, 190, 8);
		nav.cullInversePointFlag = false;
		Locate(nav.sourcePoint, C, BC);
		Locate(nav.targetPoint, C, CB);
		Run(nav, B, C);
		Assert.Equal(new[] { C }, nav.crossPath.availableCrossList);
		Assert.Equal("(190,-4) (190,0) (200,0) (200,4) (190,4) (190,8)", S(nav.crossPath.worldPathPoints));
	}

	[Fact]
	public void PointsOnOneRoadTurnBackCloseRoutesAreStraightAndNearPointsHaveNoPath()
	{
		// Target behind the source on a one-way lane: round via BA and A...
		TrafficNavigationPath nav = Navigation(80, -2, 60, -2);
		nav.cullInversePointFlag = false;
		Locate(nav.sourcePoint, B, AB);
		Locate(nav.targetPoint, B, AB);
		Run(nav, B);
		Assert.Empty(nav.crossPath.availableCrossList);
		Assert.Equal("(80,-2) (80,0) (100,0) (100,4) (75,4) (50,4) (25,4) (0,4) (0,0) (25,0) (50,0) (60,0) (60,-2)", S(nav.crossPath.worldPathPoints));
		// ...which culling cuts to a turn on the spot.
		nav.cullInversePointFlag = true;
		Run(nav, B);
		Assert.Equal("(80,-2) (80,0) (75,4) (60,0) (60,-2)", S(nav.crossPath.worldPathPoints));

		// Road points within the threshold with no control point between: a straight line.
		nav = Navigation(60, -8, 64, 8);
		nav.navigationOption = NavigationOption.World;
		nav.worldNavigation = new TrafficWorldNavigationItems { itemParent = new GameObject("markers").transform, straightItemPrefab = new GameObject("arrow"), itemUnit = 5 };
		Locate(nav.sourcePoint, B, AB);
		Locate(nav.targetPoint, B, AB);
		Run(nav, B);
		Assert.Equal("(60,-8) (64,8)", S(nav.crossPath.worldPathPoints));
		Assert.Equal(4, nav.worldNavigation.straightItems.Count);

		// Navigation positions within the threshold: no path, the markers are hidden.
		nav.targetPoint.point.position = V(62, -2);
		Locate(nav.targetPoint, B, AB);
		Run(nav, B);
		Assert.Empty(nav.crossPath.worldPathPoints);
		Assert.All(nav.worldNavigation.straightItems, g => Assert.False(g.activeSelf));
	}

	[Fact]
	public void PathLengthFollowsTheRoadsIsCachedAndFallsBackToStraightDistance()
	{
		TrafficWorldPath path = new TrafficWorldPath(new List<TrafficCross> { A, B, C });
		Assert.Equal(200f, path.GetCrossPathLength(), 3);
		Assert.Equal(200f, path.GetWorldPathLength(), 3);
		BC.ControlPoints[2].transform.position = V(150, 60);
		Assert.Equal(200f, path.GetCrossPathLength(), 3);
		Assert.Equal(100f + 50f + 2 * Mathf.Sqrt(25 * 25 + 60 * 60), path.GetCrossPathLength(true), 3);

		// No road between A and C: the straight distance between the crossings.
		C.transform.position = V(200, 150);
		Assert.Equal(250f, new TrafficCrossPath(new List<TrafficCross> { A, C }).GetCrossPathLength(), 3);
		// A one-way road counts in both directions.
		TrafficCross d = Cross("D", 3, 0);
		d.transform.position = V(0, 80);
		Join(Spline("AD", V(0, 0), V(60, 0), V(60, 80), V(0, 80)), A, d);
		Assert.Equal(200f, TrafficNavigation.GetPathLenght(new List<TrafficCross> { A, d }), 3);
		Assert.Equal(200f, TrafficNavigation.GetPathLenght(new List<TrafficCross> { d, A }), 3);
	}

	[Fact]
	public void MarkersAreReusedHiddenAndClearedAndFollowTheMapScale()
	{
		TrafficNavigationPath nav = Navigation(10, -2, 190, -2);
		Transform markers;
		MiniMap map = Markers(nav, out markers);
		nav.mapNavigation.useMapScale = false;
		map.scale = 2;
		Locate(nav.sourcePoint, A, AB);
		Locate(nav.targetPoint, C, BC);
		Run(nav, A, B, C);
		List<GameObject> arrows = nav.worldNavigation.straightItems.ToList();
		Assert.Equal(10, nav.mapNavigation.straightItems.Count);
		Assert.False(nav.mapNavigation.MapScaleChange());

		// A shorter path (64 units) keeps the first four arrows and hides the rest; without a dot prefab the dots go.
		nav.targetPoint.point.position = V(70, -2);
		Locate(nav.targetPoint, B, AB);
		nav.worldNavigation.dotItemPrefab = null;
		nav.mapNavigation.useMapScale = true;
		map.scale = 0.5f;
		Assert.True(nav.mapNavigation.MapScaleChange());
		Run(nav, B);
		Assert.Equal(arrows, nav.worldNavigation.straightItems);
		Assert.Equal(new[] { true, true, true, true, false, false, false, false, false, false }, arrows.Select(g => g.activeSelf));
		Assert.Empty(nav.worldNavigation.dotItems);
		Assert.False(nav.mapNavigation.MapScaleChange());
		Assert.Equal(2, nav.mapNavigation.straightItems.Count(i => i.gameObject.activeSelf));
		EngineHost.RunFrame();
		Assert.Equal(10, markers.childCount);

		// Navigation switched off: every marker is destroyed.
		nav.navigationOption = NavigationOption.None;
		nav.FreshPathNavigation();
		EngineHost.RunFrame();
		Assert.Equal(0, markers.childCount + map.transform.childCount);
		Assert.Empty(nav.worldNavigation.straightItems);
		Assert.Empty(nav.mapNavigation.straightItems);
	}

	[Fact]
	public void CrossingPointsLinkRoadEndsToTheNextRoads()
	{
		// Only a road's ends carry crossing info.
		Assert.Null(TrafficCrossPointInfo.GetTrafficCrossPointInfo(AB.ControlPoints[2], false));
		AB.ControlPoints[1].gameObject.AddComponent<TrafficCrossPointInfo>();
		// The removed info is handed back destroyed, so it compares equal to null as in Unity.
		Assert.True(TrafficCrossPointInfo.GetTrafficCrossPointInfo(AB.ControlPoints[1], false) == null);
		Assert.True(AB.ControlPoints[1].GetComponent<TrafficCrossPointInfo>() == null);
		TrafficCrossPointInfo end = AB.LastVisibleControlPoint.GetComponent<TrafficCrossPointInfo>();
		Assert.True(end.IsRoadOutPoint && !end.IsRoadInPoint);
		Assert.Same(AB.FirstVisibleControlPoint, end.inverseControlPoint);

		// At B: AB arrives and leads on to BC and BA, BC leaves for C, BA turns back to A.
		Assert.True(B.IsPointOutConnect(AB) && B.IsPointInConnect(BC) && !B.IsPointInConnect(AB));
		Assert.True(B.ConnectedCross(AB, BC));
		Assert.False(B.ConnectedCross(BC, AB));
		Assert.Same(A, B.ConnectedCross(AB));
		Assert.Same(BA, B.GetInverseConnectedRoad(AB));
		Assert.Equal(new[] { BC }, B.ConnectedRoads(C));
		List<CurvySpline> back = new List<CurvySpline>();
		B.ConnectedRoads(C, ref back, false);
		Assert.Equal(new[] { CB }, back);
		Assert.True(B.AmbiguousConnectedCross(C));
		Assert.False(A.ConnectedCross(C));

		// Cleared with the flag, the end leads nowhere; a one-way pair is not ambiguous.
		Assert.Same(end, TrafficCrossPointInfo.GetTrafficCrossPointInfo(AB.LastVisibleControlPoint, true));
		Assert.False(B.ConnectedCross(AB, BC));
		B.directions.Remove(CB.LastVisibleControlPoint.GetComponent<TrafficCrossPointInfo>());
		C.directions.Remove(CB.FirstVisibleControlPoint.GetComponent<TrafficCrossPointInfo>());
		Assert.False(B.AmbiguousConnectedCross(C));
	}

	[Fact]
	public void PointsReportCrossingRoadAndPositionChanges()
	{
		TrafficNavigationPath nav = Navigation(60, -2, 140, -2);
		Locate(nav.sourcePoint, B, AB);
		Locate(nav.targetPoint, B, BC);
		Assert.True(nav.CheckNavigationCrossChange() && nav.CheckNavigationRoadChange());
		nav.sourcePoint.FreshInfo();
		nav.targetPoint.FreshInfo();
		Assert.False(nav.CheckNavigationCrossChange() || nav.CheckNavigationRoadChange());
		nav.sourcePoint.point.position = V(60.5f, -2);
		Assert.False(nav.sourcePoint.CheckPositionChange());
		nav.sourcePoint.point.position = V(60, -2);

		// AB leads on to BC at B, so no crossing is kept; with inverse driving the source is moved onto
		// BC, which is not reported as a road change.
		nav.supportInverse = true;
		Run(nav, B);
		Assert.Empty(nav.crossPath.availableCrossList);
		Assert.Same(BC, nav.sourcePoint.nearstRoad);
		Assert.Equal("(60,-2) (100,0) (125,0) (140,0) (140,-2)", S(nav.crossPath.worldPathPoints));
		Assert.False(nav.CheckNavigationRoadChange() || nav.CheckPointCrossError());

		// The target moves over to C's lane.
		nav.targetPoint.point.position = V(190, 6);
		Assert.True(nav.targetPoint.CheckPositionChange());
		Locate(nav.targetPoint, C, CB);
		Assert.True(nav.CheckNavigationCrossChange() && nav.CheckNavigationRoadChange() && nav.CheckPointCrossError());
	}
}
