/*
 * Gives the object its own material instance and loops its colour forever through half-brightness
 * red, green and yellow, 0.3 seconds each.
 */
using UnityEngine;
using DG.Tweening;

public class ColorDoor : MonoBehaviour
{
	private Material mat;

	void Start () {
		mat = GetComponent<Renderer>().material;
		Sequence mySequence = DOTween.Sequence();
		mySequence.Append(mat.DOColor(Color.red * 0.5f, 0.3f));
		mySequence.Append(mat.DOColor(Color.green * 0.5f, 0.3f));
		mySequence.Append(mat.DOColor(Color.yellow * 0.5f, 0.3f));
		mySequence.SetLoops(-1,LoopType.Restart).SetEase(Ease.Linear);

	}
	

}
