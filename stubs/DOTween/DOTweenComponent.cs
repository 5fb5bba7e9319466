// Replacement for the DOTween library: written from this game's calls, not the library's code.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Hidden updater on a DontDestroyOnLoad object: advances every playing tween each frame.
	/// </summary>
	internal class DOTweenComponent : MonoBehaviour
	{
		static DOTweenComponent updater;
		static readonly List<Tween> tweens = new List<Tween>();

		internal static void Add(Tween t)
		{
			if (updater == null)
			{
				// First use, or the engine destroyed the old updater: tweens from before are dropped.
				tweens.Clear();
				GameObject go = new GameObject("[DOTween]");
				DontDestroyOnLoad(go);
				updater = go.AddComponent<DOTweenComponent>();
			}
			tweens.Add(t);
		}

		internal static void Remove(Tween t)
		{
			tweens.Remove(t);
		}

		void Update()
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (!tweens.Contains(t)) continue;
				if (t.TargetDestroyed())
				{
					// A destroyed target kills its tween silently.
					tweens.Remove(t);
					continue;
				}
				t.Goto(t.position + (t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime), t.loops);
				if (t.complete)
				{
					tweens.Remove(t);
					if (t.onComplete != null) t.onComplete();
				}
			}
		}
	}
}
