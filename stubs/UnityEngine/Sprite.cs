// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>An image for the UI; here a blank placeholder that only carries its name.</summary>
	public sealed class Sprite : Object
	{
		internal Sprite(string name) { this.name = name; }
	}
}
