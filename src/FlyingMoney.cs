/*
 * Spawns a copy of targetText, floats it upward, flies it into a FinalPosition marker, then fades
 * and destroys it. The three phases are chained through OnComplete callbacks. Every tween uses
 * SetUpdate(true), so it runs on unscaled time and keeps playing while the game is paused.
 */
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;
using milaTor.Widget;

public class FlyingMoney : MonoBehaviour
{
	public Transform targetText;
	public float animTime = 2;
	public float moveUpDistance = 20;
	public float moveUpTimePecent = 0.4f;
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
			// The rise takes moveUpTimePecent of animTime, which is 2 × 0.4 = 0.8 s with the
			// defaults.
			_targetObj.DOMoveY(_targetObj.position.y + moveUpDistance, animTime * moveUpTimePecent).SetUpdate(true).OnComplete(() => Anim2(_targetObj));
		}
	}
	public void Anim2(Transform _targetObj)
	{
		// The flight gets what remains after the rise and the fade: 2 × (1 − 0.4 − 0.1) = 1.0 s
		// with the defaults, so all three phases add up to animTime.
		float animtime2 = animTime * (1 - moveUpTimePecent - disappearTimepesent);
		// Takes any FinalPosition in the scene, whatever its type; if there is none, the copy
		// skips the flight and fades where it rose.
		if (FindObjectOfType<FinalPosition>()!=null) {
			Transform targetpotson = FindObjectOfType<FinalPosition>().transform;
			// The copy is reparented under the target before the move, so it ends as the target's
			// child.
			_targetObj.SetParent(targetpotson);
			_targetObj.DOMove(targetpotson.position,animtime2).SetUpdate(true).OnComplete(() => Anim3(_targetObj)).SetEase(loopType);
		} else {
			Anim3(_targetObj);
		}
	}
	public void Anim3(Transform _targetObj)
	{
		if (_targetObj.GetComponent<CanvasGroup>()) {
			_targetObj.GetComponent<CanvasGroup> ().DOFade (0, animTime * disappearTimepesent).SetUpdate(true).OnComplete (delegate {
				Destroy (_targetObj.gameObject);
			});
		} else {
			// This fade takes a tenth of animTime, the same as disappearTimepesent's default.
			_targetObj.gameObject.AddComponent<CanvasGroup> ().DOFade (0, animTime * 0.1f).SetUpdate(true).OnComplete (delegate {
				Destroy (_targetObj.gameObject);
			});
		}
	}
}
