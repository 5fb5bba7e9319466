// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.Events
{
	/// <summary>Callback without arguments.</summary>
	public delegate void UnityAction();
}
