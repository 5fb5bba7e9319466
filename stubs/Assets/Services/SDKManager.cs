// Stand-in for the outside ads/billing/rating SDK facade: written from this game's calls, not the
// vendor's code. Billing answers unpaid and no ad is ever ready; only a test's own call to the
// test hooks below completes a purchase or a rewarded ad.
using UnityEngine;

/// <summary>
/// Ads, billing, rating and social facade. Nothing is bought or watched on its own.
/// </summary>
public class SDKManager
{
	static SDKManager instance;

	public static SDKManager Instance()
	{
		if (instance == null)
		{
			instance = new SDKManager();
		}
		return instance;
	}

	SDKComponent purchaseCaller;
	SDKComponent rewardAdTarget;

	/// <summary>
	/// The promoted-games list never loads here.
	/// </summary>
	public bool hasLoadPromotGameList
	{
		get { return false; }
	}

	/// <summary>
	/// Starts a purchase. The store never answers, so the caller stays pending and BuySucceeded is
	/// not called.
	/// </summary>
	public void BillItem(SDKComponent caller, string productKey)
	{
		purchaseCaller = caller;
		Debug.Log("SDKManager.BillItem " + productKey + ": purchase pending, not paid");
	}

	public void RestoreTransactions()
	{
		Debug.Log("SDKManager.RestoreTransactions: nothing to restore");
	}

	/// <summary>
	/// Shows a rewarded video for target when one is ready; none is, so target gets no reward.
	/// </summary>
	public void WatchRewardAd(SDKComponent target)
	{
		rewardAdTarget = target;
		if (IsRewardAdReady())
		{
			AdSourceAgent.showRewardedVideo();
		}
		else
		{
			Debug.Log("SDKManager.WatchRewardAd: no rewarded ad ready");
		}
	}

	public bool IsRewardAdReady()
	{
		return AdSourceAgent.isRewardedVideoAvailable();
	}

	public void ShowInterstitialAds()
	{
		if (AdSourceAgent.isInterstitialReady())
		{
			AdSourceAgent.showInterstitial();
		}
		else
		{
			Debug.Log("SDKManager.ShowInterstitialAds: no interstitial ready");
		}
	}

	public void ShowGameRatePage()
	{
		Debug.Log("SDKManager.ShowGameRatePage");
	}

	public void ResetRateme()
	{
		Debug.Log("SDKManager.ResetRateme");
	}

	public void OpenMoreGames(bool publisherPage, string page)
	{
		Debug.Log("SDKManager.OpenMoreGames publisherPage:" + publisherPage + " page:" + page);
	}

	public void OpenTwitter()
	{
		Debug.Log("SDKManager.OpenTwitter");
	}

	/// <summary>
	/// TEST ONLY, never called by game code: the store reports the pending purchase paid, so the
	/// caller's BuySucceeded runs as the real SDK would.
	/// </summary>
	public void CompletePurchaseForTest()
	{
		SDKComponent caller = purchaseCaller;
		purchaseCaller = null;
		if (caller != null)
		{
			caller.BuySucceeded();
		}
	}

	/// <summary>
	/// TEST ONLY, never called by game code: the last requested rewarded ad counts as watched, so
	/// the target's OnRewardAdCompleted runs as the real SDK would.
	/// </summary>
	public void CompleteRewardAdForTest()
	{
		SDKComponent target = rewardAdTarget;
		rewardAdTarget = null;
		if (target != null)
		{
			target.OnRewardAdCompleted();
		}
	}
}
