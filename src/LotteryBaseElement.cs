using GameDataEditor;
using UnityEngine;

/// <summary>
/// One prize slot of a lottery control. lotteryKey names its prize's data key, and Awake loads that
/// GDELotteryData entry as the prize it pays.
/// </summary>
public class LotteryBaseElement : MonoBehaviour
{
    public string lotteryKey;
    public GDELotteryData lotteryData;

    void Awake()
    {
        lotteryData = lotteryKey.TryGetCustom<GDELotteryData>();
    }
}
