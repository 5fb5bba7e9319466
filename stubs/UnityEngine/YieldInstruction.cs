// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>Base of the things a coroutine can yield to wait.</summary>
	public class YieldInstruction
	{
	}
}
