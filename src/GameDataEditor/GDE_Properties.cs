/*
 * Declares one interface per data property, each with a single read-write member, so code can
 * reach a shared field such as coin or speed on any implementing class through the interface.
 * Member types vary (int, float, string, bool, UnityEngine.Color, GDEItemData). Member names keep
 * their own casing, which callers must match exactly. The interfaces share no state and need no
 * call order.
 */
namespace GameDataEditor
{
    /// <summary>
    /// Both accessors are required here and in every interface below, so no implementer can expose
    /// these values as read-only.
    /// </summary>
    public interface IGDEPropertyAvailable
    {
		bool available
		{
			get;
			set;
		}
    }

    /// <summary>
    /// This is a float while coin and gold are int, so a fractional value such as 12.5 is kept
    /// here.
    /// </summary>
    public interface IGDEPropertyBest
    {
		float best
		{
			get;
			set;
		}
    }

    /// <summary>
    /// Texture choices are carried as string names here, not as texture objects.
    /// </summary>
    public interface IGDEPropertyBottomTexture
    {
		string bottomTexture
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyCliffTexture
    {
		string cliffTexture
		{
			get;
			set;
		}
    }

    /// <summary>
    /// Integer arithmetic on this value wraps past 2,147,483,647 unless it runs in a checked
    /// context.
    /// </summary>
    public interface IGDEPropertyCoin
    {
		int coin
		{
			get;
			set;
		}
    }

    /// <summary>
    /// This member name is PascalCase, unlike most in this file, and C# lookup is case-sensitive,
    /// so describleText would not bind.
    /// </summary>
    public interface IGDEPropertyDescribleText
    {
		string DescribleText
		{
			get;
			set;
		}
    }

