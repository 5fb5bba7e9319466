using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mission-list UI: the Accept button is usable only for an acceptable job, otherwise the
/// watch-ad group shows; tracks the selected entry and centres the map on its start point.
/// </summary>
public class MissionUIManager : MonoBehaviour
{
	public static MissionUIManager single;

	public Button acceptButton;
	public GameObject watchAdGroup;
	/// <summary>
	/// Set in the inspector to the entry selected at start: MissionItem clears the previous
	/// selection before storing the new one.
	/// </summary>
	public MissionItem missionItemSelected;
	/// <summary>
	/// The map content, and its point markers named after the GDEMissionPointData keys.
	/// </summary>
	public RectTransform map;
	public RectTransform[] mapPoints;

	void Awake()
	{
		single = this;
	}

	public void ToggleButtonCanClicked(Button button, bool canClick)
	{
		button.enabled = canClick;
	}

	public void ToggleGameobject(GameObject obj, bool show)
	{
		obj.SetActive(show);
	}

	/// <summary>
	/// Moves the map so that the selected mission's start point sits at its centre.
	/// </summary>
	public void SetMapPosition()
	{
		string startPoint = missionItemSelected.itemData.StartPoint;
		for (int i = 0; i < mapPoints.Length; i++)
		{
			if (mapPoints[i].name == startPoint)
			{
				map.localPosition = -mapPoints[i].localPosition;
				break;
			}
		}
	}
}
