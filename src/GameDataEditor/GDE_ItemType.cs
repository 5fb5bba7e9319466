/*
 * Item-type keys count up from None = 0, so Vehicle is 1 and SpecialOffer is 9; one interface
 * exposes a settable itemType.
 */
namespace GameDataEditor
{
     public enum GDEItemTypeDataKeys
    {
		None = 0
,		Vehicle
,		Wheel
,		Board
,		Paint
,		Scene
,		CashPack
,		GameMode
,		LotteryChance
,		SpecialOffer
    }

    public interface IGDEPropertyItemType
    {
		GDEItemTypeData itemType
		{
			get;
			set;
		}
    }
}
