// Replacement for the DOTween library: written from this game's calls, not the library's code.
namespace DG.Tweening
{
	/// <summary>
	/// Chained settings of a tween; each returns the tween so chains continue in any order.
	/// </summary>
	public static class TweenSettingsExtensions
	{
		/// <summary>
		/// true runs the tween on unscaled time, so it plays while Time.timeScale is 0.
		/// </summary>
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			t.isIndependentUpdate = isIndependentUpdate;
			return t;
		}

		/// <summary>
		/// Sets the callback run once when the tween has played all its loops.
		/// </summary>
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		/// <summary>
		/// Plays the tween loops times; -1 repeats forever.
		/// </summary>
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loops = loops;
			return t;
		}
	}
}
