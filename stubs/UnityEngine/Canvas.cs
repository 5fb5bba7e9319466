// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>Root of a UI tree; only holds the camera it renders through (null in overlay mode).</summary>
	public class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
	}
}
