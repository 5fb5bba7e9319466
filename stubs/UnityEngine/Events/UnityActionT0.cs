// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.Events
{
	/// <summary>Callback with one argument.</summary>
	public delegate void UnityAction<T0>(T0 arg0);
}
