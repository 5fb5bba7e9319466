// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>Sound data; here only a named placeholder without samples.</summary>
	public class AudioClip : Object
	{
	}
}
