using UnityEngine;
using GameDataEditor;

/// <summary>
/// The game's root object: made by the first Sington() call, kept across scenes, it loads the game
/// data once and holds the player's profile. If it is destroyed, the next call makes it again and
/// reads the profile back from the data file and the saved values.
/// </summary>
public class Main : MonoBehaviour
{
	const string dataFile = "gde_data";
	const string userDataKey = "UserData";

	static Main sington;

	GDEUserDataData userData;

	public static Main Sington()
	{
		if (sington == null)
		{
			GDEDataManager.Init(dataFile);
			GameObject root = new GameObject("Main");
			DontDestroyOnLoad(root);
			sington = root.AddComponent<Main>();
			sington.userData = userDataKey.TryGetCustom<GDEUserDataData>();
		}
		return sington;
	}

	/// <summary>
	/// The player's profile; its setters save every change.
	/// </summary>
	public GDEUserDataData GetUserData()
	{
		return userData;
	}

	/// <summary>
	/// Grants a bought unlock item. Of the item types only a cash pack holds something the profile
	/// keeps: its goodCount is added to the money. A game mode is unlocked by the caller through
	/// ModeInfo; the item does not name the mode.
	/// </summary>
	public static void SellUnlockItems(GDEUnLockItemData item)
	{
		if (item.itemType.Key == GDEItemTypeDataKeys.CashPack.ToString())
			Sington().GetUserData().money += item.goodCount;
	}
}
