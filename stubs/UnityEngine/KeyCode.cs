// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>Keyboard keys (Unity's codes for the keys the game reads).</summary>
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		C = 99,
		V = 118,
	}
}
