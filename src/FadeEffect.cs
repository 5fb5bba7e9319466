using UnityEngine;
using DG.Tweening;

/// <summary>
/// Screen fade: a full-screen mask fades in, the named method is called on the target, then the
/// mask fades out again.
/// </summary>
public static class FadeEffect
{
	static CanvasGroup mask;

	/// <summary>
	/// Fades the mask in over fadeTime (unscaled seconds), calls methodName on target by
	/// SendMessage, keeps the mask for holdTime and fades it out over fadeTime.
	/// </summary>
	public static void DoFade(float fadeTime, GameObject target, string methodName, float holdTime)
	{
		// The mask object goes with its scene; a destroyed one compares equal to null and is remade.
		if (mask == null)
		{
			mask = new GameObject("FadeEffect").AddComponent<CanvasGroup>();
			mask.alpha = 0;
		}
		CanvasGroup group = mask;
		group.DOFade(1, fadeTime).SetUpdate(true).OnComplete(() =>
		{
			target.SendMessage(methodName);
			DOVirtual.DelayedCall(holdTime, () => group.DOFade(0, fadeTime).SetUpdate(true), true);
		});
	}
}
