/*
 * An ad button that shows whether a reward ad is ready and routes clicks and completions to
 * callbacks set by its owner. Update polls SDKManager each frame and calls SetAdState only when
 * readiness changes; SetAdState swaps the texts, the sprite and the animation image. A click runs
 * the available or not-available callbacks based on the last polled state, and OnRewardAdCompleted
 * runs the finish callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RewardWatchAdButtonItem : SDKComponent
{

	
	public bool adStateFlag = false;
	public Text adStateAvailableText;
	public Text adStateNoAvailableText;
	public Image adStateImage;
	public Sprite availableSprite;
	public Sprite noAvailableSprite;

	public Action availableAction = null;
	public Action noAvailableAction = null;
	public Action finishWatchAdAction = null;


    public Action<RewardWatchAdButtonItem> availableActionButton = null;
    public Action<RewardWatchAdButtonItem> noAvailableActionButton = null;
    public Action<RewardWatchAdButtonItem> finishWatchAdActionButton = null;
	public Image imgAnimation;
	/// <summary>
	/// Holds the last state SetAdState painted; Awake's SetAdState call replaces this initial true.
	/// Update compares against it so the UI is rebuilt only on a change.
	/// </summary>
	public bool preAdStateFalg = true;
    public bool showNoVailableAdDialog = true;
    // Use this for initialization
    void Awake()
    {
		
		SetAdState ();

	}
	
	// Update is called once per frame
	void Update () {
		adStateFlag = SDKManager.Instance ().IsRewardAdReady ();

		if (preAdStateFalg != adStateFlag) {
			SetAdState();
		}

	}

    [ContextMenu("SetAdState")]
	public void SetAdState(){
        if (adStateNoAvailableText != null)
            adStateNoAvailableText.gameObject.SetActive (!adStateFlag);
        if (adStateAvailableText != null)
            adStateAvailableText.gameObject.SetActive (adStateFlag);
		if (adStateImage != null) {
			if(adStateFlag){
				adStateImage.sprite = availableSprite;
				if(imgAnimation != null){
					imgAnimation.gameObject.SetActive(true);
				}
			}else{
				adStateImage.sprite = noAvailableSprite;
				if(imgAnimation != null){
                    imgAnimation.gameObject.SetActive(false);
                }
			}
			// Resizes the image to the native size of the sprite just chosen.
			adStateImage.SetNativeSize();
		}
		preAdStateFalg = adStateFlag;
	}

    public void OnClickWatchVideo()
    {
        // Both the plain Action and the Action that takes this button run when set.
        // DailyBonusControl uses the button form to start the ad.
        if (adStateFlag)
        {
            if (availableAction != null)
            {
                availableAction();
            }
            if(availableActionButton != null)
            {
                availableActionButton(this);
            }
        }
        else
        {
            if (noAvailableAction != null)
            {
                noAvailableAction();
            }
            if (noAvailableActionButton != null)
            {
                noAvailableActionButton(this);
            }

            if (showNoVailableAdDialog)
            {
				OnClickNoAvailableVideo();
            }
        }


    }

    public void OnClickNoAvailableVideo()
    {
    }

    public override void OnRewardAdCompleted()
    {
        if (finishWatchAdAction != null)
        {
            finishWatchAdAction();
        }
        if(finishWatchAdActionButton != null)
        {
            finishWatchAdActionButton(this);
        }
    }


}
