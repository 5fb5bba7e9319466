// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.UI
{
	/// <summary>UI label. Not rendered: it keeps its string and size settings.</summary>
	public class Text : MaskableGraphic
	{
		readonly TextGenerator generator = new TextGenerator();

		public virtual string text { get; set; } = "";
		public int fontSize { get; set; } = 14;
		public bool resizeTextForBestFit { get; set; }
		public int resizeTextMaxSize { get; set; } = 40;

		/// <summary>
		/// Layout of the current text. As nothing is measured, best fit is taken to use the largest
		/// allowed size (resizeTextMaxSize) and otherwise fontSize is used.
		/// </summary>
		public TextGenerator cachedTextGenerator
		{
			get
			{
				generator.fontSizeUsedForBestFit = resizeTextForBestFit ? resizeTextMaxSize : fontSize;
				return generator;
			}
		}
	}
}
