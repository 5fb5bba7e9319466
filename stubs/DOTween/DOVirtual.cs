// Replacement for the DOTween library: written from this game's calls, not the library's code.
namespace DG.Tweening
{
	/// <summary>
	/// Tweens that drive no target.
	/// </summary>
	public static class DOVirtual
	{
		/// <summary>
		/// Calls callback once after delay seconds; by default the delay counts unscaled time.
		/// </summary>
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			return new Tweener(null, delay, null, null).SetUpdate(ignoreTimeScale).OnComplete(callback);
		}
	}
}
