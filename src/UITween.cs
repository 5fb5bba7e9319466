using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A named UI panel that scales in when shown and scales out and deactivates when hidden, on real
/// time so it also works while the game is paused. The static helpers reach a panel by its name
/// (tweenName, or the GameObject's name when empty); unknown names do nothing. A panel registers in
/// Awake, so it has to be active when its scene starts (SetTweenHide then hides it).
/// </summary>
public class UITween : MonoBehaviour
{
	static List<UITween> tweens = new List<UITween>();

	public string tweenName;
	public float duration = 0.3f;

	Vector3 shownScale;
	// 0 is the hidden end of the tween, 1 the shown one (its target).
	float value = 1;
	float target = 1;

	string Key
	{
		get { return string.IsNullOrEmpty(tweenName) ? gameObject.name : tweenName; }
	}

	void Awake()
	{
		shownScale = transform.localScale;
		tweens.Add(this);
	}

	void OnDestroy()
	{
		tweens.Remove(this);
	}

	/// <summary>
	/// The latest live panel of that name, or null.
	/// </summary>
	static UITween Find(string name)
	{
		tweens.RemoveAll(tween => tween == null);
		return tweens.FindLast(tween => tween.Key == name);
	}

	public static void ShowTween(string name)
	{
		ShowTween(name, false);
	}

	/// <summary>
	/// Plays the show animation; with fromStart it restarts from hidden even if already shown.
	/// </summary>
	public static void ShowTween(string name, bool fromStart)
	{
		UITween tween = Find(name);
		if (tween != null)
		{
			if (fromStart)
			{
				tween.SetState(0, true);
			}
			tween.Show();
		}
	}

	public static void HideTween(string name)
	{
		UITween tween = Find(name);
		if (tween != null)
		{
			tween.Hide();
		}
	}

	/// <summary>
	/// Puts the panel at the start of its show animation: active but scaled to nothing.
	/// </summary>
	public static void SetTweenShow(string name)
	{
		UITween tween = Find(name);
		if (tween != null)
		{
			tween.SetState(0, true);
		}
	}

	/// <summary>
	/// Puts the panel straight at the end of its show animation: fully shown.
	/// </summary>
	public static void SetTweenTarget(string name)
	{
		UITween tween = Find(name);
		if (tween != null)
		{
			tween.SetState(1, true);
		}
	}

	/// <summary>
	/// Puts the panel straight into its hidden state: scaled to nothing and inactive.
	/// </summary>
	public static void SetTweenHide(string name)
	{
		UITween tween = Find(name);
		if (tween != null)
		{
			tween.SetState(0, false);
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
		target = 1;
	}

	public void Hide()
	{
		target = 0;
		if (value == 0 || !gameObject.activeInHierarchy)
		{
			SetState(0, false);
		}
	}

	void SetState(float state, bool active)
	{
		value = target = state;
		transform.localScale = shownScale * value;
		gameObject.SetActive(active);
	}

	void Update()
	{
		if (value == target)
		{
			return;
		}
		value = Mathf.MoveTowards(value, target, Time.unscaledDeltaTime / duration);
		transform.localScale = shownScale * value;
		if (value == 0)
		{
			gameObject.SetActive(false);
		}
	}
}
