/*
 * Plays a reward pop-up in which a copy of a text object rises, flies to a FinalPosition or
 * GoldFinalPosition marker, fades and is destroyed. The static helpers set the text first and fire
 * a callback after animTime. RewardAnimType pairs one GetRewardAnim with its text and icons, and
 * its static overload plays the first entry whose animation targets a given PositionType. The
 * callback runs once whether or not an animation is found. All tweens and the delay run on
 * unscaled time.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

[Serializable]
public class RewardAnimType
{
	public GetRewardAnim rewardAnim;
	public Text infoText;
	public bool setNativeSize=true;
	public List<Image> icons=new List<Image>();
	/// <summary>
	/// Hides the rewardAnim object if it is active; calling this again leaves it hidden.
	/// </summary>
	public void Init()
	{
		if (rewardAnim!=null&&rewardAnim.gameObject.activeSelf) {
			rewardAnim.gameObject.SetActive(false);
		}
	}
	public void PlayRewardAnim(Sprite iconSprite,string info,Action callback)
	{
		// A null sprite leaves the icons as they are but still plays the animation.
		if (iconSprite!=null) {
			for (int i=0; i<icons.Count; i++) {
				icons[i].sprite=iconSprite;
				if (setNativeSize) {
					icons[i].SetNativeSize();
				}
			}
		}
		GetRewardAnim.PlayRewardAnim(info,infoText,rewardAnim,callback);
	}
	/// <summary>
	/// Only the first matching entry plays, and every entry checked must have a rewardAnim, since
	/// the comparison reads it; with no match the callback runs at once.
	/// </summary>
	public static void PlayRewardAnim(List<RewardAnimType> animTypes, FinalPosition.PositionType finalPositionType, Sprite iconSprite,string info, Action callback)
	{
		for (int i=0; i<animTypes.Count; i++) {
			if (animTypes[i].rewardAnim.finalPositionType==finalPositionType) {
				animTypes[i].PlayRewardAnim(iconSprite,info,callback);
				return;
			}
		}
		GetRewardAnim.InvokeAction(callback);
	}
	public static void Init(List<RewardAnimType> animTypes)
	{
		for (int i = 0; i < animTypes.Count; i++)
		{
			animTypes[i].Init();
		}
	}
}
public class GetRewardAnim : MonoBehaviour
{
	public FinalPosition.PositionType finalPositionType;
	public Transform targetText;
	public bool useGoldPosition;
	/// <summary>
	/// When set, Anim2 skips the flight and goes straight to the fade.
	/// </summary>
	public bool useAnimation3AfterAnimation1;
	public float animTime = 2;
	public float moveUpDistance = 40;
	public float moveUpTimePecent = 0.5f;
	float disappearTimepesent = 0.1f;
	public Ease loopType = Ease.OutExpo;
	void Start()
	{
	}
	[ContextMenu("PlayAnim")]
	public void PlayAnim()
	{
		if (targetText)
		{
			Transform _targetObj = Instantiate(targetText, targetText.position, targetText.rotation) as Transform;
			_targetObj.gameObject.SetActive(true);
			_targetObj.parent = targetText.parent;
			_targetObj.localScale = Vector3.one;
			// The rise takes 2 × 0.5 = 1 s with the defaults.
			_targetObj.DOMoveY(_targetObj.position.y + moveUpDistance, animTime * moveUpTimePecent).SetUpdate(true).OnComplete(()=>
			{
				Anim2(_targetObj);
			});
		}
	}

	public void Anim2(Transform _targetObj)
	{
		if (useAnimation3AfterAnimation1) {
			Anim3(_targetObj);
			return;
		}
		// The flight takes 2 × (1 − 0.5 − 0.1) = 0.8 s with the defaults, so all phases add up to
		// animTime.
		float animtime2 = animTime * (1 - moveUpTimePecent - disappearTimepesent);
		// Flies to the FinalPosition of finalPositionType.
		if (!useGoldPosition && FinalPosition.GetFinalPosition(finalPositionType) != null)
		{
			// This second lookup returns the same earliest-enabled marker of finalPositionType.
			Transform targetpotson = FinalPosition.GetFinalPosition(finalPositionType).transform;
			_targetObj.SetParent(targetpotson);
			_targetObj.DOMove(targetpotson.position, animtime2).SetUpdate(true).OnComplete(()=>
			{
				Anim3(_targetObj);
			}).SetEase(loopType);
		}
		else if (useGoldPosition)
		{
			// When useGoldPosition is set, the type lookup is skipped and a GoldFinalPosition must
			// exist in the scene.
			Transform targetpotson = FindObjectOfType<GoldFinalPosition>().transform;
			_targetObj.SetParent(targetpotson);
			_targetObj.DOMove(targetpotson.position, animtime2).SetUpdate(true).OnComplete(()=>
			{
				Anim3(_targetObj);
			}).SetEase(loopType);
		}
		else
		{
			// Reached when no marker of the type is enabled, so the copy fades where it rose.
			Anim3(_targetObj);
		}
	}

	public void Anim3(Transform _targetObj)
	{
		// Reuses an existing CanvasGroup, or else adds one so the whole copy fades together.
		if (_targetObj.GetComponent<CanvasGroup>())
		{
			_targetObj.GetComponent<CanvasGroup>().DOFade(0, animTime * disappearTimepesent).SetUpdate(true).OnComplete(()=>
			{
				Destroy(_targetObj.gameObject);
			});
		}
		else
		{
			_targetObj.gameObject.AddComponent<CanvasGroup>().DOFade(0, animTime * 0.1f).SetUpdate(true).OnComplete(()=>
			{
				Destroy(_targetObj.gameObject);
			});
		}
	}

	public static void InvokeAction(Action action)
	{
		if (action != null)
		{
			action();
		}
	}

	/// <summary>
	/// Formats the count as a gain, so 50 becomes "+50".
	/// </summary>
	public static void PlayRewardAnim(int count, Text rewardValueText, GetRewardAnim anim, Action rewardValueAction)
	{
		PlayRewardAnim("+" + count, rewardValueText, anim, rewardValueAction);
	}
	public static void PlayRewardAnim(string info, Text rewardValueText, GetRewardAnim anim, Action rewardValueAction)
	{
		if (anim != null)
		{
			if (rewardValueText != null)
			{
				rewardValueText.text = info;
			}
			anim.PlayAnim();
			// The true argument runs the delay on unscaled time; the callback is timed by
			// animTime, not by the end of the tweens.
			DOVirtual.DelayedCall(anim.animTime, () =>
			{
				GetRewardAnim.InvokeAction(rewardValueAction);
			}, true);
		}
		else
		{
			// Without an animation the callback still runs, just immediately.
			GetRewardAnim.InvokeAction(rewardValueAction);
		}
	}
}
