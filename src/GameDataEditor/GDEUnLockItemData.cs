/*
 * Holds one unlock-item record of eleven values, two of which are references to nested type
 * records. Each value is mirrored in GDEDataManager under the record key, an underscore and the
 * field name. LoadFromDict reads definition values and resolves the unlock-type and item-type
 * references from their string keys, then LoadFromSavedData lets saved values replace them. Every
 * setter persists on change. Every Reset method resets the key and rereads the definition, and the
 * two reference resets also cascade into the referenced records. GDESpecialOfferData holds these
 * records both as a single reference and in a list, and resets them through ResetAll.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// Every stored key is prefixed by _key, so two instances given the same key read and write the
    /// same saved values.
    /// </summary>
    [Serializable]
    public class GDEUnLockItemData : IGDEData, 
		IGDEPropertyCoin, 
		IGDEPropertyFirstPurchaseIcon, 
		IGDEPropertyFirstPurchaseListOrder, 
		IGDEPropertyFirstPurchaseUnlock, 
		IGDEPropertyGoodCount, 
		IGDEPropertyInfo, 
		IGDEPropertyItemType, 
		IGDEPropertyOutletsPurchaseListOrder, 
		IGDEPropertyPurchaseId, 
		IGDEPropertyUnlockType, 
		IGDEPropertyUsd
    {
        /// <summary>
        /// Backing fields are assigned directly only by loads and resets; other code goes through
        /// the properties so that changes reach the manager.
        /// </summary>
        [SerializeField]
        private int _goodCount;
        [SerializeField]
        private int _firstPurchaseListOrder;
        [SerializeField]
        private int _outletsPurchaseListOrder;
        [SerializeField]
        private int _coin;
        [SerializeField]
        private string _usd;
        [SerializeField]
        private string _purchaseId;
        [SerializeField]
        private string _firstPurchaseUnlock;
        [SerializeField]
        private string _firstPurchaseIcon;
        [SerializeField]
        private string _info;
        [SerializeField]
        private GDEUnlockTypeData _unlockType;
        [SerializeField]
        private GDEItemTypeData _itemType;
        /// <summary>
        /// The key stays empty until LoadFromDict or LoadFromSavedData assigns one.
        /// </summary>
        public GDEUnLockItemData()
        {
            _key = string.Empty;
        }
        
        public GDEUnLockItemData(string key)
        {
            _key = key;
        }
    
        /// <summary>
        /// Each name is both the field name inside the definition dictionary and the suffix of the
        /// saved key, so renaming one stops existing definitions and saved data from being found
        /// under it.
        /// </summary>
        static string goodCountKey = "goodCount";
        static string firstPurchaseListOrderKey = "firstPurchaseListOrder";
        static string outletsPurchaseListOrderKey = "outletsPurchaseListOrder";
        static string coinKey = "coin";
        static string usdKey = "usd";
        static string purchaseIdKey = "purchaseId";
        static string firstPurchaseUnlockKey = "firstPurchaseUnlock";
        static string firstPurchaseIconKey = "firstPurchaseIcon";
        static string infoKey = "info";
        static string unlockTypeKey = "unlockType";
        static string itemTypeKey = "itemType";
		public int goodCount
		{
		    get
		    {
		        return _goodCount;
		    }
		    set
		    {
			    // Setting goodCount to 5 when it is already 5 skips SetInt, while setting it to 6
			    // saves under "<key>_goodCount".
			    if(_goodCount != value)
			    {
			        _goodCount = value;
			        GDEDataManager.SetInt(_key +"_"+ goodCountKey, _goodCount);
			    }
		    }
		}
		public int firstPurchaseListOrder
		{
		    get
		    {
		        return _firstPurchaseListOrder;
		    }
		    set
		    {
			    if(_firstPurchaseListOrder != value)
			    {
			        _firstPurchaseListOrder = value;
			        GDEDataManager.SetInt(_key +"_"+ firstPurchaseListOrderKey, _firstPurchaseListOrder);
			    }
		    }
		}
		public int outletsPurchaseListOrder
		{
		    get
		    {
		        return _outletsPurchaseListOrder;
		    }
		    set
		    {
			    if(_outletsPurchaseListOrder != value)
			    {
			        _outletsPurchaseListOrder = value;
			        GDEDataManager.SetInt(_key +"_"+ outletsPurchaseListOrderKey, _outletsPurchaseListOrder);
			    }
		    }
		}
		public int coin
		{
		    get
		    {
		        return _coin;
		    }
		    set
		    {
			    if(_coin != value)
			    {
			        _coin = value;
			        GDEDataManager.SetInt(_key +"_"+ coinKey, _coin);
			    }
		    }
		}
		public string usd
		{
		    get
		    {
		        return _usd;
		    }
		    set
		    {
			    // Strings compare by value here, so assigning an equal but separate string
			    // instance does not trigger a save.
			    if(_usd != value)
			    {
			        _usd = value;
			        GDEDataManager.SetString(_key +"_"+ usdKey, _usd);
			    }
		    }
		}
		public string purchaseId
		{
		    get
		    {
		        return _purchaseId;
		    }
		    set
		    {
			    if(_purchaseId != value)
			    {
			        _purchaseId = value;
			        GDEDataManager.SetString(_key +"_"+ purchaseIdKey, _purchaseId);
			    }
		    }
		}
		public string firstPurchaseUnlock
		{
		    get
		    {
		        return _firstPurchaseUnlock;
		    }
		    set
		    {
			    if(_firstPurchaseUnlock != value)
			    {
			        _firstPurchaseUnlock = value;
			        GDEDataManager.SetString(_key +"_"+ firstPurchaseUnlockKey, _firstPurchaseUnlock);
			    }
		    }
		}
		public string firstPurchaseIcon
		{
		    get
		    {
		        return _firstPurchaseIcon;
		    }
		    set
		    {
			    if(_firstPurchaseIcon != value)
			    {
			        _firstPurchaseIcon = value;
			        GDEDataManager.SetString(_key +"_"+ firstPurchaseIconKey, _firstPurchaseIcon);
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
			        GDEDataManager.SetString(_key +"_"+ infoKey, _info);
			    }
		    }
		}
		public GDEUnlockTypeData unlockType
		{
		    get
		    {
		        return _unlockType;
		    }
		    set
		    {
			    if(_unlockType != value)
			    {
			        _unlockType = value;
			        GDEDataManager.SetCustom(_key +"_"+ unlockTypeKey, _unlockType);
			    }
		    }
		}
		public GDEItemTypeData itemType
		{
		    get
		    {
		        return _itemType;
		    }
		    set
		    {
			    if(_itemType != value)
			    {
			        _itemType = value;
			        GDEDataManager.SetCustom(_key +"_"+ itemTypeKey, _itemType);
			    }
		    }
		}

        /// <summary>
        /// Sets _key before anything else so both the null branch and the final overlay use the new
        /// key.
        /// </summary>
        override public void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
			_key = dataKey;
            if(dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            dict.TryGetInt(goodCountKey, out _goodCount);
            dict.TryGetInt(firstPurchaseListOrderKey, out _firstPurchaseListOrder);
            dict.TryGetInt(outletsPurchaseListOrderKey, out _outletsPurchaseListOrder);
            dict.TryGetInt(coinKey, out _coin);
            dict.TryGetString(usdKey, out _usd);
            dict.TryGetString(purchaseIdKey, out _purchaseId);
            dict.TryGetString(firstPurchaseUnlockKey, out _firstPurchaseUnlock);
            dict.TryGetString(firstPurchaseIconKey, out _firstPurchaseIcon);
            dict.TryGetString(infoKey, out _info);
            // References are stored in the definition as another record's key; that key is looked
            // up in GDEDataManager.DataDictionary to obtain the object, and itemType below is
            // resolved the same way.
            string tempunlockType;
            dict.TryGetString(unlockTypeKey, out tempunlockType);
            GDEDataManager.DataDictionary.TryGetCustom(tempunlockType, out _unlockType);
            string tempitemType;
            dict.TryGetString(itemTypeKey, out tempitemType);
            GDEDataManager.DataDictionary.TryGetCustom(tempitemType, out _itemType);
            // Saved values are read last so they take precedence; each field read above becomes
            // the fallback for its own key.
            LoadFromSavedData(dataKey);
        }
        
        /// <summary>
        /// Can also run on its own, as LoadFromDict does when it gets no dictionary; then whatever
        /// the fields already held is the fallback for every key.
        /// </summary>
        override public void LoadFromSavedData(string dataKey)
        {
			_key = dataKey;
            _goodCount = GDEDataManager.GetInt(_key +"_"+ goodCountKey, _goodCount);
            _firstPurchaseListOrder = GDEDataManager.GetInt(_key +"_"+ firstPurchaseListOrderKey, _firstPurchaseListOrder);
            _outletsPurchaseListOrder = GDEDataManager.GetInt(_key +"_"+ outletsPurchaseListOrderKey, _outletsPurchaseListOrder);
            _coin = GDEDataManager.GetInt(_key +"_"+ coinKey, _coin);
            _usd = GDEDataManager.GetString(_key +"_"+ usdKey, _usd);
            _purchaseId = GDEDataManager.GetString(_key +"_"+ purchaseIdKey, _purchaseId);
            _firstPurchaseUnlock = GDEDataManager.GetString(_key +"_"+ firstPurchaseUnlockKey, _firstPurchaseUnlock);
            _firstPurchaseIcon = GDEDataManager.GetString(_key +"_"+ firstPurchaseIconKey, _firstPurchaseIcon);
            _info = GDEDataManager.GetString(_key +"_"+ infoKey, _info);
            _unlockType = GDEDataManager.GetCustom(_key +"_"+ unlockTypeKey, _unlockType);
            _itemType = GDEDataManager.GetCustom(_key +"_"+ itemTypeKey, _itemType);
        }

        /// <summary>
        /// After ResetToDefault for this field, the definition dictionary is fetched again and only
        /// this field is reread from it; the other ten fields keep their current values.
        /// </summary>
        public void Reset_goodCount()
        {
			GDEDataManager.ResetToDefault(_key, goodCountKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
		    dict.TryGetInt(goodCountKey, out _goodCount);
        }
        public void Reset_firstPurchaseListOrder()
        {
			GDEDataManager.ResetToDefault(_key, firstPurchaseListOrderKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
		    dict.TryGetInt(firstPurchaseListOrderKey, out _firstPurchaseListOrder);
        }
        public void Reset_outletsPurchaseListOrder()
        {
			GDEDataManager.ResetToDefault(_key, outletsPurchaseListOrderKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
		    dict.TryGetInt(outletsPurchaseListOrderKey, out _outletsPurchaseListOrder);
        }
        public void Reset_coin()
        {
			GDEDataManager.ResetToDefault(_key, coinKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
		    dict.TryGetInt(coinKey, out _coin);
        }
        public void Reset_usd()
        {
			GDEDataManager.ResetToDefault(_key, usdKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
		    dict.TryGetString(usdKey, out _usd);
        }
        public void Reset_purchaseId()
        {
			GDEDataManager.ResetToDefault(_key, purchaseIdKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
		    dict.TryGetString(purchaseIdKey, out _purchaseId);
        }
        public void Reset_firstPurchaseUnlock()
        {
			GDEDataManager.ResetToDefault(_key, firstPurchaseUnlockKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
		    dict.TryGetString(firstPurchaseUnlockKey, out _firstPurchaseUnlock);
        }
        public void Reset_firstPurchaseIcon()
        {
			GDEDataManager.ResetToDefault(_key, firstPurchaseIconKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
		    dict.TryGetString(firstPurchaseIconKey, out _firstPurchaseIcon);
        }
        public void Reset_info()
        {
			GDEDataManager.ResetToDefault(_key, infoKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
		    dict.TryGetString(infoKey, out _info);
        }
        /// <summary>
        /// Unlike the scalar resets, this one resolves the reference from the definition and lets a
        /// saved reference replace it. It assigns through the property, so a differing saved
        /// reference is written back, and then resets the referenced record itself.
        /// </summary>
        public void Reset_unlockType()
        {
			GDEDataManager.ResetToDefault(_key, unlockTypeKey);
            Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
            string tempunlockType;
            dict.TryGetString(unlockTypeKey, out tempunlockType);
            GDEDataManager.DataDictionary.TryGetCustom(tempunlockType, out _unlockType);
			unlockType = GDEDataManager.GetCustom(_key +"_"+ unlockTypeKey, _unlockType);
			// The null check covers a key that resolves to no record, so the cascade is skipped
			// instead of calling ResetAll on nothing.
			if (unlockType != null)
				unlockType.ResetAll();
        }
        public void Reset_itemType()
        {
			GDEDataManager.ResetToDefault(_key, itemTypeKey);
            Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
            string tempitemType;
            dict.TryGetString(itemTypeKey, out tempitemType);
            GDEDataManager.DataDictionary.TryGetCustom(tempitemType, out _itemType);
			// Same sequence as Reset_unlockType, applied to the item-type reference.
			itemType = GDEDataManager.GetCustom(_key +"_"+ itemTypeKey, _itemType);
			if (itemType != null)
				itemType.ResetAll();
        }
        /// <summary>
        /// Order matters here. All eleven keys are reset first, and the two reference resets then
        /// cascade into the nested records. The final LoadFromDict rebuilds every field from the
        /// definition, then from whatever the manager returns as saved.
        /// </summary>
        public void ResetAll()
        {
			GDEDataManager.ResetToDefault(_key, goodCountKey);
			GDEDataManager.ResetToDefault(_key, unlockTypeKey);
			GDEDataManager.ResetToDefault(_key, itemTypeKey);
			GDEDataManager.ResetToDefault(_key, firstPurchaseListOrderKey);
			GDEDataManager.ResetToDefault(_key, outletsPurchaseListOrderKey);
			GDEDataManager.ResetToDefault(_key, coinKey);
			GDEDataManager.ResetToDefault(_key, usdKey);
			GDEDataManager.ResetToDefault(_key, purchaseIdKey);
			GDEDataManager.ResetToDefault(_key, firstPurchaseUnlockKey);
			GDEDataManager.ResetToDefault(_key, firstPurchaseIconKey);
			GDEDataManager.ResetToDefault(_key, infoKey);
			Reset_unlockType();
			Reset_itemType();
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }

    }
}
