/*
 * Every banner, interstitial and rewarded-video call here returns without doing anything, and both
 * readiness checks return false, so callers that test readiness before showing an ad never show
 * one.
 */
using UnityEngine;

public class AdSourceAgent {

	public static void SetAgenDebug(bool enabled) {
	}

	public static void onApplicationPause(bool pause) {
	}

	public static void destroyBanner() {
    }

	public static void displayBanner() {
    }

    public static void hideBanner(){
    }

	public static void loadBanner(BannerType size, BannerPosition position) {
    }

	public static bool isInterstitialReady(){
        return false;
    }

	public static void loadInterstitial() {
	}
   
    public static void showInterstitial() {
	} 

    public static bool isRewardedVideoAvailable() {
        return false;
    }

    public static void showRewardedVideo() {
    }
}
