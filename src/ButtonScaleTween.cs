/*
 * Scales its object toward scaleTarget when a pointer presses it, and back to oldScale when the
 * pointer is released or leaves it. The DOTween tweens use SetUpdate(true), so they run on
 * unscaled time and still play while Time.timeScale is 0.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class ButtonScaleTween : MonoBehaviour , IPointerUpHandler,IPointerDownHandler, IPointerExitHandler {
	public Vector3 scaleTarget = new Vector3(1.1f , 1.1f , 1.1f);
	public float tweenTime = 0.3f;
	public Ease ease = Ease.OutExpo;
	/// <summary>
	/// Restore size for release and exit. It is a fixed value that defaults to one and is never
	/// read from the transform.
	/// </summary>
	public Vector3 oldScale = Vector3.one;

	void Start () {
		
	}
	
	public void OnPointerDown( PointerEventData eventData ){
		transform.DOScale( scaleTarget , tweenTime).SetEase(ease).SetUpdate(true);
	}
	public void OnPointerUp( PointerEventData eventData ){
		transform.DOScale( oldScale , tweenTime).SetEase(ease).SetUpdate(true);
	}
	public void OnPointerExit(PointerEventData eventData){
		transform.DOScale( oldScale , tweenTime).SetEase(ease).SetUpdate(true);
	}
		
}
