// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.UI
{
	/// <summary>Text layout results. No text is laid out here; see Text.cachedTextGenerator for the values given.</summary>
	public class TextGenerator
	{
		public int fontSizeUsedForBestFit { get; internal set; }
	}
}
