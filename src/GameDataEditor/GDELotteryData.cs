/*
 * Holds one lottery entry: a repeat count, a probability, two strings and a reference to a
 * GDEUnLockItemData entry. It syncs with GDEDataManager in the same pattern as GDELevelDataData:
 * setters save on change, and loads read the dictionary and then saved data. The unlock item is
 * not stored inline; the dictionary holds its data key, which is resolved through
 * GDEDataManager.DataDictionary, while saved data goes through GetCustom and SetCustom. Resetting
 * the unlock item also resets the item it refers to, so ResetAll reaches into that second entry.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
	[System.Serializable]	
	public class GDELotteryData : IGDEData, 
	IGDEPropertyBackupUnlockItemKey, 
	IGDEPropertyInfo, 
	IGDEPropertyProbability, 
	IGDEPropertyRepeatability, 
	IGDEPropertyUnLockItem
	{		
		#region Inspector

		[UnityEngine.SerializeField]
		private int _repeatability;
		[UnityEngine.SerializeField]
		private float _probability;
		[UnityEngine.SerializeField]
		private string _info;
		[UnityEngine.SerializeField]
		private string _backupUnlockItemKey;
		/// <summary>
		/// This field refers to another data entry, so its setter saves it with SetCustom rather
		/// than a typed Set call.
		/// </summary>
		[UnityEngine.SerializeField]
		private GDEUnLockItemData _unLockItem;

		#endregion // Inspector

		public GDELotteryData()
		{
			_key = string.Empty;
		}
		
		public GDELotteryData(string key)
		{
			_key = key;
		}
		
		#region Keys

		/// <summary>
		/// In the dictionary, the unLockItem entry holds the referenced item's data key, not the
		/// item itself.
		/// </summary>
		private static string repeatabilityKey = "repeatability";
		private static string probabilityKey = "probability";
		private static string infoKey = "info";
		private static string backupUnlockItemKeyKey = "backupUnlockItemKey";
		private static string unLockItemKey = "unLockItem";
		
		#endregion // Keys

		#region Properties
		
		public int repeatability
		{
			get
			{
				return _repeatability;
			}
			set
			{
				if(_repeatability != value)
				{
					_repeatability = value;
					GDEDataManager.SetInt(_key + "_" + repeatabilityKey, _repeatability);
				}
			}
		}

		public float probability
		{
			get
			{
				return _probability;
			}
			set
			{
				if(_probability != value)
				{
					_probability = value;
					GDEDataManager.SetFloat(_key + "_" + probabilityKey, _probability);
				}
			}
		}

		public string info
		{
			get
			{
				return _info;
			}
			set
			{
				if(_info != value)
				{
					_info = value;
					GDEDataManager.SetString(_key + "_" + infoKey, _info);
				}
			}
		}

		public string backupUnlockItemKey
		{
			get
			{
				return _backupUnlockItemKey;
			}
			set
			{
				if(_backupUnlockItemKey != value)
				{
					_backupUnlockItemKey = value;
					GDEDataManager.SetString(_key + "_" + backupUnlockItemKeyKey, _backupUnlockItemKey);
				}
			}
		}

		public GDEUnLockItemData unLockItem
		{
			get
			{
				return _unLockItem;
			}
			set
			{
				if(_unLockItem != value)
				{
					_unLockItem = value;
					GDEDataManager.SetCustom(_key + "_" + unLockItemKey, _unLockItem);
				}
			}
		}


		#endregion // Properties
		
		public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
		{
			_key = dataKey;
			
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}		

			dict.TryGetInt(repeatabilityKey, out _repeatability);
			dict.TryGetFloat(probabilityKey, out _probability);
			dict.TryGetString(infoKey, out _info);
			dict.TryGetString(backupUnlockItemKeyKey, out _backupUnlockItemKey);
			// Resolving the item takes two steps: read the referenced entry's key string, then
			// look it up in DataDictionary to get the item object.
			string unLockItemDataKey;
			dict.TryGetString(unLockItemKey, out unLockItemDataKey);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemDataKey, out _unLockItem);
			
			LoadFromSavedData(dataKey);
		}
		
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

			_repeatability = GDEDataManager.GetInt(_key + "_" + repeatabilityKey, _repeatability);
			_probability = GDEDataManager.GetFloat(_key + "_" + probabilityKey, _probability);
			_info = GDEDataManager.GetString(_key + "_" + infoKey, _info);
			_backupUnlockItemKey = GDEDataManager.GetString(_key + "_" + backupUnlockItemKeyKey, _backupUnlockItemKey);
			// The unlock item follows the same rule as the other fields, with GetCustom given the
			// item resolved from the dictionary as its fallback.
			_unLockItem = GDEDataManager.GetCustom(_key + "_" + unLockItemKey, _unLockItem);
		}

		#region Reset

		public void Reset_repeatability()
		{
			GDEDataManager.ResetToDefault(_key, repeatabilityKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(repeatabilityKey, out _repeatability);
		}

		public void Reset_probability()
		{
			GDEDataManager.ResetToDefault(_key, probabilityKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(probabilityKey, out _probability);
		}

		public void Reset_info()
		{
			GDEDataManager.ResetToDefault(_key, infoKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(infoKey, out _info);
		}

		public void Reset_backupUnlockItemKey()
		{
			GDEDataManager.ResetToDefault(_key, backupUnlockItemKeyKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(backupUnlockItemKeyKey, out _backupUnlockItemKey);
		}

		/// <summary>
		/// Unlike the other Reset_ methods, this one assigns through the property at the end. If
		/// the saved item differs from the one just resolved from the dictionary, the setter
		/// therefore writes it back with SetCustom.
		/// </summary>
		public void Reset_unLockItem()
		{
			GDEDataManager.ResetToDefault(_key, unLockItemKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			string unLockItemDataKey;
			dict.TryGetString(unLockItemKey, out unLockItemDataKey);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemDataKey, out _unLockItem);
			unLockItem = GDEDataManager.GetCustom(_key + "_" + unLockItemKey, _unLockItem);
			// This cascades: resetting this entry also resets every field of the unlockable item
			// it points to, when it points to one.
			if (unLockItem != null)
				unLockItem.ResetAll();
		}


		
		/// <summary>
		/// unLockItemKey is reset here and again inside Reset_unLockItem, which also runs the
		/// referenced item's ResetAll. The final LoadFromDict then reloads every field, including
		/// the item reference, from the reset dictionary and saved data.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, infoKey);
			GDEDataManager.ResetToDefault(_key, probabilityKey);
			GDEDataManager.ResetToDefault(_key, repeatabilityKey);
			GDEDataManager.ResetToDefault(_key, unLockItemKey);
			GDEDataManager.ResetToDefault(_key, backupUnlockItemKeyKey);
			Reset_unLockItem();
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			LoadFromDict(_key, dict);
		}

		#endregion // Reset
	}
}
