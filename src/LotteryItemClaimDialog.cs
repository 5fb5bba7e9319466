/*
 * Popup that shows a reward icon and text, then runs a stored callback when the player claims.
 * ShowClaimDialog copies one sprite to every image in icons, sets the text, activates the object
 * and raises showClaimAdditionAction. OnClaim hides it, raises onClaimAdditionAction and hands the
 * callback to GetRewardAnim.InvokeAction. The static overload passes the callback straight to
 * GetRewardAnim.InvokeAction when no dialog is given.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LotteryItemClaimDialog : MonoBehaviour
{
    public Text infoText;
    public System.Action claimCallback;

    /// <summary>
    /// Lets Init hide the object only once; ShowClaimDialog sets it too, so a Start that runs after
    /// showing does not hide an already open dialog.
    /// </summary>
    private bool hasInited = false;

    public bool setNativeSize = true;
    public List<Image> icons = new List<Image>();
    public UnityEvent showClaimAdditionAction = new UnityEvent();
    public UnityEvent onClaimAdditionAction = new UnityEvent();

    public void Init()
    {
        if (hasInited) return;
        hasInited = true;
        gameObject.SetActive(false);
    }

    public void OnClaim()
    {
        gameObject.SetActive(false);
        onClaimAdditionAction.Invoke();
        GetRewardAnim.InvokeAction(claimCallback);
    }

    public void ShowClaimDialog(Sprite iconSprite, string info, System.Action callback)
    {
        hasInited = true;
        claimCallback = callback;
        if (iconSprite != null)
        {
            for (int i = 0; i < icons.Count; i++)
            {
                icons[i].sprite = iconSprite;
                if (setNativeSize)
                {
                    icons[i].SetNativeSize();
                }
            }
        }

        if (infoText != null)
        {
            infoText.text = info;
        }

        gameObject.SetActive(true);
        showClaimAdditionAction.Invoke();
    }

    public static void ShowClaimDialog(LotteryItemClaimDialog claimDialog, Sprite iconSprite, string info, System.Action callback)
    {
        if (claimDialog != null)
            claimDialog.ShowClaimDialog(iconSprite, info, callback);
        else
            GetRewardAnim.InvokeAction(callback);
    }

    private void Start()
    {
        Init();
    }

    private void Update()
    {

    }
}
