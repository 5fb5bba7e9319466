/*
 * From WatchAd (3) to Tip (8), these share names and numbers with the unlock-item keys, but as
 * separate enums they convert only by cast.
 */
namespace GameDataEditor
{
     public enum GDEUnlockTypeDataKeys
    {
		None = 0
,		Coin
,		Dollar
,		WatchAd
,		CoinAndDollar
,		CoinAndWatchAd
,		WatchAdAndDollar
,		Gift
,		Tip
    }

    public interface IGDEPropertyUnlockType
    {
		GDEUnlockTypeData unlockType
		{
			get;
			set;
		}
    }
}
