/*
 * Unlock-item keys count up from None = 0, so WatchAd is 3 and Tip is 8; one interface exposes a
 * settable unLockItem.
 */
namespace GameDataEditor
{
     public enum GDEUnLockItemDataKeys
    {
		None = 0
,		IgnoreNullUnlockItem
,		LotteryChanceUnlock
,		WatchAd
,		CoinAndDollar
,		CoinAndWatchAd
,		WatchAdAndDollar
,		Gift
,		Tip
    }

    public interface IGDEPropertyUnLockItem
    {
		GDEUnLockItemData unLockItem
		{
			get;
			set;
		}
    }
}
