// Replacement for the DOTween library: written from this game's calls, not the library's code.
namespace DG.Tweening
{
	/// <summary>
	/// Base of tweeners and sequences: plays a timeline of duration seconds, loops times, then completes.
	/// Created tweens play on their own from the next DOTween update until they are appended to a sequence.
	/// </summary>
	public abstract class Tween
	{
		internal float duration;
		internal int loops = 1;
		internal Ease ease;
		internal bool isIndependentUpdate;
		internal TweenCallback onComplete;
		/// <summary>Start time inside the sequence this tween was appended to.</summary>
		internal float sequenceStart;
		internal bool started;
		internal bool complete;
		internal float position;
		int completedLoops;

		/// <summary>
		/// Fixed frame steps such as 0.02 s do not add up exactly in floats (50 of them give 0.99999994),
		/// so an end that close to the played time counts as reached.
		/// </summary>
		const float EndTolerance = 1e-5f;

		internal Tween(float duration, Ease ease)
		{
			this.duration = duration;
			this.ease = ease;
			DOTweenComponent.Add(this);
		}

		/// <summary>Reads the start values when the tween first plays.</summary>
		internal abstract void Startup();

		/// <summary>Shows the tween at loopTime (0 to duration) of one loop.</summary>
		internal abstract void Render(float loopTime);

		/// <summary>Prepares the start of a new loop.</summary>
		internal virtual void Rewind() { }

		/// <summary>True when a target the tween drives has been destroyed.</summary>
		internal abstract bool TargetDestroyed();

		/// <summary>
		/// Moves the tween to time (counted over all loops); loopCount below 0 repeats forever.
		/// Sets complete after the last loop has been shown at its end.
		/// </summary>
		internal void Goto(float time, int loopCount)
		{
			if (!started)
			{
				started = true;
				Startup();
			}
			position = time;
			while (!complete)
			{
				if (duration > 0 && position + EndTolerance < (completedLoops + 1) * duration)
				{
					Render(position - completedLoops * duration);
					return;
				}
				Render(duration);
				completedLoops++;
				if (loopCount >= 0 && completedLoops >= loopCount || duration <= 0)
					complete = true;
				else
					Rewind();
			}
		}

		/// <summary>Back to the start of the first loop, showing the start values again.</summary>
		internal void Restart()
		{
			position = 0;
			completedLoops = 0;
			complete = false;
			Rewind();
			Render(0);
		}

		internal static float EaseValue(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.OutExpo: return t >= 1 ? 1 : 1 - (float)System.Math.Pow(2, -10 * t);
				default: return -t * (t - 2);
			}
		}
	}
}
