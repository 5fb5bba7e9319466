/*
 * Keeps a static registry of enabled markers so reward animations can look up a target by
 * PositionType. OnEnable adds a marker and OnDisable removes it, so lookups only find markers that
 * are currently enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class FinalPosition : MonoBehaviour
{
	public enum PositionType
	{
		Money,
		Gold,
		LevelTime,
		ChallengeTime,
		None,
		Diamond,
		Exp
	}
	static List<FinalPosition> positionList=new List<FinalPosition>();
	static void AddToList(FinalPosition target)
	{
		// The Contains check keeps a marker from being listed twice.
		if (!positionList.Contains(target))
		{
			positionList.Add(target);
		}
	}
	static void RemoveFromList(FinalPosition target)
	{
		if (positionList.Contains(target))
		{
			positionList.Remove(target);
		}
	}
	/// <summary>
	/// A linear search returns the earliest-enabled marker of the type, so when two markers share a
	/// type the first one wins; it returns null when no marker of that type is enabled.
	/// </summary>
	public static FinalPosition GetFinalPosition(PositionType positionType)
	{
		for (int i = 0; i < positionList.Count; i++)
		{
			if (positionList[i]!=null&&positionList[i].positionType==positionType)
			{
				return positionList[i];
			}
		}
		return null;
	}
	public PositionType positionType;
	void OnEnable()
	{
		AddToList(this);
	}
	void OnDisable()
	{
		RemoveFromList(this);
	}
}
