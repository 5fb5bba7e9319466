// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;

namespace UnityEngine
{
	/// <summary>Adds a method to the component's context menu in the editor.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ContextMenu : Attribute
	{
		public readonly string menuItem;

		public ContextMenu(string itemName) { menuItem = itemName; }
	}
}
