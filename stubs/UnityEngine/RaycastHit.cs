// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>Result of a raycast (never filled here, since raycasts find nothing).</summary>
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
	}
}
