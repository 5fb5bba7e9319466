using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// "Watch an ad for more reward" widget on the same object as RewardResponses, which hides
/// watchAdButton when its reward animation starts and deactivates this widget after the count-up.
/// The button starts a rewarded ad; a watched ad runs adReward, the RewardResponses call and amount
/// set in the scene.
/// </summary>
public class WatchAdGetReward : SDKComponent
{
	public Button watchAdButton;
	public UnityEvent adReward = new UnityEvent();

	void Start()
	{
		watchAdButton.onClick.AddListener(() => SDKManager.Instance().WatchRewardAd(this));
	}

	public override void OnRewardAdCompleted()
	{
		adReward.Invoke();
	}
}
