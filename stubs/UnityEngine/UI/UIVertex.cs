// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.UI
{
	/// <summary>One vertex of a UI mesh.</summary>
	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;

		/// <summary>A vertex at the origin, white.</summary>
		public static UIVertex simpleVert = new UIVertex { position = Vector3.zero, color = new Color32(255, 255, 255, 255) };
	}
}
