// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;

namespace UnityEngine
{
	/// <summary>Inspector heading above a field.</summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public readonly string header;

		public HeaderAttribute(string header) { this.header = header; }
	}
}
