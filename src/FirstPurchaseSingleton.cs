using System;

/// <summary>
/// The first-purchase reward tip: while it shows, the action after a purchase has to wait for it.
/// </summary>
public class FirstPurchaseSingleton
{
	/// <summary>
	/// Sets actionAfterTip to whether the caller may act right after its purchase. This game's
	/// screens never open the first-purchase tip (nothing pushes WidgetName.FirstPurchaseTipPanel),
	/// so no tip is pending: the flag is true and callback is left to the caller's own flow.
	/// </summary>
	public static void DetectFirstRewardTipFinishCallback(ref bool actionAfterTip, Action callback)
	{
		actionAfterTip = true;
	}
}
