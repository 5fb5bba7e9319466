using System.Collections.Generic;
using System.Linq;
using FluffyUnderware.Curvy;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Traffic navigation: the scene's TrafficNavigation over a small road network. Crossings A, B, C lie
/// at x = 0, 100, 200; each pair is joined by a two-way street: a road on z = 0 running +x (AB, BC) and
/// the other lane on z = 4 running -x (BA, CB), each with five control points 25 apart. A road end leads
/// on to the road going ahead and to the road turning back.
/// </summary>
public class TrafficTests : EngineTest
{
	readonly TrafficNavigation navigator;
	readonly MiniMap map;
	readonly TrafficCross A, B, C;
	readonly CurvySpline AB, BA, BC, CB;

	public TrafficTests()
	{
		navigator = new GameObject("navigator").AddComponent<TrafficNavigation>();
		map = new GameObject("map").AddComponent<MiniMap>();
		map.scale = 0.5f;
		A = Cross("A", 0, 0);
		B = Cross("B", 100, 0);
		C = Cross("C", 200, 0);
		AB = Road("AB", A, B, 0);
		BA = Road("BA", B, A, 4);
		BC = Road("BC", B, C, 0);
		CB = Road("CB", C, B, 4);
		Link(AB, BC); Link(AB, BA); Link(CB, BA); Link(CB, BC); Link(BA, AB); Link(BC, CB);
	}

	static Vector3 V(float x, float z) { return new Vector3(x, 0, z); }

	static Transform Point(string name, float x, float z)
	{
		Transform point = new GameObject(name).transform;
		point.position = V(x, z);
		return point;
	}

	TrafficCross Cross(string name, float x, float z)
	{
		TrafficCross cross = Point(name, x, z).gameObject.AddComponent<TrafficCross>();
		navigator.crosses.Add(cross);
		return cross;
	}

	/// <summary>A road of five control points (child objects name_0 ... name_4) from one crossing to the
	/// other, z to the side; its ends are joined to the crossings as the crossing editor does.</summary>
	CurvySpline Road(string name, TrafficCross from, TrafficCross to, float z)
	{
		CurvySpline road = new GameObject(name).AddComponent<CurvySpline>();
		for (int i = 0; i < 5; i++)
		{
			Transform point = Point(name + "_" + i, 0, 0);
			point.SetParent(road.transform);
			point.position = Vector3.Lerp(from.transform.position, to.transform.position, i / 4f) + V(0, z);
			point.gameObject.AddComponent<CurvySplineSegment>();
		}
		foreach (TrafficCross cross in new[] { from, to })
		{
			TrafficCrossPointInfo end = TrafficCrossPointInfo.GetTrafficCrossPointInfo(cross == from ? road.FirstVisibleControlPoint : road.LastVisibleControlPoint, true);
			end.targetTrafficCross = cross;
			cross.directions.Add(end);
		}
		navigator.roads.Add(road);
		return road;
	}

	static void Link(CurvySpline from, CurvySpline to)
	{
		from.LastVisibleControlPoint.GetComponent<TrafficCrossPointInfo>().AddNextSegments(to.FirstVisibleControlPoint.GetComponent<TrafficCrossPointInfo>());
	}

	/// <summary>A path of the navigator with markers every 20 units in the world (arrows and dots under a
	/// parent) and on the half-scale minimap.</summary>
	TrafficNavigationPath Navigate(Transform source, Transform target)
	{
		TrafficNavigationPath path = new TrafficNavigationPath(source, target) { navigationOption = NavigationOption.Both };
		path.worldNavigation = new TrafficWorldNavigationItems { itemParent = new GameObject("markers").transform, straightItemPrefab = new GameObject("arrow"), dotItemPrefab = new GameObject("dot"), itemUnit = 20 };
		path.mapNavigation = new TrafficMapNavigationItems { map = map, straightItemPrefab = new GameObject("mapArrow").AddComponent<Image>(), dotItemPrefab = new GameObject("mapDot").AddComponent<Image>(), itemUnit = 20 };
		navigator.navigationPaths.Add(path);
		return path;
	}

	static string S(IEnumerable<Vector3> points)
	{
		return string.Join(" ", points.Select(p => "(" + p.x.ToString("0.#") + "," + p.z.ToString("0.#") + ")"));
	}

	static string Route(TrafficNavigationPath path)
	{
		return S(path.crossPath.worldPathPoints);
	}

	/// <summary>The shown world arrows and dots, then the shown minimap arrows and dots.</summary>
	static string Shown(TrafficNavigationPath path)
	{
		TrafficWorldNavigationItems world = path.worldNavigation;
		TrafficMapNavigationItems map = path.mapNavigation;
		return world.straightItems.Count(g => g.activeSelf) + " " + world.dotItems.Count(g => g.activeSelf) + " " + map.straightItems.Count(i => i.gameObject.activeSelf) + " " + map.dotItems.Count(i => i.gameObject.activeSelf);
	}

