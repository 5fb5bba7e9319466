// Replacement for the DOTween library: written from this game's calls, not the library's code.
using System;

namespace DG.Tweening
{
	/// <summary>
	/// Tween of one target value: reads the start on its first update, then moves it to the end value with its ease.
	/// </summary>
	public class Tweener : Tween
	{
		readonly UnityEngine.Object target;
		readonly Action startup;
		readonly Action<float> apply;

		/// <summary>
		/// startup reads the start value; apply sets the value for an eased progress (1 = exact end value).
		/// A null target drives nothing (delayed calls).
		/// </summary>
		internal Tweener(UnityEngine.Object target, float duration, Action startup, Action<float> apply) : base(duration, Ease.OutQuad)
		{
			this.target = target;
			this.startup = startup;
			this.apply = apply;
		}

		internal override void Startup()
		{
			if (startup != null) startup();
		}

		internal override void Render(float loopTime)
		{
			if (apply != null) apply(EaseValue(ease, duration > 0 ? loopTime / duration : 1));
		}

		internal override bool TargetDestroyed()
		{
			return !ReferenceEquals(target, null) && target == null;
		}
	}
}
