// Replacement for the DOTween library: written from this game's calls, not the library's code.
using System.Collections.Generic;

namespace DG.Tweening
{
	/// <summary>
	/// Plays its appended tweens one after another; its ease and loops apply to the whole timeline.
	/// </summary>
	public sealed class Sequence : Tween
	{
		readonly List<Tween> children = new List<Tween>();

		internal Sequence() : base(0, Ease.Linear) { }

		/// <summary>
		/// Adds t at the end of the timeline; t no longer plays on its own.
		/// </summary>
		public Sequence Append(Tween t)
		{
			DOTweenComponent.Remove(t);
			t.sequenceStart = duration;
			duration += t.duration * (t.loops > 1 ? t.loops : 1);
			children.Add(t);
			return this;
		}

		internal override void Startup() { }

		internal override void Render(float loopTime)
		{
			// The end of a loop completes every child, whatever float rounding did to the offsets.
			float time = loopTime >= duration ? float.PositiveInfinity : EaseValue(ease, loopTime / duration) * duration;
			foreach (Tween t in children)
			{
				if (time < t.sequenceStart) break;
				if (t.complete) continue;
				t.Goto(time - t.sequenceStart, t.loops > 1 ? t.loops : 1);
				if (t.complete && t.onComplete != null) t.onComplete();
			}
		}

		/// <summary>
		/// A new loop puts the children back in reverse order, so the first child's start values show.
		/// </summary>
		internal override void Rewind()
		{
			for (int i = children.Count - 1; i >= 0; i--)
				if (children[i].started) children[i].Restart();
		}

		internal override bool TargetDestroyed()
		{
			foreach (Tween t in children)
				if (t.TargetDestroyed()) return true;
			return false;
		}
	}
}
