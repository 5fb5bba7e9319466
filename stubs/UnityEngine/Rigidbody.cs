// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>Physics body. Physics is not simulated here: it only holds the values scripts set.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public bool freezeRotation { get; set; }
	}
}
