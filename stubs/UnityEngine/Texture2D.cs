// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>A 2D texture; Resources.Load gives a blank placeholder named after the path.</summary>
	public sealed class Texture2D : Texture
	{
		internal Texture2D(string name) { this.name = name; }
	}
}
