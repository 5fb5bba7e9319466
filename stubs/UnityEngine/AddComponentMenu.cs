// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;

namespace UnityEngine
{
	/// <summary>Places a component class in the editor's Add Component menu.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public string componentMenu { get; private set; }
		public int componentOrder { get; private set; }

		public AddComponentMenu(string menuName) { componentMenu = menuName; }
		public AddComponentMenu(string menuName, int order) { componentMenu = menuName; componentOrder = order; }
	}
}
