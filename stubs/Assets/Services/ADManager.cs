// Stand-in for the outside ad placement manager: written from this game's calls, not the vendor's
// code. No ad is ever ready, so every placement reports failure.
using UnityEngine;

/// <summary>
/// Opens the ad of a named placement; the result comes back as the EventManager event
/// placement + "_video_success" or placement + "_video_fail".
/// </summary>
public class ADManager
{
	static ADManager instance;

	public static ADManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new ADManager();
			}
			return instance;
		}
	}

	public void OpenAd(string placement)
	{
		if (AdSourceAgent.isRewardedVideoAvailable())
		{
			AdSourceAgent.showRewardedVideo();
			return;
		}
		Debug.Log("ADManager.OpenAd " + placement + ": no ad ready");
		EventManager.GetInstance.DispatchEvent(placement + "_video_fail", placement);
	}
}
