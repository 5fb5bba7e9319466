// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.UI
{
	/// <summary>A Graphic that masks can clip (no clipping happens here).</summary>
	public abstract class MaskableGraphic : Graphic
	{
	}
}