    /// <summary>
    /// This is a float whereas oilAdd is int, so assigning it into oilAdd needs an explicit cast,
    /// and 2.5f truncates to 2.
    /// </summary>
    public interface IGDEPropertyDiamonOilAdd
    {
		float diamonOilAdd
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyDiamond
    {
		int diamond
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyExmoney
    {
		int exmoney
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyExp
    {
		int exp
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyFactoryName
    {
		string FactoryName
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyFirdtDiamond
    {
		int firdtDiamond
		{
			get;
			set;
		}
    }

    /// <summary>
    /// This is one of three first-purchase members with different types: icon and unlock are
    /// strings, and list order is an int.
    /// </summary>
    public interface IGDEPropertyFirstPurchaseIcon
    {
		string firstPurchaseIcon
		{
			get;
			set;
		}
    }

    /// <summary>
    /// Nothing in the interface bounds this order value or rules out duplicates, so ties and
    /// negatives are possible.
    /// </summary>
    public interface IGDEPropertyFirstPurchaseListOrder
    {
		int firstPurchaseListOrder
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyFirstPurchaseUnlock
    {
		string firstPurchaseUnlock
		{
			get;
			set;
		}
    }

    /// <summary>
    /// g1st, g2st and g3st sit in three separate interfaces, so a type may implement any subset of
    /// them.
    /// </summary>
    public interface IGDEPropertyG1st
    {
		float g1st
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyG2st
    {
		float g2st
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyG3st
    {
		float g3st
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyGameOil
    {
		float gameOil
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyGiveUpCost
    {
		int GiveUpCost
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyGold
    {
		int gold
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyGoodCount
    {
		int goodCount
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyGroundTexture
    {
		string groundTexture
		{
			get;
			set;
		}
    }

    /// <summary>
    /// This is paired with handlAdd below; both are float and are independent members.
    /// </summary>
    public interface IGDEPropertyHandl
    {
		float handl
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyHandlAdd
    {
		float handlAdd
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyHotFlag
    {
		bool hotFlag
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyHp
    {
		int hp
		{
			get;
			set;
		}
    }

    /// <summary>
    /// This is distinct from Iconpath below, so a class implementing both keeps two unrelated
    /// strings.
    /// </summary>
    public interface IGDEPropertyIcon
    {
		string icon
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyIconpath
    {
		string Iconpath
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyInfo
    {
		string info
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyIsComplete
    {
		bool IsComplete
		{
			get;
			set;
		}
    }

    /// <summary>
    /// IsUnlocked and isunlcok are separate interfaces with separate members, so a class
    /// implementing both holds two flags.
    /// </summary>
    public interface IGDEPropertyIsUnlocked
    {
		bool IsUnlocked
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyIsunlcok
    {
		bool isunlcok
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyItemSkin
    {
		int itemSkin
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyLight
    {
		float light
		{
			get;
			set;
		}
    }

    /// <summary>
    /// The type is written as UnityEngine.Color because this file has no using directives;
    /// paintcolor and skyColor are written the same way.
    /// </summary>
    public interface IGDEPropertyLightColor
    {
		UnityEngine.Color lightColor
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyLimitTime
    {
		float LimitTime
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyLimitedRewardCost
    {
		int LimitedRewardCost
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyLogoPath
    {
		string LogoPath
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyMaxLevel
    {
		int MaxLevel
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyMaxOil
    {
		float MaxOil
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyMissionName
    {
		string MissionName
		{
			get;
			set;
		}
    }

    /// <summary>
    /// money is int and moneyBuy is float, so assigning moneyBuy into money needs an explicit cast.
    /// </summary>
    public interface IGDEPropertyMoney
    {
		int money
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyMoneyBuy
    {
		float moneyBuy
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyMoneyOilAdd
    {
		float moneyOilAdd
		{
			get;
			set;
		}
    }

    /// <summary>
    /// This is an integer, unlike the float LimitTime and oilAddTime, so a wait held here has no
    /// fractional part.
    /// </summary>
    public interface IGDEPropertyNormalWaitTime
    {
		int normalWaitTime
		{
			get;
			set;
		}
    }

    /// <summary>
    /// NowLevel and nowlevel differ only in case, and C# is case-sensitive, so one class can
    /// implement both as two independent ints.
    /// </summary>
    public interface IGDEPropertyNowLevel
    {
		int nowLevel
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyNowScene
    {
		string nowScene
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyNowSkillLevel
    {
		int NowSkillLevel
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyNowStars
    {
		int nowStars
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyNowcar
    {
		string nowcar
		{
			get;
			set;
		}
    }

    /// <summary>
    /// This holds a GDEItemData rather than a key string; nowpaint, nowwheel and the temp members
    /// below follow the same pattern.
    /// </summary>
    public interface IGDEPropertyNowimage
    {
		GDEItemData nowimage
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyNowlevel
    {
		int nowlevel
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyNowpaint
    {
		GDEItemData nowpaint
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyNowwheel
    {
		GDEItemData nowwheel
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyNumber
    {
		int number
		{
			get;
			set;
		}
    }

    /// <summary>
    /// This is an integer, whereas oilAutoAdd and oilAddTime are float, so 1.5 becomes 1 when cast
    /// into it.
    /// </summary>
    public interface IGDEPropertyOilAdd
    {
		int oilAdd
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyOilAddTime
    {
		float oilAddTime
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyOilAutoAdd
    {
		float oilAutoAdd
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyOilCarCost
    {
		int oilCarCost
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyOilCarNow
    {
		float oilCarNow
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyOilEffectAdd
    {
		int oilEffectAdd
		{
			get;
			set;
		}
    }

    /// <summary>
    /// oilForever and oilForeverkey are two separate strings, and the interfaces tie neither one to
    /// the other.
    /// </summary>
    public interface IGDEPropertyOilForever
    {
		string oilForever
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyOilForeverkey
    {
		string oilForeverkey
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyOilStart
    {
		int oilStart
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyOilUseEmptyTime
    {
		float oilUseEmptyTime
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyOutletsPurchaseListOrder
    {
		int outletsPurchaseListOrder
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyPaintcolor
    {
		UnityEngine.Color paintcolor
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyPaykey
    {
		string paykey
		{
			get;
			set;
		}
    }

    /// <summary>
    /// This is a float, and the interface enforces no range, so a value outside 0 to 1 is not
    /// rejected here.
    /// </summary>
    public interface IGDEPropertyProbability
    {
		float probability
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyPurchaseId
    {
		string purchaseId
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyPurchaseWaitTime
    {
		int purchaseWaitTime
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyRemainCoin
    {
		int remainCoin
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyRepeatability
    {
		int repeatability
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyResouce
    {
		string resouce
		{
			get;
			set;
		}
    }

    /// <summary>
    /// Reward is int while RewardAdd is float, so combining them yields a float: 100 + 0.5f gives
    /// 100.5f.
    /// </summary>
    public interface IGDEPropertyReward
    {
		int Reward
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyRewardAdd
    {
		float RewardAdd
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyRoadTexture
    {
		string roadTexture
		{
			get;
			set;
		}
    }

    public interface IGDEPropertySceneName
    {
		string sceneName
		{
			get;
			set;
		}
    }

    public interface IGDEPropertySceneShowName
    {
		string sceneShowName
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyShowDuration
    {
		int showDuration
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyShowName
    {
		string showName
		{
			get;
			set;
		}
    }

    public interface IGDEPropertySkillName
    {
		string SkillName
		{
			get;
			set;
		}
    }

    public interface IGDEPropertySkyColor
    {
		UnityEngine.Color skyColor
		{
			get;
			set;
		}
    }

    public interface IGDEPropertySkymat
    {
		string skymat
		{
			get;
			set;
		}
    }

    /// <summary>
    /// speed and speedAdd are both float, so adding them needs no conversion.
    /// </summary>
    public interface IGDEPropertySpeed
    {
		float speed
		{
			get;
			set;
		}
    }

    public interface IGDEPropertySpeedAdd
    {
		float speedAdd
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyStartPoint
    {
		string StartPoint
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyTargetPoint
    {
		string TargetPoint
		{
			get;
			set;
		}
    }

    /// <summary>
    /// This has the same GDEItemData type as nowimage, so a direct assignment such as nowimage =
    /// tempimage compiles.
    /// </summary>
    public interface IGDEPropertyTempimage
    {
		GDEItemData tempimage
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyTemppaint
    {
		GDEItemData temppaint
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyTempwheel
    {
		GDEItemData tempwheel
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyTextureID
    {
		int TextureID
		{
			get;
			set;
		}
    }

    /// <summary>
    /// Inside an implementing class, a bare Time refers to this float member, so engine timing must
    /// be written there as UnityEngine.Time.
    /// </summary>
    public interface IGDEPropertyTime
    {
		float Time
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyToshow
    {
		string toshow
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyTrailType
    {
		int TrailType
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyTwoTexture
    {
		string twoTexture
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyTypeName
    {
		string TypeName
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyUnlockMoney
    {
		int unlockMoney
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyUpDateMoney
    {
		int upDateMoney
		{
			get;
			set;
		}
    }

    /// <summary>
    /// This is held as text, not a number, so no arithmetic applies without parsing it first.
    /// </summary>
    public interface IGDEPropertyUsd
    {
		string usd
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyViewImage
    {
		string viewImage
		{
			get;
			set;
		}
    }

    public interface IGDEPropertyWatchad
    {
		bool watchad
		{
			get;
			set;
		}
    }
}
