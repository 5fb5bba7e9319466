// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>Base of textures; here a blank placeholder that only carries its name.</summary>
	public class Texture : Object
	{
		internal Texture() { }
	}
}
