/*
 * Panel identifiers, numbered implicitly from TopBar 0 to ModeselectPanel 22, so inserting a
 * member shifts every later value.
 */
namespace milaTor.Widget
{
    public enum WidgetName
    {
        TopBar,
        ShopPanle,
        GoldShopPanel,
        SettingPanel,
        DailyPanel,
        LevelSelectPanel,
        FirstPurchasePanel,
        FirstPurchaseTipPanel,
        StuntPanel,
        SubmitPanel,
        HighScorePanel,
        GeneraLeaderBoardPanel,
        DialogPanel,
        AchievementPanel,
        ScenePanel,
        SpinPrizeWheelPanel,
        OutletsPanel,
        OutletsTipPanel,
        RemoveAdTipPanel,
        PhotoPanel,
        SkillPanel,
        SpecialOfferPanel,
        /// <summary>
        /// This is the last member, at value 22, so appending after it leaves earlier numbers
        /// unchanged.
        /// </summary>
        ModeselectPanel
    }
}
