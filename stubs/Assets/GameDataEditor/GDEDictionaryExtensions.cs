// Replacement for the GameDataEditor asset's runtime: written from this game's calls, not the vendor's code.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GameDataEditor
{
	/// <summary>
	/// Reads typed values out of an item's field dictionary (or, for custom items, out of the shared
	/// data dictionary). A missing key gives the type's default value and false.
	/// </summary>
	public static class GDEDictionaryExtensions
	{
		public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
		{
			object o;
			bool found = dict.TryGetValue(key, out o) && o != null;
			value = found ? Convert.ToInt32(o, CultureInfo.InvariantCulture) : 0;
			return found;
		}

		public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
		{
			object o;
			bool found = dict.TryGetValue(key, out o) && o != null;
			value = found ? Convert.ToSingle(o, CultureInfo.InvariantCulture) : 0f;
			return found;
		}

		public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
		{
			object o;
			bool found = dict.TryGetValue(key, out o) && o != null;
			value = found && Convert.ToBoolean(o, CultureInfo.InvariantCulture);
			return found;
		}

		public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
		{
			object o;
			bool found = dict.TryGetValue(key, out o) && o != null;
			value = found ? Convert.ToString(o, CultureInfo.InvariantCulture) : null;
			return found;
		}

		/// <summary>
		/// Builds a new T for the item stored under data key in dict (the shared data dictionary) and
		/// loads it, saved values included.
		/// </summary>
		public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T value) where T : IGDEData, new()
		{
			object o = null;
			Dictionary<string, object> item = key != null && dict.TryGetValue(key, out o) ? o as Dictionary<string, object> : null;
			value = null;
			if (item == null)
				return false;
			value = new T();
			value.LoadFromDict(key, item);
			return true;
		}

		/// <summary>The field holds a list of data keys; each is resolved through the shared data dictionary.</summary>
		public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> value) where T : IGDEData, new()
		{
			object o;
			List<object> keys = dict.TryGetValue(key, out o) ? o as List<object> : null;
			value = null;
			if (keys == null)
				return false;
			value = new List<T>();
			foreach (object itemKey in keys)
			{
				T item;
				GDEDataManager.DataDictionary.TryGetCustom(itemKey as string, out item);
				value.Add(item);
			}
			return true;
		}

		public static bool TryGetIntList(this Dictionary<string, object> dict, string key, out List<int> value)
		{
			object o;
			List<object> list = dict.TryGetValue(key, out o) ? o as List<object> : null;
			value = null;
			if (list == null)
				return false;
			value = list.ConvertAll(x => Convert.ToInt32(x, CultureInfo.InvariantCulture));
			return true;
		}
	}
}
