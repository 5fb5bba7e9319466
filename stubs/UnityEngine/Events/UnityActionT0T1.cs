// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.Events
{
	/// <summary>Callback with two arguments.</summary>
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
