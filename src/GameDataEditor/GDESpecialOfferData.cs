/*
 * Holds one special-offer record and mirrors each of its values in GDEDataManager under a
 * composite key: the record key, an underscore, then the field name. LoadFromDict takes base
 * values from a definition dictionary and resolves the nested unlock item from its key.
 * LoadFromSavedData then overlays any saved values, using the base ones as fallbacks. Scalar and
 * nested-reference setters save at once, but the items list is saved only through Set_items.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

namespace GameDataEditor
{
    [Serializable]
    public class GDESpecialOfferData : IGDEData, 
		IGDEPropertyAvailable, 
		IGDEPropertyIcon, 
		IGDEPropertyNormalWaitTime, 
		IGDEPropertyPurchaseWaitTime, 
		IGDEPropertyShowDuration, 
		IGDEPropertyUnLockItem
    {
        [SerializeField]
        private bool _available;
        [SerializeField]
        private int _showDuration;
        [SerializeField]
        private int _normalWaitTime;
        [SerializeField]
        private int _purchaseWaitTime;
        [SerializeField]
        private string _icon;
        [SerializeField]
        private GDEUnLockItemData _unLockItem;
        /// <summary>
        /// Public and unguarded, so adding, removing or replacing entries changes only memory until
        /// Set_items writes the list under "&lt;key&gt;_items".
        /// </summary>
        public List<GDEUnLockItemData> items;
        public GDESpecialOfferData()
        {
            _key = string.Empty;
        }
        
        public GDESpecialOfferData(string key)
        {
            _key = key;
        }
    
        /// <summary>
        /// These names serve twice: as field names inside the definition dictionary read by
        /// LoadFromDict and the Reset methods, and as the suffix of each saved-data key.
        /// </summary>
        static string availableKey = "available";
        static string showDurationKey = "showDuration";
        static string normalWaitTimeKey = "normalWaitTime";
        static string purchaseWaitTimeKey = "purchaseWaitTime";
        static string iconKey = "icon";
        static string unLockItemKey = "unLockItem";
        static string itemsKey = "items";
		public bool available
		{
		    get
		    {
		        return _available;
		    }
		    set
		    {
			    // Writes only on a real change, so assigning the current value causes no save;
			    // every setter below uses the same pattern.
			    if(_available != value)
			    {
			        _available = value;
			        // With _key "offer1" this saves under "offer1_available".
			        GDEDataManager.SetBool(_key +"_"+ availableKey, _available);
			    }
		    }
		}
		public int showDuration
		{
		    get
		    {
		        return _showDuration;
		    }
		    set
		    {
			    if(_showDuration != value)
			    {
			        _showDuration = value;
			        GDEDataManager.SetInt(_key +"_"+ showDurationKey, _showDuration);
			    }
		    }
		}
		public int normalWaitTime
		{
		    get
		    {
		        return _normalWaitTime;
		    }
		    set
		    {
			    if(_normalWaitTime != value)
			    {
			        _normalWaitTime = value;
			        GDEDataManager.SetInt(_key +"_"+ normalWaitTimeKey, _normalWaitTime);
			    }
		    }
		}
		public int purchaseWaitTime
		{
		    get
		    {
		        return _purchaseWaitTime;
		    }
		    set
		    {
			    if(_purchaseWaitTime != value)
			    {
			        _purchaseWaitTime = value;
			        GDEDataManager.SetInt(_key +"_"+ purchaseWaitTimeKey, _purchaseWaitTime);
			    }
		    }
		}
		public string icon
		{
		    get
		    {
		        return _icon;
		    }
		    set
		    {
			    if(_icon != value)
			    {
			        _icon = value;
			        GDEDataManager.SetString(_key +"_"+ iconKey, _icon);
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
			        GDEDataManager.SetCustom(_key +"_"+ unLockItemKey, _unLockItem);
			    }
		    }
		}

		public void Set_items()
		{
		    GDEDataManager.SetCustomList(_key +"_"+ itemsKey, items);
		}

        /// <summary>
        /// The record key is set first so that both the null path and the final overlay build their
        /// saved-data keys from dataKey.
        /// </summary>
        override public void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
			_key = dataKey;
            if(dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            dict.TryGetBool(availableKey, out _available);
            dict.TryGetInt(showDurationKey, out _showDuration);
            dict.TryGetInt(normalWaitTimeKey, out _normalWaitTime);
            dict.TryGetInt(purchaseWaitTimeKey, out _purchaseWaitTime);
            dict.TryGetString(iconKey, out _icon);
            // The definition holds only the unlock item's key as a string, which is looked up
            // among the loaded definitions to get the nested object.
            string tempunLockItem;
            dict.TryGetString(unLockItemKey, out tempunLockItem);
            GDEDataManager.DataDictionary.TryGetCustom(tempunLockItem, out _unLockItem);
            dict.TryGetCustomList(itemsKey, out items);
            // Runs last so saved values take precedence; each value just read from the definition
            // is passed as the fallback for its own lookup.
            LoadFromSavedData(dataKey);
        }
        
        override public void LoadFromSavedData(string dataKey)
        {
			_key = dataKey;
            _available = GDEDataManager.GetBool(_key +"_"+ availableKey, _available);
            _showDuration = GDEDataManager.GetInt(_key +"_"+ showDurationKey, _showDuration);
            _normalWaitTime = GDEDataManager.GetInt(_key +"_"+ normalWaitTimeKey, _normalWaitTime);
            _purchaseWaitTime = GDEDataManager.GetInt(_key +"_"+ purchaseWaitTimeKey, _purchaseWaitTime);
            _icon = GDEDataManager.GetString(_key +"_"+ iconKey, _icon);
            _unLockItem = GDEDataManager.GetCustom(_key +"_"+ unLockItemKey, _unLockItem);
            items = GDEDataManager.GetCustomList(_key +"_"+ itemsKey, items);
        }

        /// <summary>
        /// Each single-field reset follows the same three steps: reset that key in the manager,
        /// fetch this record's definition dictionary, and reread only that field from it.
        /// </summary>
        public void Reset_available()
        {
			GDEDataManager.ResetToDefault(_key, availableKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
		    dict.TryGetBool(availableKey, out _available);
        }
        public void Reset_showDuration()
        {
			GDEDataManager.ResetToDefault(_key, showDurationKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
		    dict.TryGetInt(showDurationKey, out _showDuration);
        }
        public void Reset_normalWaitTime()
        {
			GDEDataManager.ResetToDefault(_key, normalWaitTimeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
		    dict.TryGetInt(normalWaitTimeKey, out _normalWaitTime);
        }
        public void Reset_purchaseWaitTime()
        {
			GDEDataManager.ResetToDefault(_key, purchaseWaitTimeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
		    dict.TryGetInt(purchaseWaitTimeKey, out _purchaseWaitTime);
        }
        public void Reset_icon()
        {
			GDEDataManager.ResetToDefault(_key, iconKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
		    dict.TryGetString(iconKey, out _icon);
        }
        public void Reset_unLockItem()
        {
			GDEDataManager.ResetToDefault(_key, unLockItemKey);
            Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
            string tempunLockItem;
            dict.TryGetString(unLockItemKey, out tempunLockItem);
            GDEDataManager.DataDictionary.TryGetCustom(tempunLockItem, out _unLockItem);
			// Assigning through the property rather than the field means a saved reference that
			// differs from the definition one is written back through SetCustom.
			unLockItem = GDEDataManager.GetCustom(_key +"_"+ unLockItemKey, _unLockItem);
			// Cascades the reset into the nested record so its own fields return to their defaults
			// too.
			if (unLockItem != null)
				unLockItem.ResetAll();
        }
        public void Reset_items()
        {
			GDEDataManager.ResetToDefault(_key, itemsKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
		    // The definition list is read first and passed as the fallback for any saved list;
		    // every entry of the resulting list is then reset.
		    dict.TryGetCustomList(itemsKey, out items);
			items = GDEDataManager.GetCustomList(_key +"_"+ itemsKey, items);
			items.ForEach(x => x.ResetAll());
        }
        /// <summary>
        /// Resets all seven keys first, then lets the two nested resets run their cascades, and
        /// last reloads the whole record from the definition dictionary so every field, nested
        /// references included, is rebuilt.
        /// </summary>
        public void ResetAll()
        {
			GDEDataManager.ResetToDefault(_key, iconKey);
			GDEDataManager.ResetToDefault(_key, availableKey);
			GDEDataManager.ResetToDefault(_key, itemsKey);
			GDEDataManager.ResetToDefault(_key, unLockItemKey);
			GDEDataManager.ResetToDefault(_key, showDurationKey);
			GDEDataManager.ResetToDefault(_key, normalWaitTimeKey);
			GDEDataManager.ResetToDefault(_key, purchaseWaitTimeKey);
			Reset_unLockItem();
			Reset_items();
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }

    }
}
