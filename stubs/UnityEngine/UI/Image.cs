// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.UI
{
	/// <summary>UI image. Not rendered: it keeps its sprite and fill amount.</summary>
	public class Image : MaskableGraphic
	{
		float fill = 1f;

		public Sprite sprite { get; set; }

		/// <summary>Filled part 0..1; values outside are clamped.</summary>
		public float fillAmount
		{
			get { return fill; }
			set { fill = Mathf.Clamp01(value); }
		}

		/// <summary>Would size the RectTransform to the sprite; nothing to size here.</summary>
		public void SetNativeSize() { }
	}
}
