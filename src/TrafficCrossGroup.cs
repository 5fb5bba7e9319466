/*
 * Adds no members of its own and behaves exactly like its base class.
 */
using UnityEngine;

public class TrafficCrossGroup : TrafficNavigationSpecialAreaRange
{
}