	[Fact]
	public void CarGetsItsRouteAlongTheRoadsToEachTargetAndNoneToAnUnreachableOrMissingOne()
	{
		// D's only road leads away to A, so nothing reaches D. Home lies in a parking area off the road,
		// entered at its gate.
		Road("DA", Cross("D", 0, 200), A, 0);
		TrafficNavigationSpecialArea parking = new GameObject("parking").AddComponent<TrafficNavigationSpecialArea>();
		parking.navigationPoint = Point("gate", 190, -2);
		Transform range = Point("range", 190, -40);
		range.SetParent(parking.transform);
		range.gameObject.AddComponent<TrafficNavigationSpecialAreaRange>();
		Transform car = Point("car", 60, -2), shop = Point("shop", 140, -2), home = Point("home", 190, -40);
		TrafficNavigationPath toHome = Navigate(car, home), toShop = Navigate(car, shop);

		EngineHost.RunFrame();
		Assert.Equal("(60,-2) (60,0) (75,0) (100,0) (100,0) (125,0) (140,0) (140,-2)", Route(toShop));
		Assert.Equal("(60,-2) (60,0) (75,0) (100,0) (100,0) (125,0) (150,0) (175,0) (190,0) (190,-2)", Route(toHome));
		// One arrow in the middle of every 20 units (the last on the 4 left over), one dot at each unit's
		// start; on the half-scale map, in map units (x, z).
		Assert.Equal("(68,0) (88,0) (108,0) (128,0) (140,0)", S(toShop.worldNavigation.straightItems.Select(g => g.transform.position)));
		Assert.Equal("5 5 3 3", Shown(toShop));
		Assert.Equal(new Vector3(39, 0, 0), toShop.mapNavigation.straightItems[0].transform.localPosition);
		Assert.Equal("7 7 4 4", Shown(toHome));
		Assert.Equal(10, toShop.worldNavigation.itemParent.childCount);

		// The car drives on past B a quarter unit a frame, less than moveOffset: both routes follow it, and
		// the shop's spare markers are hidden.
		for (int i = 0; i < 240; i++)
		{
			car.position += V(0.25f, 0);
			EngineHost.RunFrame();
		}
		Assert.Equal("(120,-2) (120,0) (125,0) (140,0) (140,-2)", Route(toShop));
		Assert.Equal("(120,-2) (120,0) (125,0) (150,0) (175,0) (190,0) (190,-2)", Route(toHome));
		Assert.Equal("2 2 1 1", Shown(toShop));

		// Home moves where no road leads: its route goes, and stays gone as the car moves on.
		home.position = V(5, 180);
		EngineHost.RunFrame();
		Assert.Equal(0, toHome.worldNavigation.itemParent.childCount);
		Assert.Empty(toHome.mapNavigation.straightItems.Concat(toHome.mapNavigation.dotItems));
		car.position = V(60, -2);
		EngineHost.RunFrame();
		Assert.Empty(toHome.crossPath.worldPathPoints);
		Assert.Equal("0 0 0 0", Shown(toHome));
		Assert.Equal("5 5 3 3", Shown(toShop));

		// A path whose target is gone shows no route.
		Object.Destroy(shop.gameObject);
		EngineHost.RunFrames(2);
		Assert.Equal("0 0 0 0", Shown(toShop));
	}

	[Fact]
	public void TheShortestOfTheCrossingPathsIsTaken()
	{
		// BC bends far out, so B - E - C is shorter although it passes one more crossing.
		BC.ControlPoints[2].transform.position = V(150, -300);
		TrafficCross e = Cross("E", 150, 40);
		Road("BE", B, e, 0);
		Road("EC", e, C, 0);
		TrafficNavigationPath path = Navigate(Point("car", 60, -2), Point("target", 190, -2));
		EngineHost.RunFrame();
		Assert.Equal(2, path.matchPaths.Count);
		Assert.Equal(new[] { B, e, C }, path.crossPath.path);
	}

