using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A short one-shot animation: the object swings to and fro for duration real seconds, then the
/// callback runs.
/// </summary>
public class UiAnimation : MonoBehaviour
{
	public float duration = 1f;
	public float angle = 10f;

	float timer;
	UnityAction finished;

	public void PlayOnce(UnityAction onFinished)
	{
		finished = onFinished;
		timer = 0;
	}

	void Update()
	{
		if (finished == null)
		{
			return;
		}
		timer += Time.unscaledDeltaTime;
		if (timer < duration)
		{
			transform.localEulerAngles = new Vector3(0, 0, angle * (float)Math.Sin(timer / duration * 4 * Math.PI));
			return;
		}
		transform.localEulerAngles = Vector3.zero;
		UnityAction callback = finished;
		finished = null;
		callback();
	}
}
