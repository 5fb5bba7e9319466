using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Dropdown of scene names with the current scene preselected; choosing an entry raises
/// ValueChangeEvent.
/// </summary>
public class DropDownItem : MonoBehaviour
{
	[Serializable]
	public class DropDownEvent : UnityEvent<DropDownItem> { }

	public DropDownEvent ValueChangeEvent = new DropDownEvent();

	public List<string> options = new List<string>();
	public int index;

	/// <summary>
	/// The chosen scene name.
	/// </summary>
	public string Value
	{
		get { return options[index]; }
	}

	public void Init(List<string> scenes, string currentSceneName)
	{
		options = new List<string>(scenes);
		index = Mathf.Max(0, options.IndexOf(currentSceneName));
	}

	/// <summary>
	/// The dropdown's value-changed handler: selects the entry and raises ValueChangeEvent.
	/// </summary>
	public void OnValueChanged(int newIndex)
	{
		index = newIndex;
		ValueChangeEvent.Invoke(this);
	}
}
