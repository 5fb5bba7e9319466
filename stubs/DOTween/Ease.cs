// Replacement for the DOTween library: written from this game's calls, not the library's code.
namespace DG.Tweening
{
	/// <summary>
	/// Easing curves of a tween's progress.
	/// </summary>
	public enum Ease
	{
		Linear,
		/// <summary>Default of tweeners that set no ease.</summary>
		OutQuad,
		OutExpo
	}
}
