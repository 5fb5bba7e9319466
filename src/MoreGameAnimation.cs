/*
 * Shows one of two objects depending on whether the promoted game list has loaded, and while the
 * loaded object is shown, replays an animation every timeDuration seconds of unscaled time.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;
using milaTor.Widget;
public class MoreGameAnimation : MonoBehaviour
{
	public bool hasPromote;
	public GameObject hasObject;
	public GameObject noObject;
	public float timeDuration;
	public UiAnimation yoAnimation;
	float timer;
	bool isPlaying;
	public string uitweenname="melteviaShake";
	void Start()
	{
		// Starting the timer at timeDuration makes the first play happen on the first Update after
		// the list loads.
		timer=timeDuration;
	}
	void Update()
	{
		hasObject.SetActive(SDKManager.Instance().hasLoadPromotGameList);
		noObject.SetActive(!SDKManager.Instance().hasLoadPromotGameList);
		if (hasObject.activeInHierarchy||hasObject.activeSelf)
		{
			timer+=Time.unscaledDeltaTime;
			if (isPlaying==false && timer>timeDuration)
			{
				// isPlaying blocks any restart until EndPlayAnimation resets both it and the
				// timer.
				isPlaying=true;
				yoAnimation.PlayOnce(new UnityAction(EndPlayAnimation));
			}
		}
	}
	public void EndPlayAnimation()
	{
		timer=0; 
		isPlaying=false;
		UITween.ShowTween(uitweenname,true);
	}
}
