// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>Fades and locks a group of UI elements; holds the values only.</summary>
	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
	}
}
