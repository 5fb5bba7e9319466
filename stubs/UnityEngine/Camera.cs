// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>
	/// Camera. Nothing is rendered, so screen space is taken to be world space: WorldToScreenPoint and
	/// ScreenToWorldPoint return the point unchanged (an identity mapping, not a projection).
	/// </summary>
	public class Camera : Behaviour
	{
		/// <summary>The first camera found in the scene (Unity picks the enabled one tagged MainCamera).</summary>
		public static Camera main { get { return FindObjectOfType<Camera>(); } }

		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}
}
