using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "Watch an ad for more reward" widget on the same object as RewardResponses, which hides
/// watchAdButton when its reward animation starts and deactivates this widget after the count-up.
/// </summary>
public class WatchAdGetReward : MonoBehaviour
{
	public Button watchAdButton;
}