	[Fact]
	public void TargetOnTheOncomingLaneIsReachedViaTheFarCrossingOrWalkedBackwardsWithInverse()
	{
		Transform car = Point("car", 60, -2), target = Point("target", 140, 6);
		TrafficNavigationPath ahead = Navigate(car, target), back = Navigate(car, target), onto = Navigate(car, Point("shop", 140, -2));
		ahead.cullInversePointFlag = back.cullInversePointFlag = false;
		back.supportInverse = onto.supportInverse = true;
		EngineHost.RunFrame();
		// On to B, along BC to C, and back on CB to the target.
		Assert.Equal("(60,-2) (60,0) (75,0) (100,0) (100,0) (125,0) (150,0) (175,0) (200,0) (200,4) (175,4) (150,4) (140,4) (140,6)", Route(ahead));
		// With inverse driving CB is walked from its last point back to the target.
		Assert.Equal("(60,-2) (60,0) (75,0) (100,0) (100,4) (125,4) (140,4) (140,6)", Route(back));
		// AB leads on to BC at B, so the source is moved onto BC.
		Assert.Equal("(60,-2) (100,0) (125,0) (140,0) (140,-2)", Route(onto));
		Assert.Same(BC, onto.sourcePoint.nearstRoad);
	}

	[Fact]
	public void TwoCrossingsJoinedBothWaysKeepTheOneNearerBothPoints()
	{
		// Source just before B on AB, target on CB 40 past C: B costs 10 + 60, C 90 + 40.
		TrafficNavigationPath path = Navigate(Point("car", 90, -2), Point("target", 160, 6));
		EngineHost.RunFrame();
		Assert.Equal(new[] { B, C }, path.crossPath.path);
		Assert.Equal(new[] { B }, path.crossPath.availableCrossList);
		Assert.Equal("AB_4 BC_0 BC_1 BC_2 BC_3 BC_4 CB_0 CB_1", string.Join(" ", path.crossPath.startSegmentPath.Select(p => p.name)));

		// Source on AB 40 before B, target on CB 30 past C: C costs less (60 + 30 against 40 + 70) but does
		// not link AB to BC, so both crossings stay and the route goes round by C.
		TrafficNavigationPath far = Navigate(Point("car2", 60, -2), Point("target2", 170, 6));
		far.cullInversePointFlag = false;
		EngineHost.RunFrame();
		Assert.Equal(new[] { B, C }, far.crossPath.availableCrossList);
		Assert.Equal("(60,-2) (60,0) (75,0) (100,0) (100,0) (125,0) (150,0) (175,0) (200,0) (200,4) (175,4) (170,4) (170,6)", Route(far));
	}

	[Fact]
	public void PointsOnOneRoadTurnBackCloseRoutesAreStraightAndNearPointsHaveNoPath()
	{
		// Target behind the source on a one-way lane: round via BA and A, which culling cuts to a turn
		// on the spot.
		Transform car = Point("car", 80, -2), target = Point("target", 60, -2);
		TrafficNavigationPath round = Navigate(car, target), path = Navigate(car, target);
		round.cullInversePointFlag = false;
		EngineHost.RunFrame();
		Assert.Equal("(80,-2) (80,0) (100,0) (100,4) (75,4) (50,4) (25,4) (0,4) (0,0) (25,0) (50,0) (60,0) (60,-2)", Route(round));
		Assert.Equal("(80,-2) (80,0) (75,4) (60,0) (60,-2)", Route(path));

		// Road points within the threshold with no control point between: a straight line.
		car.position = V(60, -12);
		target.position = V(64, 1);
		EngineHost.RunFrame();
		Assert.Equal("(60,-12) (64,1)", Route(path));
		Assert.Equal("1 1 1 1", Shown(path));

		// Navigation positions within the threshold: no path, the markers are hidden.
		target.position = V(62, -8);
		EngineHost.RunFrame();
		Assert.Empty(path.crossPath.worldPathPoints);
		Assert.Equal("0 0 0 0", Shown(path));
	}

	[Fact]
	public void MarkersAreReusedHiddenAndClearedAndFollowTheMapScale()
	{
		Transform car = Point("car", 60, -2), target = Point("target", 190, -2);
		TrafficNavigationPath path = Navigate(car, target);
		EngineHost.RunFrame();
		List<GameObject> arrows = path.worldNavigation.straightItems.ToList();
		Assert.Equal("7 7 4 4", Shown(path));

		// The map zoomed in: its markers are drawn again.
		map.scale = 1;
		EngineHost.RunFrame();
		Assert.Equal("7 7 7 7", Shown(path));

		// A shorter path (84 units) keeps the first five arrows and hides the rest; without a dot prefab the
		// dots go.
		target.position = V(140, -2);
		path.worldNavigation.dotItemPrefab = null;
		EngineHost.RunFrame();
		Assert.Equal(arrows, path.worldNavigation.straightItems);
		Assert.Equal("5 0 5 5", Shown(path));
		Assert.Equal(7, path.worldNavigation.itemParent.childCount);

		// Navigation switched off: every marker is destroyed.
		path.navigationOption = NavigationOption.None;
		car.position = V(70, -2);
		EngineHost.RunFrame();
		Assert.Equal(0, path.worldNavigation.itemParent.childCount + map.transform.childCount);
	}
}
