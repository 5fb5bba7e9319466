using GameDataEditor;
using UnityEngine;

/// <summary>
/// One prize slot of a lottery control, holding the prize it pays (its GDELotteryData entry).
/// </summary>
public class LotteryBaseElement : MonoBehaviour
{
	public GDELotteryData lotteryData;
}
