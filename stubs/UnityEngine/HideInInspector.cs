// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;

namespace UnityEngine
{
	/// <summary>Keeps a serialized field out of the inspector.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
