// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>Collision shape. Nothing collides here; trigger messages come only from the host.</summary>
	public class Collider : Component
	{
	}
}
