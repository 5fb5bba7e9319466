using System.Collections.Generic;
using DG.Tweening;
using GameDataEditor;
using UnityEngine;

/// <summary>
/// Lottery spin control. StartLottery picks targetElementIndex (by the prizes' probability, or a
/// given index) and ExcuteAction animates the spin for duration; the subclass's tween calls Finish,
/// which shows the prize in claimDialog. Claiming grants the prize's unlock item; a prize with
/// repeatability 0 pays its item once, and when won again pays the item named by its
/// backupUnlockItemKey instead.
/// </summary>
public abstract class LotteryBaseControl : MonoBehaviour
{
    public List<LotteryBaseElement> items = new List<LotteryBaseElement>();
    public int targetElementIndex;
    public float duration = 3f;
    public Ease ease = Ease.OutExpo;
    public LotteryItemClaimDialog claimDialog;
    public bool isRunning;

    const string wonKeySuffix = "_lotteryWon";

    protected virtual void Start()
    {
        ApplyLayout();
    }

    /// <summary>
    /// Spins to a prize drawn by probability; ignored while a spin runs.
    /// </summary>
    public void StartLottery()
    {
        StartLottery(PickTargetIndex());
    }

    public void StartLottery(int index)
    {
        if (isRunning) return;
        targetElementIndex = index;
        ExcuteAction();
    }

    /// <summary>
    /// Weighted draw: each item's chance is its probability over the sum of all.
    /// </summary>
    public int PickTargetIndex()
    {
        float total = 0;
        for (int i = 0; i < items.Count; i++)
        {
            total += items[i].lotteryData.probability;
        }

        float roll = Random.Range(0f, total);
        for (int i = 0; i < items.Count; i++)
        {
            float weight = items[i].lotteryData.probability;
            if (weight > 0 && roll <= weight) return i;
            roll -= weight;
        }
        return items.Count - 1;
    }

    protected virtual void ExcuteAction()
    {
        isRunning = true;
    }

    public virtual void ApplyLayout()
    {
    }

    public abstract int GetCurrentPointElementIndex();

    public void SetEase(Tweener tween)
    {
        tween.SetEase(ease);
    }

    /// <summary>
    /// Ends the spin and offers the target prize (or its backup); the claim grants it.
    /// </summary>
    public void Finish()
    {
        isRunning = false;
        GDELotteryData prize = items[targetElementIndex].lotteryData;
        GDEUnLockItemData reward = prize.unLockItem;
        string info = prize.info;
        if (prize.repeatability == 0 && PlayerPrefs.GetInt(prize.Key + wonKeySuffix, 0) == 1)
        {
            GDEDataExtensions.TryGetCustom<GDEUnLockItemData>(prize.backupUnlockItemKey, out reward);
            info = reward.info;
        }
        LotteryItemClaimDialog.ShowClaimDialog(claimDialog, null, info, () =>
        {
            PlayerPrefs.SetInt(prize.Key + wonKeySuffix, 1);
            Main.SellUnlockItems(reward);
        });
    }
}
